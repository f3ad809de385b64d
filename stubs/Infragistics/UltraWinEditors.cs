// Stand-in for Infragistics.Win.UltraWinEditors and Infragistics.Win.UltraWinMaskedEdit: the check, combo, numeric,
// option-set, picture and text editors as WinForms CheckBox, ComboBox, NumericUpDown, a Panel of RadioButtons,
// PictureBox and TextBox, with the Infragistics value semantics (Value = the chosen item's DataValue, a numeric
// editor's Value a boxed number bounded by its MaskInput, ValueChanged also for changes made in code).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    /// <summary>
    /// Each editor derives from the nearest WinForms control and maps the Infragistics properties
    /// onto it. An Appearance is tied to a Restyle handler and applied at EndInit or, for the
    /// numeric editor, when its control is created. The combo and the option set match Value
    /// against item DataValues with ValueList.SameValue. The combo raises ValueChanged only when
    /// the value it reports differs from the last one raised, and the option set only when the
    /// checked index changes.
    /// </summary>
    public enum MaskMode { Raw, IncludeLiterals }
}

namespace Infragistics.Win.UltraWinEditors
{
    public enum NumericType { Default, Integer, Double, Decimal }

    public class UltraCheckEditor : CheckBox, ISupportInitialize
    {
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class UltraComboEditor : ComboBox, ISupportInitialize
    {
        private Infragistics.Win.Appearance appearance;
        private ValueList valueList;
        private object lastValue;
        private object freeValue;

        public event EventHandler ValueChanged;

        public Infragistics.Win.Appearance Appearance
        {
            get { return appearance ?? Infragistics.Win.Appearance.Hook(ref appearance, null, Restyle); }
            set { Infragistics.Win.Appearance.Hook(ref appearance, value, Restyle); }
        }
        public UIElementBorderStyle BorderStyle { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public string NullText { get; set; }

        public new DropDownStyle DropDownStyle
        {
            get { return base.DropDownStyle == ComboBoxStyle.DropDownList ? DropDownStyle.DropDownList : DropDownStyle.DropDown; }
            set { base.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        /// Replaces the items with the list's items.
        public ValueList ValueList
        {
            get { return valueList; }
            set
            {
                valueList = value;
                BeginUpdate();
                Items.Clear();
                if (value != null)
                    foreach (ValueListItem item in value.ValueListItems)
                        Items.Add(item);
                EndUpdate();
                RaiseValueChanged();
            }
        }

        /// The chosen item's DataValue, a value set outside the list as it was set, the typed text when it matches no item, null when nothing is chosen.
        public object Value
        {
            get
            {
                ValueListItem item = SelectedItem as ValueListItem;
                if (item != null)
                    return item.DataValue;
                if (SelectedItem != null)
                    return SelectedItem;
                if (freeValue != null && Text == freeValue.ToString())
                    return freeValue;
                return base.DropDownStyle == ComboBoxStyle.DropDown && Text.Length > 0 ? Text : null;
            }
            set
            {
                int index = -1;
                for (int i = 0; i < Items.Count && index < 0; i++)
                {
                    ValueListItem item = Items[i] as ValueListItem;
                    if (item != null ? ValueList.SameValue(item.DataValue, value) : Equals(Items[i], value))
                        index = i;
                }
                SelectedIndex = index;
                freeValue = index < 0 ? value : null;
                if (index < 0 && base.DropDownStyle == ComboBoxStyle.DropDown)
                    Text = value == null ? "" : value.ToString();
                RaiseValueChanged();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Restyle(this, EventArgs.Empty);
        }

        private void Restyle(object sender, EventArgs e)
        {
            if (appearance != null)
                appearance.ApplyTo(this);
        }

        private void RaiseValueChanged()
        {
            object value = Value;
            if (Equals(value, lastValue))
                return;
            lastValue = value;
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            RaiseValueChanged();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            RaiseValueChanged();
        }
    }

    public class UltraNumericEditor : NumericUpDown
    {
        private Infragistics.Win.Appearance appearance;
        private EmbeddableEditorBase editor;
        private string maskInput;

        public UltraNumericEditor()
        {
            Maximum = int.MaxValue;
            Minimum = int.MinValue;
        }

        public Infragistics.Win.Appearance Appearance
        {
            get { return appearance ?? Infragistics.Win.Appearance.Hook(ref appearance, null, Restyle); }
            set { Infragistics.Win.Appearance.Hook(ref appearance, value, Restyle); }
        }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        /// <summary>
        /// MaskDisplayMode and PromptChar are only stored here, and NumericUpDown shows plain
        /// numbers, while Infragistics uses them to show the mask's literals and prompt characters.
        /// </summary>
        public MaskMode MaskDisplayMode { get; set; }
        public NumericType NumericType { get; set; }
        public char PromptChar { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public EmbeddableEditorBase Editor { get { return editor ?? (editor = new EmbeddableEditorBase(() => ValidateEditText())); } }

        /// A mask such as "{LOC}-nnnn.nnnn": a '-' allows negatives, the n's before and after the point give
        /// the largest value and the decimal places.
        public string MaskInput
        {
            get { return maskInput; }
            set
            {
                maskInput = value;
                // {LOC} is simply dropped here; Infragistics uses it to take the number separators
                // from the current culture.
                string mask = (value ?? "").Replace("{LOC}", "");
                if (mask.IndexOf('n') < 0)
                    return;
                int point = mask.IndexOf('.');
                int digits = (point < 0 ? mask : mask.Substring(0, point)).Count(c => c == 'n');
                int decimals = point < 0 ? 0 : mask.Substring(point + 1).Count(c => c == 'n');
                decimal largest = (decimal)Math.Pow(10, digits) - (decimal)Math.Pow(10, -decimals);
                DecimalPlaces = decimals;
                Maximum = largest;
                Minimum = mask.Contains("-") ? -largest : 0;
            }
        }

        /// A boxed double for NumericType.Double, a boxed decimal for Decimal, else a boxed int.
        public new object Value
        {
            get
            {
                decimal value = base.Value;
                switch (NumericType)
                {
                    case NumericType.Double: return (double)value;
                    case NumericType.Decimal: return value;
                    default: return (int)value;
                }
            }
            set
            {
                decimal number = value == null ? 0 : Math.Round(Convert.ToDecimal(value), DecimalPlaces);
                base.Value = Math.Max(Minimum, Math.Min(Maximum, number));
            }
        }

        private void Restyle(object sender, EventArgs e)
        {
            if (appearance != null)
                appearance.ApplyTo(this);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Restyle(this, EventArgs.Empty);
        }
    }

    /// One RadioButton per item, stacked from ItemOrigin; Value is the checked item's DataValue.
    public class UltraOptionSet : Panel, ISupportInitialize
    {
        private readonly ValueListItemsCollection items = new ValueListItemsCollection();
        private Infragistics.Win.Appearance appearance;
        private UIElementBorderStyle borderStyle;
        private Point itemOrigin;
        private int itemSpacingVertical, checkedIndex = -1;
        private bool initializing;

        public event EventHandler ValueChanged;

        public UltraOptionSet()
        {
            items.Changed += delegate { BuildButtons(); };
        }

        public Infragistics.Win.Appearance Appearance
        {
            get { return appearance ?? Infragistics.Win.Appearance.Hook(ref appearance, null, Restyle); }
            set { Infragistics.Win.Appearance.Hook(ref appearance, value, Restyle); }
        }
        public new UIElementBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == UIElementBorderStyle.None || value == UIElementBorderStyle.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
        public GlyphInfoBase GlyphInfo { get; set; }
        public Point ItemOrigin { get { return itemOrigin; } set { itemOrigin = value; BuildButtons(); } }
        public int ItemSpacingVertical { get { return itemSpacingVertical; } set { itemSpacingVertical = value; BuildButtons(); } }
        public ValueListItemsCollection Items { get { return items; } }

        public object Value
        {
            get { return checkedIndex < 0 ? null : items[checkedIndex].DataValue; }
            set
            {
                int index = -1;
                for (int i = 0; i < items.Count && index < 0; i++)
                    if (ValueList.SameValue(items[i].DataValue, value))
                        index = i;
                Check(index);
            }
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            BuildButtons();
            Restyle(this, EventArgs.Empty);
        }

        private void Check(int index)
        {
            if (index == checkedIndex)
                return;
            checkedIndex = index;
            for (int i = 0; i < Controls.Count; i++)
                ((RadioButton)Controls[i]).Checked = i == index;
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        private void BuildButtons()
        {
            if (initializing)
                return;
            SuspendLayout();
            Controls.Clear();
            int y = itemOrigin.Y;
            for (int i = 0; i < items.Count; i++)
            {
                int index = i;
                RadioButton button = new RadioButton { Text = items[i].ToString(), AutoSize = true, AutoCheck = false, Location = new Point(itemOrigin.X, y), Checked = i == checkedIndex, BackColor = Color.Transparent };
                button.Click += delegate { Check(index); };
                Controls.Add(button);
                y += button.PreferredSize.Height + itemSpacingVertical;
            }
            ResumeLayout();
        }

        private void Restyle(object sender, EventArgs e)
        {
            if (appearance != null)
                appearance.ApplyTo(this);
        }
    }

    public class UltraPictureBox : PictureBox
    {
        public UltraPictureBox()
        {
            SizeMode = PictureBoxSizeMode.Zoom;
        }

        public Color BorderShadowColor { get; set; }
        public new object Image { get { return base.Image; } set { base.Image = value as Image; } }
        public new Size Padding
        {
            get { return new Size(base.Padding.Left, base.Padding.Top); }
            set { base.Padding = new Padding(value.Width, value.Height, value.Width, value.Height); }
        }
    }

    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        private Infragistics.Win.Appearance appearance;

        public Infragistics.Win.Appearance Appearance
        {
            get { return appearance ?? Infragistics.Win.Appearance.Hook(ref appearance, null, Restyle); }
            set { Infragistics.Win.Appearance.Hook(ref appearance, value, Restyle); }
        }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public object Value { get { return Text; } set { Text = value == null ? "" : value.ToString(); } }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Restyle(this, EventArgs.Empty);
        }

        private void Restyle(object sender, EventArgs e)
        {
            if (appearance != null)
                appearance.ApplyTo(this);
        }
    }
}
