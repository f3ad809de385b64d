// Stand-in for Infragistics.Win (and the empty Infragistics.Shared): the shared styling object Appearance,
// value lists and enums of the Infragistics WinForms controls, applied to plain System.Windows.Forms controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Infragistics.Shared
{
    // Nothing of this namespace is used but its using directive; a type makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum AutoCompleteMode { Default, None, Append, Suggest, SuggestAppend }
    public enum DropDownStyle { Default, DropDown, DropDownList }
    public enum EmbeddableElementDisplayStyle { Default, Standard, Office2000, OfficeXP, Office2003, VisualStudio2005, Office2007, WindowsVista, ScenicRibbon, Office2010, Office2013, MetroTrim }
    public enum GradientAlignment { Default, Element, Container, Client, Form }
    public enum GradientStyle { Default, None, Vertical, GlassTop37, GlassTop50_Center50 }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum HeaderStyle { Default, Standard, WindowsXPCommand }
    public enum TextPlacement { Default, RightOfImage }
    public enum TextTrimming { Default, None, EllipsisCharacter }
    public enum UIElementBorderStyle { Default, None, Solid, Dotted, Dotted4 }
    public enum UIElementButtonStyle { Default, Borderless, ButtonSoft, Office2007Button, Office2010Button, RoundedButton, WindowsVistaButton }

    /// Styling carrier: every property set raises Changed, so the control showing it is restyled.
    public class Appearance
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private FontData fontData;
        internal event EventHandler Changed;

        private T Get<T>([CallerMemberName] string name = null)
        {
            object value;
            return values.TryGetValue(name, out value) ? (T)value : default(T);
        }

        private void Set(object value, [CallerMemberName] string name = null)
        {
            values[name] = value;
            OnChanged();
        }

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        public Color BackColor { get { return Get<Color>(); } set { Set(value); } }
        public Color BackColor2 { get { return Get<Color>(); } set { Set(value); } }
        public Color BackColorDisabled { get { return Get<Color>(); } set { Set(value); } }
        public GradientAlignment BackGradientAlignment { get { return Get<GradientAlignment>(); } set { Set(value); } }
        public GradientStyle BackGradientStyle { get { return Get<GradientStyle>(); } set { Set(value); } }
        public Color BorderColor { get { return Get<Color>(); } set { Set(value); } }
        public Color BorderColor2 { get { return Get<Color>(); } set { Set(value); } }
        public Color ForeColor { get { return Get<Color>(); } set { Set(value); } }
        public Color ForeColorDisabled { get { return Get<Color>(); } set { Set(value); } }
        public object Image { get { return Get<object>(); } set { Set(value); } }
        public HAlign ImageHAlign { get { return Get<HAlign>(); } set { Set(value); } }
        public VAlign ImageVAlign { get { return Get<VAlign>(); } set { Set(value); } }
        public string TextHAlignAsString { get { return Get<string>(); } set { Set(value); } }
        public string TextVAlignAsString { get { return Get<string>(); } set { Set(value); } }
        public TextTrimming TextTrimming { get { return Get<TextTrimming>(); } set { Set(value); } }
        public FontData FontData { get { return fontData ?? (fontData = new FontData(this)); } }

        /// Applies the set parts of this appearance to a control: colours, font, image and alignments.
        internal void ApplyTo(Control control)
        {
            if (!BackColor.IsEmpty)
            {
                try { control.BackColor = BackColor; }
                catch (ArgumentException) { }   // a control that takes no transparent back colour keeps its own
            }
            if (!ForeColor.IsEmpty)
                control.ForeColor = ForeColor;
            Font font = FontData.ToFont(control.Font);
            if (font != null && !font.Equals(control.Font))
                control.Font = font;
            Image image = Image as Image;
            ButtonBase button = control as ButtonBase;
            Label label = control as Label;
            if (button != null)
            {
                if (image != null)
                    button.Image = image;
                button.ImageAlign = Align(button.ImageAlign, ImageHAlign.ToString(), ImageVAlign.ToString());
                button.TextAlign = Align(button.TextAlign, TextHAlignAsString, TextVAlignAsString);
                if (image != null && button.Text.Length > 0 && ImageHAlign == HAlign.Default)
                    button.TextImageRelation = TextImageRelation.ImageBeforeText;
            }
            else if (label != null)
            {
                if (image != null)
                    label.Image = image;
                label.TextAlign = Align(label.TextAlign, TextHAlignAsString, TextVAlignAsString);
            }
            else if (control is TextBox && TextHAlignAsString != null)
            {
                ((TextBox)control).TextAlign = TextHAlignAsString == "Right" ? HorizontalAlignment.Right
                    : TextHAlignAsString == "Center" ? HorizontalAlignment.Center : HorizontalAlignment.Left;
            }
        }

        /// Replaces the column and/or row of an alignment: "Left/Center/Right", "Top/Middle/Bottom".
        internal static ContentAlignment Align(ContentAlignment current, string h, string v)
        {
            int bit = 0;
            while ((1 << bit) != (int)current)
                bit++;
            int row = bit / 4, column = bit % 4;
            int newColumn = Array.IndexOf(new[] { "Left", "Center", "Right" }, h);
            int newRow = Array.IndexOf(new[] { "Top", "Middle", "Bottom" }, v);
            return (ContentAlignment)(1 << ((newRow >= 0 ? newRow : row) * 4 + (newColumn >= 0 ? newColumn : column)));
        }

        /// Keeps a control styled by an appearance slot: never null, restyles on assignment and on change.
        internal static Appearance Hook(ref Appearance slot, Appearance value, EventHandler restyle)
        {
            if (slot != null)
                slot.Changed -= restyle;
            slot = value ?? new Appearance();
            slot.Changed += restyle;
            restyle(slot, EventArgs.Empty);
            return slot;
        }
    }

    public class FontData
    {
        private readonly Appearance owner;
        private string bold, name;
        private float size;

        internal FontData(Appearance owner)
        {
            this.owner = owner;
        }

        public string BoldAsString { get { return bold; } set { bold = value; owner.OnChanged(); } }
        public string Name { get { return name; } set { name = value; owner.OnChanged(); } }
        public float SizeInPoints { get { return size; } set { size = value; owner.OnChanged(); } }

        /// The given font with the parts set here replaced, or null when nothing is set.
        internal Font ToFont(Font font)
        {
            if (bold == null && name == null && size <= 0)
                return null;
            FontStyle style = font.Style;
            if (bold == "True")
                style |= FontStyle.Bold;
            else if (bold == "False")
                style &= ~FontStyle.Bold;
            return new Font(name ?? font.FontFamily.Name, size > 0 ? size : font.SizeInPoints, style, GraphicsUnit.Point);
        }
    }

    public class GlyphInfoBase
    {
    }

    public class UIElementDrawParams
    {
        private static readonly GlyphInfoBase radioButtonGlyph = new GlyphInfoBase();

        /// <summary>
        /// This stub hands back an empty GlyphInfoBase with no drawing data, whereas Infragistics
        /// returns glyph information used to draw radio buttons in the Office 2007 style.
        /// </summary>
        public static GlyphInfoBase Office2007RadioButtonGlyphInfo { get { return radioButtonGlyph; } }
    }

    public class EmbeddableEditorBase
    {
        private readonly Action commit;

        internal EmbeddableEditorBase(Action commit)
        {
            this.commit = commit;
        }

        /// Ends typing in the editor; with applyChanges the typed text becomes its value.
        public bool ExitEditMode(bool forceExit, bool applyChanges)
        {
            // This stub ignores forceExit and always returns true. In Infragistics a non-forced
            // exit can be cancelled, and the method then returns false.
            if (applyChanges)
                commit();
            return true;
        }
    }

    public interface IValueList
    {
    }

    public class ValueListItem
    {
        public object DataValue { get; set; }
        public string DisplayText { get; set; }
        public object Tag { get; set; }

        public override string ToString()
        {
            return DisplayText ?? (DataValue == null ? "" : DataValue.ToString());
        }
    }

    public class ValueList : IValueList
    {
        private readonly ValueListItemsCollection items = new ValueListItemsCollection();

        public string Key { get; set; }
        public ValueListItemsCollection ValueListItems { get { return items; } }

        public ValueListItem FindByDataValue(object dataValue)
        {
            foreach (ValueListItem item in items)
                if (SameValue(item.DataValue, dataValue))
                    return item;
            return null;
        }

        public int FindStringExact(string text)
        {
            for (int i = 0; i < items.Count; i++)
                if (items[i].ToString() == text)
                    return i;
            return -1;
        }

        /// Equal values, also across numeric types and enums (an int 2 matches a boxed enum of value 2).
        internal static bool SameValue(object a, object b)
        {
            if (Equals(a, b))
                return true;
            if (a == null || b == null || a is string || b is string || !(a is IConvertible) || !(b is IConvertible))
                return false;
            try
            {
                return Convert.ToDouble(a) == Convert.ToDouble(b);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    public class ValueListItemsCollection : IEnumerable
    {
        private readonly List<ValueListItem> items = new List<ValueListItem>();
        internal event EventHandler Changed;

        public int Count { get { return items.Count; } }
        public ValueListItem this[int index] { get { return items[index]; } }

        public ValueListItem Add(object dataValue)
        {
            return Add(dataValue, null);
        }

        public ValueListItem Add(object dataValue, string displayText)
        {
            ValueListItem item = new ValueListItem { DataValue = dataValue, DisplayText = displayText };
            AddRange(new[] { item });
            return item;
        }

        public void AddRange(ValueListItem[] newItems)
        {
            items.AddRange(newItems);
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class ValueListsCollection
    {
        private readonly List<ValueList> lists = new List<ValueList>();

        public ValueList this[string key] { get { return lists.Find(l => l.Key == key); } }

        public ValueList Add(string key)
        {
            ValueList list = new ValueList { Key = key };
            lists.Add(list);
            return list;
        }

        public bool Exists(string key)
        {
            return this[key] != null;
        }
    }
}
