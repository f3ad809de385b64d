/*
 * Carries a highlight request: the mode, the resolver that rates chart items and the mouse button
 * involved, each settable after construction; the parameterless constructor leaves the resolver
 * null and both enums at their zero values.
 */
using System;
using System.Windows.Forms;

namespace DravoTec.WinForms.Internal.Highlight
{
    public class HighlightEventArgs : EventArgs
    {
        public HighlightEventArgs()
        {
        }

        public HighlightEventArgs(HighlightModes mode)
        {
            _mode = mode;
        }

        public HighlightModes Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        public IHighlightResolver Resolver
        {
            get { return _resolver; }
            set { _resolver = value; }
        }

        public MouseButtons MouseButton
        {
            get { return _button; }
            set { _button = value; }
        }

        private HighlightModes _mode;
        private IHighlightResolver _resolver;
        private MouseButtons _button;
    }
}
