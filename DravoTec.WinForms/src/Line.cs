/*
 * Holds the width, color, dash style and end caps of a chart line and turns them into a GDI+ Pen
 * on demand. The color lives in an AmbientColor that is resolved against the attached ambient
 * whenever it is read. Each setter asks the ambient to repaint once one is attached. Settings are
 * written and read by name through IPersistBase, with defaults matching the constructor and the
 * designer attributes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using DravoTec.WinForms.Internal;
using System.Resources;
	
namespace DravoTec.WinForms
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Line : MarshalByRefObject, IPersistable, IRequiresAmbient
	{
		private IAmbient m_ambient;
        private int m_width;
        private AmbientColor m_color;
        private DashStyle m_style;
        private LineCap m_startCap;
        private LineCap m_endCap;

        public Line() : this(null, default(ElementColor))
        {
        }

        public Line(ElementColor elementColor) : this(null, elementColor)
        {
        }

        /// <summary>
        /// The ambient may be null here. It can be attached later through SetAmbient, and until
        /// then Repaint does nothing.
        /// </summary>
        internal Line(IAmbient ambient, ElementColor color)
        {
            this.m_ambient = ambient;
            this.m_width = 1;
            this.m_color = new AmbientColor(color);
        }

        void IPersistable.Serialize(bool writeMode, IPersistBase persist)
        {
            Serialize(persist);
        }

        protected void Serialize(IPersistBase pers)
        {
            pers.Serialize("Width", ref this.m_width, 1);
            this.m_color.Serialize("Color", pers);
            // The fallback comes from the virtual DefaultStyle, so a subclass with a different
            // default persists against its own value.
            m_style = (DashStyle) pers.Serialize("Style", m_style, DefaultStyle);
            m_startCap = (LineCap) pers.Serialize("StartCap", this.m_startCap, LineCap.Flat);
            m_endCap = (LineCap) pers.Serialize("EndCap", this.m_endCap, LineCap.Flat);
        }

        void IRequiresAmbient.SetAmbient(IAmbient ambient)
        {
            SetAmbient(ambient);
        }

        protected void SetAmbient(IAmbient ambient)
        {
            m_ambient = ambient;
        }

        protected IAmbient Ambient
        {
            get { return m_ambient; }
        }

        protected void Repaint()
        {
            if (m_ambient != null)
            {
                 m_ambient.Repaint();
            }
        }

        /// <summary>
        /// The caller owns the returned Pen and must dispose it. An empty color argument means this
        /// line's own resolved color; any other color overrides it for this pen only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Pen CreatePen(Color color)
        {
            Pen pen;
            if (color.IsEmpty)
            {
                color = this.m_color.Get(m_ambient);
            }
            pen = new Pen(color, this.m_width);
            // Custom is never handed to the pen, so the pen keeps the dash style it was created
            // with, which for a new GDI+ Pen is Solid.
            if (this.m_style != DashStyle.Custom)
            {
                pen.DashStyle = this.m_style;
            }
            pen.StartCap = this.m_startCap;
            pen.EndCap = this.m_endCap;
            return pen;
        }

        /// <summary>
        /// Overriding this moves the persisted default and the ShouldSerializeStyle test together.
        /// </summary>
        protected virtual DashStyle DefaultStyle
        {
            get { return DashStyle.Solid; }
        }

        public override string ToString()
        {
            return "Line attributes";
        }

        /// <summary>
        /// Reading resolves through the current ambient, so the value can differ once the line is
        /// attached to another chart. Writing hands the value to AmbientColor.Set and repaints.
        /// </summary>
        [EldevexDescription("Line.Color"), NotifyParentProperty(true)]
        public Color Color
        {
            get { return this.m_color.Get(m_ambient); }
            set
            {
                this.m_color.Set(value);
                Repaint();
            }
        }

        /// <summary>
        /// No range check is made; the value goes unchanged into the Pen width.
        /// </summary>
        [EldevexDescription("Line.Width"), NotifyParentProperty(true), DefaultValue(1)]
        public int Width
        {
            get { return this.m_width; }
            set
            {
                this.m_width = value;
                Repaint();
            }
        }

        [EldevexDescription("Line.Style"), NotifyParentProperty(true)]
        public DashStyle Style
        {
            get { return this.m_style; }
            set
            {
                m_style = value;
                Repaint();
            }
        }

        [EldevexDescription("Line.StartCap"), DefaultValue(LineCap.Flat), NotifyParentProperty(true)]
        public System.Drawing.Drawing2D.LineCap StartCap
        {
            get { return this.m_startCap; }
            set
            {
                this.m_startCap = value;
                Repaint();
            }
        }

        [EldevexDescription("Line.EndCap"), DefaultValue(LineCap.Flat), NotifyParentProperty(true)]
        public System.Drawing.Drawing2D.LineCap EndCap
        {
            get { return this.m_endCap; }
            set
            {
                this.m_endCap = value;
                Repaint();
            }
        }

        /// <summary>
        /// Designer hook found by naming convention: the color is persisted only when the
        /// AmbientColor does not report IsFromAmbient.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeColor()
        {
            return !m_color.IsFromAmbient;
        }

        /// <summary>
        /// Style is persisted only when it differs from DefaultStyle, including a subclass's
        /// override of it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeStyle()
        {
            return (Style != DefaultStyle);
        }
	}
}
