// Stand-in for VisualHint.SmartPropertyGrid: the standard WinForms property grid shows and edits the
// properties of the object it is given (SelectedObject), and each edit raises PropertyChanged with the
// edited row's display name and new value.
using System;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);

    public class PropertyGrid : System.Windows.Forms.PropertyGrid
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected override void OnPropertyValueChanged(PropertyValueChangedEventArgs e)
        {
            base.OnPropertyValueChanged(e);
            PropertyChangedEventHandler changed = PropertyChanged;
            if (changed != null) changed(this, new PropertyChangedEventArgs(new PropertyEnumerator(new Property(e.ChangedItem.Label, new PropertyValue(e.ChangedItem.Value)))));
        }
    }

    public class PropertyChangedEventArgs : EventArgs
    {
        internal PropertyChangedEventArgs(PropertyEnumerator propertyEnum) { PropertyEnum = propertyEnum; }
        public PropertyEnumerator PropertyEnum { get; private set; }
    }

    // Points at the property a PropertyChanged is about.
    public class PropertyEnumerator
    {
        internal PropertyEnumerator(Property property) { Property = property; }
        public Property Property { get; private set; }
    }

    public class Property
    {
        internal Property(string displayName, PropertyValue value) { DisplayName = displayName; Value = value; }
        public string DisplayName { get; private set; }
        public PropertyValue Value { get; private set; }
    }

    public class PropertyValue
    {
        private readonly object value;
        internal PropertyValue(object value) { this.value = value; }
        public object GetValue() { return value; }
    }
}
