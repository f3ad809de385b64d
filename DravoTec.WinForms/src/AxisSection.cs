namespace DravoTec.WinForms
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.ComponentModel;

    using DravoTec.WinForms.Adornments;
    using DravoTec.WinForms.Internal;
    using DravoTec.WinForms.Internal.Highlight;
    using SfxDescription = DravoTec.WinForms.Internal.EldevexDescriptionAttribute;

    /// <summary>
    /// Represents an  Area of an  <see cref="Axis" />
    /// </summary>
    public class AxisSection : AxisSectionBase, IPersistable, IRequiresAmbient, IUIObject, IHighlightObject, IRequiresIndex, IAttributesOwner, ILegendBoxItem
    {
        #region Private fields
        private ISeriesTextStore mParentNotify;

        private bool mVisible = true;
        private string mText;

        private FontStyle mFontStyle = FontStyle.Regular;
        /// <summary>
        /// Infinite defaults make an untouched section span the whole axis; the same values are the
        /// serialization defaults, so such a section writes no From or To.
        /// </summary>
        private double mFrom = double.NegativeInfinity;
        private double mTo = double.PositiveInfinity;

        private AmbientColor mBackColor = new AmbientColor(DravoTec.WinForms.Internal.ElementColor.AxisSection);

        /// <summary>
        /// Series and Point start at -3 and are only stored and returned here; nothing in this
        /// class reads them.
        /// </summary>
        private int mSeries = -3;
        private int mPoint = -3;

        private IUIObject mFallBackUIObject;

        private int mIndex;
        private Axis mAxis;

        internal bool highlightSuppressed;
        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public AxisSection() : base(null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="from"> Start value of the section on the axis</param>
        /// <param name="to">  End value of the section on the axis</param>
        /// <param name="backColor">  Background color </param>
        public AxisSection(double from, double to, Color backColor)
            : this()
        {
            mFrom = from;
            mTo = to;
            mBackColor.Set(backColor);
        }

        #region IPersistable Members
        /// <summary>
        /// Visible and Text are always saved and loaded, but the range, font style and back color
        /// only when the matching FileContents flag is set, so a file without Scale keeps the
        /// current From and To.
        /// </summary>
        void IPersistable.Serialize(bool saving, IPersistBase context)
        {
            FileContents fileContents = (FileContents)context.FileContents;
            // The base section data is handled before this class's own fields, so saving and
            // loading read the entries in the same order.
            SerializeSectionBase(context);
            context.Serialize("Visible", ref mVisible, true);
            context.Serialize("Text", ref mText);
            if ((fileContents & FileContents.Scale) != 0)
            {
                context.Serialize("From", ref mFrom, double.NegativeInfinity);
                context.Serialize("To", ref mTo, double.PositiveInfinity);
            }

            if ((fileContents & FileContents.Fonts) != 0)
                mFontStyle = (FontStyle)context.Serialize("FontStyle", mFontStyle, FontStyle.Regular);

            if ((fileContents & FileContents.ColorsAndStyles) != 0)
                mBackColor.Serialize("BackColor", context);
        }
        #endregion

        #region IRequiresIndex Members
        void IRequiresIndex.SetIndex(int index)
        {
            mIndex = index;
        }
        #endregion

        internal IUIObject FallBackUIObject
        {
            set { mFallBackUIObject = value; }
        }

        void IAttributesOwner.SetParentNotify(ISeriesTextStore parentNotify)
        {
            mParentNotify = parentNotify;
        }

        #region IHitTestElement Members

        HitType IHitTestElement.HitType
        {
            get
            {
                return HitType.AxisSection;
            }
        }

        object IHitTestElement.ContextData
        {
            get
            {
                // Dereferences mAxis without a check, so the section must be attached to an axis
                // before hit testing asks for context data.
                return mAxis.LastHitValue;
            }
        }

        /// <summary>
        /// Dereferences mFallBackUIObject without a check; Paint assigns the axis to it, so the
        /// menu is only safe after the section has been painted once or after FallBackUIObject was
        /// set.
        /// </summary>
        int IUIObject.GetCommandMenu()
        {
            mFallBackUIObject.GetCommandMenu();
            Ambient.GetCommand(CommandId.AxisGrid).Checked = Grids.Major.Visible;
            // Always returns 35, whatever the fallback's own GetCommandMenu call returned.
            return 35;
        }

        void IUIObject.OnCommandEvent(object sender, CommandsEventArgs e, ref bool Handled)
        {
            OnCommand(sender, e);
            // The fallback object only sees the command if OnCommand left bContinue set. bContinue
            // is cleared first so the fallback starts from a stopped state and the event is not
            // passed on again.
            if (e.bContinue && mFallBackUIObject != null)
            {
                e.bContinue = false;
                mFallBackUIObject.OnCommandEvent(sender, e, ref Handled);
            }
        }

        string IUIObject.GetString(UIString uistring)
        {
            switch (uistring)
            {
                case UIString.Description:
                    return ToString();
                case UIString.Tag:
                    string tmp = mFallBackUIObject.GetString(UIString.Tag);
                    // Builds the tag "S,<index>,<axis tag>", for example "S,2,X" for the third
                    // section on an axis whose tag is "X".
                    return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", 'S', mIndex, tmp);
                default:
                    return mFallBackUIObject.GetString(uistring);
            }
        }

        bool IUIObject.MouseTrack(int scrpx, int scrpy)
        {
            return false;
        }

        #endregion



        #region IHighlightObject Members

        /// <summary>
        /// Normally the highlight resolves to this section itself. When highlightSuppressed is set
        /// and an axis is present, it resolves instead to axis values greater than the condition,
        /// which must then be a boxed double or the cast throws.
        /// </summary>
        bool IHighlightObject.IsHighlight(Chart chart, object condition, HighlightEventArgs data)
        {
            if (!highlightSuppressed || mAxis == null)
            {
                // highlight on the section
                data.Resolver = new Internal.Highlight.AxisSectionResolver(chart, mAxis, this);
            }
            else
            {
                // highlight on the section range
                data.Resolver = new Internal.Highlight.AxisValueResolver(chart, mAxis, (double)condition, HighlightCondition.GreaterThan, true);
            }

            // Immediate is added to the existing mode flags, not assigned, so modes set earlier
            // are kept.
            data.Mode |= HighlightModes.Immediate;

            return true;
        }

        #endregion

        /// <summary>
        /// With no highlight prepared, both states come back as Normal and false is returned so the
        /// caller can skip highlight handling.
        /// </summary>
        internal bool GetHighlightStates(SeriesMarkPainter pa, out HighlightState backgroundState, out HighlightState textState)
        {
            if (pa.HasHighlight)
            {
                AxisSectionTest highlightTest = new AxisSectionTest(mAxis, this);
                backgroundState = pa.m_highlightManager.GetState(Internal.Highlight.HighlightType.AxisSection, highlightTest);
                textState = pa.m_highlightManager.GetState(Internal.Highlight.HighlightType.AxisSectionText, highlightTest);
                return true;
            }
            backgroundState = HighlightState.Normal;
            textState = HighlightState.Normal;
            return false;
        }

        internal void Paint(SeriesMarkPainter pa, Axis axis, HighlightState highlightState)
        {

            // A hidden section, or one whose resolved back color is Transparent, draws nothing and
            // leaves the current object and the fallback unchanged.
            if(!Visible)
                return;
            Color color = BackColor;
            if (color == Color.Transparent)
                return;

            // This always stays null, so painting clears CurrentObject rather than restoring an
            // earlier value.
            object oldCurrentObject = null;

            pa.m_gx.CurrentObject = this;
           

            // Assigning the painting axis here is what makes the command menu and GetString
            // fallbacks usable.
            mFallBackUIObject = axis;

            // Monochrome style swaps in light gray before the highlight adjustment, so
            // highlighting still applies in monochrome.
            if (pa.IsStyle(ChartStyles.Monochrome))
                color = Color.LightGray;

            color = pa.ResolveStateColor(color, highlightState);

            // The brush is disposed by hand; an exception in FillAxisBar would skip both the
            // dispose and the CurrentObject reset.
            Brush br = new SolidBrush(color);
            pa.FillAxisBar(br, color, mFrom, mTo, axis);
            br.Dispose();
            pa.m_gx.CurrentObject = oldCurrentObject;
        }

        /// <summary>
        /// Returns a String that represents the current Object
        /// </summary>
        /// <returns>A String that represents the current object</returns>
        public override string ToString()
        {
            if (String.IsNullOrEmpty(mText))
                return String.Format(CultureInfo.CurrentCulture, "From {0} To {1}", mFrom, mTo);
            return mText;
        }


        #region public/external properties

        /// <summary>
        /// References the Axis where this AxisSection is installed
        /// </summary>
        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            EditorBrowsable(EditorBrowsableState.Never)
        ]
        public Axis Axis
        {
            get { return mAxis; }
            internal set { mAxis = value; }
        }

        /// <summary>
        /// (from, to) denotes the section of an axis
        /// </summary>
        [
            SfxDescription("AxisSection.From"),
            DefaultValue(double.NegativeInfinity),
            NotifyParentProperty(true)
        ]
        public double From
        {
            get { return mFrom; }
            set
            {
                mFrom = value;
                Repaint();
            }
        }

        /// <summary>
        /// (from, to) denotes the section of an axis
        /// </summary>
        [
            SfxDescription("AxisSection.To"),
            DefaultValue(double.PositiveInfinity),
            NotifyParentProperty(true)
        ]
        public double To
        {
            get { return mTo; }
            set
            {
                mTo = value;
                Repaint();
            }
        }


        /// <summary>
        /// Denotes whether the section will be visible
        /// </summary>
        [
            SfxDescription("AxisSection.Visible"),
            NotifyParentProperty(true),
            DefaultValue(true)
        ]
        public bool Visible
        {
            get { return mVisible; }
            set
            {
                mVisible = value;
                Repaint();
            }
        }

        /// <summary>
        /// Text of the section
        /// </summary>
        [
            SfxDescription("AxisSection.Text"),
            NotifyParentProperty(true)
        ]
        public string Text
        {
            get { return mText; }
            set
            {
                // The owning collection compares the new text with the current one, so it is told
                // before the text is stored; its cached label count and text sizes stay correct.
                if (mParentNotify != null)
                    mParentNotify.OnTextChanged(mIndex, value);
                mText = value;
                Repaint();
            }
        }

        /// <summary>
        /// Specifies the font style for the text of the AxisSection
        /// </summary>
        [
            SfxDescription("AxisSection.FontStyle"),
            DefaultValue(FontStyle.Regular),
            NotifyParentProperty(true)
        ]
        public FontStyle FontStyle
        {
            get { return mFontStyle; }
            set
            {
                mFontStyle = value;
                Repaint();
            }
        }

        /// <summary>
        /// Background Color of the section
        /// </summary>
        [
            SfxDescription("AxisSection.BackColor")
        ]
        public Color BackColor
        {
            // The color is resolved against the ambient on every read, so an unset color follows
            // the ambient's AxisSection color.
            get { return mBackColor.Get(Ambient); }
            set
            {
                mBackColor.Set(value);
                Repaint();
            }
        }

        /// <summary>
        /// Determines if the BackColor should be serialized
        /// </summary>
        /// <returns>true, if the BackColor is custom set by the user, false otherwise</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeBackColor()
        {
            // Only a color set explicitly is written; one inherited from the ambient is left to
            // the default.
            return !mBackColor.IsFromAmbient;
        }


        /// <summary>
        /// Data point series interval that matches this AxisSection when charting 
        /// using series are as major axis.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Series
        {
            get { return mSeries; }
            set { mSeries = value; }
        }

        /// <summary>
        /// Data point index that matches this AxisSection 
        /// when charting using points are as major axis.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Point
        {
            get { return mPoint; }
            set { mPoint = value; }
        }
        #endregion
    }
}
