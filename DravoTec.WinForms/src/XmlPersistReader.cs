using System;
using DravoTec.WinForms.Internal;
using System.Xml;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Security;
using System.IO;
using System.Globalization;

namespace DravoTec.WinForms
{
    internal sealed class XmlPersistReader : PersistBase, IPersistBase
    {
        private XmlDocument document;
        private XmlNode currentNode;
        // Elements already opened, so a name written more than once is read in its written order.
        private readonly System.Collections.Generic.HashSet<XmlNode> opened = new System.Collections.Generic.HashSet<XmlNode>();

        public XmlPersistReader(Stream stream, object owner, CultureInfo culture) : base(owner, culture)
        {
            XmlDocument document = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities named in the input.
            document.XmlResolver = null;
            try
            {
                // Only XmlException is caught here; any other failure from Load propagates out of
                // the constructor.
                document.Load(stream);
                this.currentNode = document.DocumentElement;
            }
            catch (XmlException)
            {
                // A malformed document leaves the reader without a document, which Start reports.
                document = null;
            }
            this.document = document;
        }

        // Like the binary reader's signature, the root element must be the name asked for.
        public override bool Start(object obj, string name, PersFlags persFlags) =>
            this.document != null && string.Compare(name, this.currentNode.Name, true, ((IPersistBase)this).Culture) == 0 && base.Start(obj, name, persFlags);

        protected override object ResolveElement(string name)
        {
            string fullName;
            XmlNode node;
            IEnumerator enumerator;
            if (this.document == null)
            {
                return null;
            }
            // When GetElementPath() gives a value, it is put in front of the requested name, so the lookup
            // matches the writer's concatenated element names.
            fullName = this.GetElementPath();
            if (fullName == null)
            {
                fullName = name;
            }
            else
            {
                fullName += name;
            }
            // Only the direct children of the current node are searched; the first name match
            // that is not opened yet wins.
            enumerator = this.currentNode.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    node = (XmlNode)enumerator.Current;
                    // The match ignores case because the writer upper-cases element names.
                    if (!this.opened.Contains(node) && string.Compare(fullName, node.Name, true, ((IPersistBase)this).Culture) == 0)
                    {
                        return node;
                    }
                }
            }
            finally
            {
                IDisposable disposable = (enumerator as IDisposable);
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            return null;
        }

        protected override string ReadValue(string name)
        {
            XmlNode node = this.currentNode;
            if (name != null)
            {
                node = (XmlNode)this.ResolveElement(name);
                if (node == null)
                {
                    return null;
                }
            }
            // Trimmed because the writer puts each element on its own indented line.
            return node.InnerText.Trim();
        }

        protected override object ResolveObject(object node)
        {
            // The caller gets the previous node back, so it can restore it after reading a nested
            // element.
            XmlNode previous = this.currentNode;
            this.currentNode = (XmlNode)node;
            this.opened.Add(this.currentNode);
            return previous;
        }

        protected override void CloseItem(object node)
        {
            this.currentNode = (XmlNode)node;
        }

        protected override string NameOf(object node)
        {
            return ((XmlNode)node).Name;
        }

        protected override string ReadAttribute(string name)
        {
            XmlAttribute attribute = this.currentNode.Attributes[name];
            if (attribute != null)
            {
                return attribute.Value;
            }
            return null;
        }

        [SpecialName]
        protected override IEnumerable GetChildren() =>
            new XmlNodeEnumerator(this.currentNode);

        /// <summary>
        /// Nothing is held per node, so there is nothing to release.
        /// </summary>
        protected override void ReleaseObject(object node)
        {
        }
    }
}
