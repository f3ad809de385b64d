/*
 * Walks the direct child nodes of one XmlNode as both enumerable and enumerator; GetEnumerator
 * returns this same instance, so a second pass needs Reset, and Current reads the node MoveNext
 * last advanced to.
 */
using System.Collections;
using System.Xml;
using System;

namespace DravoTec.WinForms
{
    internal sealed class XmlNodeEnumerator :
        IEnumerable,
        IEnumerator
    {
        private XmlNodeList nodes;
        private int position;

        public XmlNodeEnumerator(XmlNode node)
        {
            this.position = -1;
            this.nodes = node.ChildNodes;
        }

        object IEnumerator.Current =>
            this.nodes[this.position];

        bool IEnumerator.MoveNext()
        {
            this.position++;
            return (this.position < this.nodes.Count);
        }

        void IEnumerator.Reset()
        {
            this.position = -1;
        }

        IEnumerator IEnumerable.GetEnumerator() =>
            this;
    }
}
