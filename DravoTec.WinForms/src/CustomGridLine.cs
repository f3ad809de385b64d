/*
 * Defines a constant line placed at a fixed value on one chart axis, with an optional text label.
 * Its style bits in m_extraStyle decide whether the line, the label or both are drawn, and on
 * which painting pass. DrawLine draws the line through the painter, then uses the returned pixel
 * position to place the label, either in the chart area or in the outer margin on the aligned
 * side. GetRepaintFlags reports that same margin so the layout can reserve it. Properties repaint
 * the chart when set, Serialize reads or writes state by content category, and the IUIObject
 * members serve menu commands and hit testing.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using DravoTec.WinForms.Adornments;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;
using System.Diagnostics.CodeAnalysis;

namespace DravoTec.WinForms
{
   ///<summary>
   ///Represents a constant line that can be drawn on any axis. Used for custom grid lines and stripes.
   ///</summary>
   [TypeConverter(typeof(InstanceDescriptorConverter))]
   public class CustomGridLine : Line, IRequiresAmbient, IRequiresIndex, IAttributesOwner, IPersistable, IUIObject, IDisposable, IHighlightObject, ILegendBoxItem
   {
      /// <summary>
      /// Store told of label changes through IAttributesOwner; it stays null until SetParentNotify
      /// is called.
      /// </summary>
      ISeriesTextStore m_textStore;
      double m_value = 0.0;
      CustomGridLineStyles m_extraStyle;
      string m_text = string.Empty;
      AmbientColor m_textColor = new AmbientColor(ElementColor.Text);
      AmbientFont m_font;
      Link m_link;
      StringAlignment m_alignment = StringAlignment.Near;
      StringAlignment m_lineAlignment = StringAlignment.Near;
      /// <summary>
      /// Position of this line in its owning collection, set through IRequiresIndex and used for
      /// text-change notices and the Xml identifier.
      /// </summary>
      int m_index;
      Axis m_axis;
      ConditionalHighlightAttributes m_highlight = new ConditionalHighlightAttributes();

      #region ctor
      ///<summary>
      ///Constructor
      ///</summary>
      public CustomGridLine() : base(ElementColor.ForeColor)
      {
      }

      ///<summary>
      ///Creates a new CustomGridLine with a value and an alternate string representation
      ///</summary>
      ///<param name="value">The main value (in user coordinates) of the custom grid line</param>
      ///<param name="text">The string representation of the value in axis title (in case none is set, ToString() will be called)</param>
      public CustomGridLine(double value, string text)
         : this()
      {
         m_value = value;
         m_text = text;
      }
      #endregion ctor

      #region Members
      void IDisposable.Dispose()
      {
         m_font.Dispose();
      }

      /// <summary>
      /// The base ambient is set before the link is initialised, so Init sees the same ambient the
      /// line uses; a link that was never created is left alone.
      /// </summary>
      void IRequiresAmbient.SetAmbient(IAmbient ambient)
      {
         SetAmbient(ambient);
         if (m_link != null)
            m_link.Init(this, ambient);
      }

      void IAttributesOwner.SetParentNotify(ISeriesTextStore parentNotify)
      {
         this.m_textStore = parentNotify;
      }

      void IRequiresIndex.SetIndex(int index)
      {
         this.m_index = index;
      }

      void IPersistable.Serialize(bool writeMode, IPersistBase persist)
      {
         // Each block runs only when its content bit is set in persist.FileContents, so one call
         // can handle scale, text, general, font or colour data independently.
         FileContents u = (FileContents)(persist.FileContents);
         if ((u & FileContents.Scale) != 0)
         {
            persist.Serialize("Value", ref m_value, 0);
         }
         if ((u & FileContents.Text) != 0)
         {
            persist.Serialize("Text", ref m_text);
         }
         if ((u & FileContents.General) != 0)
         {
            // The whole style word is stored as "Flags"; in designer mode the bits below are also
            // stored as separate named booleans, where ShowText and ShowLine stand for the cleared
            // Hide bits.
            m_extraStyle = (CustomGridLineStyles)(object)persist.Serialize("Flags", m_extraStyle, CustomGridLineStyles.None);
            if (0 != (((int)persist.Flags) & (int)PersFlags.Designer))
            {
               uint W = (uint)(int)m_extraStyle;
               W = AxisFormatHelper.SerializeFlag(persist, "ShowText", W, (uint)(CustomGridLineStyles.HideText), true, false);
               W = AxisFormatHelper.SerializeFlag(persist, "ShowLine", W, (uint)(CustomGridLineStyles.HideLine), true, false);
               W = AxisFormatHelper.SerializeFlag(persist, "OutsideText", W, (uint)(CustomGridLineStyles.OutsideText), false, true);
               m_extraStyle = (CustomGridLineStyles)W;
            }
            this.m_alignment = (StringAlignment)(object)persist.Serialize("Alignment", this.m_alignment, StringAlignment.Near);
            this.m_lineAlignment = (StringAlignment)(object)persist.Serialize("LineAlignment", this.m_lineAlignment, StringAlignment.Near);
            // SerializeLink returns the link to keep, which may be a new object, so the result
            // replaces m_link.
            this.m_link = Link.SerializeLink(persist, this.m_link);
            m_highlight = (ConditionalHighlightAttributes)persist.Serialize("Highlight", m_highlight, "ConditionalHighlightAttributes", ObjFlags.None);
         }
         if ((u & FileContents.Fonts) != 0)
         {
            this.m_font.Serialize("Font", persist);
         }
         if ((u & FileContents.ColorsAndStyles) != 0)
         {
            this.m_textColor.Serialize("TextColor", persist);
            // Base Line serialization stores the line's own colour and style with the other colour
            // data.
            Serialize(persist);
         }
      }

      /// <summary>
      /// Label is the stored text alone unless ShowValue is set, in which case the value, formatted
      /// by the axis's active format, is added after "=". Example: text "Limit", value 50 →
      /// "Limit=" plus the formatted 50; empty text gives only the number; a null axis gives only
      /// the text.
      /// </summary>
      internal String BuildLabel(Axis axis)
      {
         if ((m_extraStyle & CustomGridLineStyles.ShowValue) == 0)
            return m_text;
         System.Text.StringBuilder W = new System.Text.StringBuilder(m_text);
         if (axis != null)
         {
            if (W.Length != 0)
               W.Append("=");
            W.Append(axis.GetActiveFormat().FormatNumber(m_value));
         }
         return W.ToString();
      }

      /// <summary>
      /// Called once per pass, with back true for the back pass; draws nothing when the Hide style
      /// is set, and clears CurrentObject at the end so later drawing is not attributed to this
      /// line.
      /// </summary>
      internal void DrawLine(SeriesMarkPainter painter, Axis axis, bool back)
      {
         if ((m_extraStyle & CustomGridLineStyles.Hide) != 0)
            return;
         IGraphicsEx W = painter.m_gx;
         ScaleInfoBase scaleInfo = painter.m_scaleInfo;
         // Marks everything drawn next as belonging to this line, for hit detection.
         W.CurrentObject = this;
         bool IsHorz = axis.IsHorizontal(scaleInfo);
         // Stays Normal unless the painter has highlighting, in which case the manager supplies
         // the state for this line.
         HighlightState highlightState = HighlightState.Normal;
         if (painter.HasHighlight)
         {
            highlightState = painter.m_highlightManager.GetState(HighlightType.CustomGridLine, this);
         }
         // -1 means the line was not drawn on this pass; the label check below depends on that
         // value.
         int nLogicalPos = -1;
         bool backOnly = (m_extraStyle & CustomGridLineStyles.BackOnly) != 0;
         // The front pass draws lines without BackOnly; the back pass draws BackOnly lines, and in
         // 3D every line. Example: a BackOnly line in 2D is drawn only when back is true.
         if ((!back && !backOnly) || (back && (backOnly || painter.IsFlag(AttributesFlags.Show3D))))
         {
            // HideLine suppresses only the stroke, while the call still returns the position that
            // the label needs.
            nLogicalPos = painter.DrawGridLine(back, m_value, axis, IsHorz, this, (m_extraStyle & CustomGridLineStyles.HideLine) == 0, highlightState);
         }

         // Labels are skipped in rotated views, when HideText is set, or when this pass did not
         // draw the line.
         bool showText = !painter.m_rotatedView && (m_extraStyle & CustomGridLineStyles.HideText) == 0 && nLogicalPos != -1;
         if (showText)
         {
            Font objFont = Font;
            // A horizontal axis gets a rotated label, which is why the measured size and the
            // margin are transposed further down.
            int degrees = IsHorz ? 900 : 0;
            Color titleColor;
            if (painter.IsStyle(ChartStyles.Monochrome))
            {
               titleColor = Color.Black;
            }
            else
            {
               // ColorText makes the label use the line colour instead of TextColor; monochrome
               // charts always use black.
               titleColor = ((m_extraStyle & CustomGridLineStyles.ColorText) != 0 ? Color : TextColor);
            }

            if (painter.HasHighlight)
            {
               titleColor = painter.ResolveStateColor(titleColor, highlightState);
            }

            // With OutsideText and a non-centred alignment, Near and Far are swapped so the label
            // sits against the plot edge from the margin side. Example: Alignment Near with
            // OutsideText → Far; Center is never swapped.
            StringAlignment stringAlign = ((m_extraStyle & CustomGridLineStyles.OutsideText) != 0 && this.m_alignment != StringAlignment.Center) ? ((this.m_alignment == StringAlignment.Near) ? StringAlignment.Far : StringAlignment.Near) : this.m_alignment;

            Rectangle margin;
            if ((m_extraStyle & CustomGridLineStyles.OutsideText) != 0 && this.m_alignment != StringAlignment.Center)
            {
               // The chosen margin for each alignment and orientation matches the one that
               // GetRepaintFlags reports: Near gives bottom or left, otherwise top or right.
               Rectangle[] mi = scaleInfo.GetMarginsArray();
               switch (this.m_alignment)
               {
                  case StringAlignment.Near:
                     margin = IsHorz ? mi[3] : mi[0];
                     break;
                  default:
                     margin = IsHorz ? mi[1] : mi[2];
                     break;
               }
            }
            else
            {
               margin = (Rectangle)scaleInfo.m_rcChart;
            }

            DrawText dt = new DrawText(titleColor, stringAlign, this.m_lineAlignment, DrawTextStyles.SingleLine, degrees, true);
            String sText = BuildLabel(axis);
            SizeF size = W.MeasureString(sText, objFont);
            Size z = size.ToSize();
            // Narrows the area to a band twice the text height, centred on the line position, with
            // a two-logical-unit inset on the other side. Example: nLogicalPos 300 and height 14
            // give a band from 286 to 314.
            int border = scaleInfo.LogicalToPhysical(2);
            if (IsHorz == true)
            {
               margin.X = nLogicalPos - z.Height;
               margin.Width = z.Height * 2;
               margin.Inflate(0, -border);
            }
            else
            {
               margin.Y = nLogicalPos - z.Height;
               margin.Height = z.Height * 2;
               margin.Inflate(-border, 0);
            }

            // In detection mode the label's aligned rectangle is filled with the detection brush,
            // so clicks on the label reach this line; in normal mode the text is drawn instead.
            if (painter.m_bDetecting == true)
            {
               if (IsHorz)
                  AxisFormatHelper.Transpose(ref z);
               Rectangle rcText = AxisFormatHelper.AlignRectangle(ref margin, ref z, IsHorz ? this.m_lineAlignment : stringAlign, IsHorz ? stringAlign : this.m_lineAlignment, IsHorz, false);
               W.FillRectangle(painter.m_brushFill, rcText);
            }
            else
            {
               if (IsHorz)
                  AxisFormatHelper.Transpose(ref margin);
               dt.DrawString(W, objFont, sText, ref margin);
            }

            // The DrawText object is created for each draw and disposed here.
            dt.Dispose();
         }

         W.CurrentObject = null;
      }

      /// <summary>
      /// Used by setters whose change can alter margins or layout; Value, TextColor, LineAlignment
      /// and ShowLine call the base Repaint instead.
      /// </summary>
      void RepaintAll()
      {
         if (Ambient != null)
            Ambient.Repaint(RepaintFlags.All);
      }

      /// <summary>
      /// Returns no flags unless the label is shown outside with Near or Far alignment; then it
      /// names the single margin that holds the label, so a change there repaints that margin.
      /// </summary>
      internal RepaintFlags GetRepaintFlags(ScaleInfoBase scaleInfo, Axis axis)
      {
         RepaintFlags W = 0;
         if ((m_extraStyle & CustomGridLineStyles.OutsideText) != 0 && this.m_alignment != StringAlignment.Center && (m_extraStyle & CustomGridLineStyles.HideText) == 0)
         {
            bool IsHorz = axis.IsHorizontal(scaleInfo);
            if (this.m_alignment == StringAlignment.Near)
            {
               W = IsHorz ? RepaintFlags.MarginBottom : RepaintFlags.MarginLeft;
            }
            else
            {
               W = IsHorz ? RepaintFlags.MarginTop : RepaintFlags.MarginRight;
            }
         }
         return W;
      }
      #endregion Members

      #region IUIObject interface
      HitType IHitTestElement.HitType
      {
         get
         {
            return HitType.CustomGridLine;
         }
      }

      object IHitTestElement.ContextData
      {
         get
         {
            return null;
         }
      }

      int IUIObject.GetCommandMenu()
      {
         // The ShowText command's check mark is synced with the current state before the grid menu
         // id is returned.
         Ambient.GetCommand(CommandId.ShowText).Checked = ShowText;
         return (int)CommandId.MenuGrid;
      }

      /// <summary>
      /// Colour commands keep the current alpha and take RGB from palette entry nID2; unknown
      /// commands set e.bContinue so handling can go on elsewhere.
      /// </summary>
      void IUIObject.OnCommandEvent(object sender, CommandsEventArgs e, ref bool bContinue)
      {
         switch ((CommandId)e.nID)
         {
            case CommandId.TextColor:
               Color textColor = TextColor;
               TextColor = Color.FromArgb(textColor.A, Ambient.GetPaletteColor(e.nID2));
               break;
            case CommandId.Font:
               // QueryFont receives bContinue by reference and may change it.
               Font = AxisFormatHelper.QueryFont(Font, ref bContinue);
               break;
            case CommandId.ShowText:
               ShowText = !ShowText;
               break;
            case CommandId.Color:
               Color color = Color;
               Color = Color.FromArgb(color.A, Ambient.GetPaletteColor(e.nID2));
               break;
            default:
               e.bContinue = true;
               break;
         }
      }

      string IUIObject.GetString(UIString which)
      {
         switch (which)
         {
            case UIString.EnumName:
               // With a null axis the enum name never includes the formatted value, only the
               // stored text.
               return BuildLabel(null);
            case UIString.Xml:
               // The identifier is "G", the index and the axis's own Xml string, comma-separated
               // in invariant culture; with no axis, or for any other request, null is returned.
               if (m_axis != null)
               {
                  string coordinates = ((IUIObject)m_axis).GetString(UIString.Xml);
                  return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", 'G', this.m_index, coordinates);
               };
               break;
         };
         return null;
      }

      /// <summary>
      /// Unhandled requests return null.
      /// </summary>
      object IUIObject.GetValue(UIValue which)
      {
         switch (which)
         {
            case UIValue.ObjLink:
               return m_link;
            case UIValue.Color:
               return Color;
            case UIValue.TitleColor:
               return TextColor;
         };
         return null;
      }

      /// <summary>
      /// This object never tracks the mouse.
      /// </summary>
      bool IUIObject.MouseTrack(int flags, int id)
      {
         return false;
      }
      #endregion IUIObject interface

      #region IHighlightObject interface
      /// <summary>
      /// Always claims highlighting and hands the chart a resolver bound to this line.
      /// </summary>
      bool IHighlightObject.IsHighlight(Chart chart, object context, HighlightEventArgs args)
      {
         args.Resolver = new CustomGridLineResolver(chart, this);
         return true;
      }
      #endregion IHighlightObject interface

      #region friendly
      /// <summary>Returns a string that represents the current CustomGridLine.</summary>
      public override string ToString()
      {
         // Falls back to "Constant" plus the value, formatted in the current culture, when no text
         // is set.
         if (!string.IsNullOrEmpty(m_text))
            return m_text;
         return string.Format(System.Globalization.CultureInfo.CurrentCulture, "Constant {0}", this.m_value);
      }

      #endregion friendly

      #region public
      ///<summary>
      ///Represents the axis the custom grid line belongs to.
      ///</summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
      public Axis Axis
      {
         get { return m_axis; }
         // Only code inside the library assigns the owning axis; GetString uses it to build the
         // identifier.
         internal set { m_axis = value; }
      }

      ///<summary>
      ///Defines the actual location of the constant line on the axis.
      ///</summary>
      [DefaultValue(0.0)]
      public double Value
      {
         get { return m_value; }
         // Uses the base Repaint rather than RepaintAll.
         set { m_value = value; Repaint(); }
      }

      ///<summary>
      ///Defines whether the text is displayed within the chart area or within the axis area and whether the text is displayed when clicking detection is on.
      ///</summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable(false)]
      public CustomGridLineStyles ExtraStyle
      {
         get { return m_extraStyle; }
         set
         {
            m_extraStyle = value;
            RepaintAll();
         }
      }

      ///<summary>
      ///Gets or set the color of the text of the constant lines.
      ///</summary>
      public Color TextColor
      {
         // The colour comes from the ambient unless it has been set explicitly;
         // ShouldSerializeTextColor checks the same state.
         get { return m_textColor.Get(Ambient); }
         set { m_textColor.Set(value); Repaint(); }
      }

      ///<summary>
      ///Specifies the text to be attached to the custom grid lines.
      ///</summary>
      [DefaultValue("")]
      public String Text
      {
         get { return m_text; }
         set
         {
            // The store compares the new text with the current one, so it is told first.
            if (m_textStore != null)
               m_textStore.OnTextChanged(m_index, value);
            // The store has already been told, so the index and new text it received match what is
            // stored here.
            m_text = value;
            RepaintAll();
         }
      }

      ///<summary>
      ///Specifies the text alignment to apply to a custom grid line.
      ///</summary>
      [DefaultValue(StringAlignment.Near)]
      public StringAlignment Alignment
      {
         get { return m_alignment; }
         set { m_alignment = value; RepaintAll(); }
      }

      ///<summary>
      ///Specifies the vertical position of the text label when the grid line is drawn along the vertical axis.
      ///</summary>
      [DefaultValue(StringAlignment.Near)]
      public StringAlignment LineAlignment
      {
         get { return m_lineAlignment; }
         set { m_lineAlignment = value; Repaint(); }
      }

      ///<summary>
      ///The font of the text of the grid lines.
      ///</summary>
      public Font Font
      {
         // Like TextColor, the font comes from the ambient until one is set explicitly.
         get { return m_font.Get(Ambient); }
         set
         {
            m_font.Set(value);
            RepaintAll();
         }
      }

      ///<summary>
      ///Gets the highlighting properties of the custom grid line.
      ///</summary>
      [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public ConditionalHighlightAttributes Highlight
      {
         // Read-only; callers change the returned object in place, and Serialize may replace it.
         get { return m_highlight; }
      }

      ///<summary>
      ///Indicates whether the text label of the custom grid line is shown.
      ///</summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [DefaultValue(true)]
      public bool ShowText
      {
         get
         {
            // Reads the inverted HideText bit, so the default style None means the label is shown.
            return (m_extraStyle & CustomGridLineStyles.HideText) == 0;
         }
         set
         {
            // Only the HideText bit changes; other style bits are kept.
            if (value)
               m_extraStyle &= ~CustomGridLineStyles.HideText;
            else
               m_extraStyle |= CustomGridLineStyles.HideText;
            RepaintAll();
         }
      }

      ///<summary>
      ///Indicates whether the line of the custom grid line is shown.
      ///</summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [DefaultValue(true)]
      public bool ShowLine
      {
         get
         {
            return (m_extraStyle & CustomGridLineStyles.HideLine) == 0;
         }
         set
         {
            // Only the HideLine bit changes; the label is unaffected, because DrawLine still
            // returns the position.
            if (value)
               m_extraStyle &= ~CustomGridLineStyles.HideLine;
            else
               m_extraStyle |= CustomGridLineStyles.HideLine;
            Repaint();
         }
      }

      ///<summary>
      ///Whether the text label of a custom grid line appears on the axis area or within chart area.
      ///</summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [DefaultValue(false)]
      [SuppressMessage("Microsoft.Naming", "CA1720", Justification = "Backward compatibility")]
      public bool OutsideText
      {
         get
         {
            return (m_extraStyle & CustomGridLineStyles.OutsideText) != 0;
         }
         set
         {
            // OutsideText changes which margin holds the label, so RepaintAll is used.
            if (value)
               m_extraStyle |= CustomGridLineStyles.OutsideText;
            else
               m_extraStyle &= ~CustomGridLineStyles.OutsideText;
            RepaintAll();
         }
      }

      ///<summary>
      ///Gets a Link object to be used by a custom grid line.
      ///</summary>
      [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public new Link Link
      {
         get
         {
            // Created on first access with the current ambient; until then m_link stays null, and
            // SetAmbient and SerializeLink handle that.
            if (m_link == null)
               m_link = new Link(this, Ambient, false);
            return m_link;
         }
      }

      /// <summary>
      /// These ShouldSerialize methods follow the WinForms designer convention, so font and text
      /// colour are persisted only when not inherited from the ambient.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [SuppressMessage("Microsoft.Naming", "CA1720", Justification = "Backward compatibility")]
      public bool ShouldSerializeFont()
      {
         return !m_font.IsFromAmbient;
      }

      [EditorBrowsable(EditorBrowsableState.Never)]
      [SuppressMessage("Microsoft.Naming", "CA1720", Justification = "Backward compatibility")]
      public bool ShouldSerializeTextColor()
      {
         return !m_textColor.IsFromAmbient;
      }
      #endregion public
   } // class CustomGridLine
} // CustomGridLine
