/*
 * Pairs a display name with any value. ToString returns the name, so a list control that renders
 * items through ToString shows Name, while code reads Value back from the selected item.
 */
namespace Common
{
    public class ComboBoxItem
    {
        private string _name;
        private object _value;

        public ComboBoxItem(string name, object value)
        {
            this._name = name;
            this._value = value;
        }

        public override string ToString()
        {
            return this._name;
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public object Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
    }
}
