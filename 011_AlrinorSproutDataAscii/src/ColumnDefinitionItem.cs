/*
 * Wraps a ColumnContentKind for display in a bindable list. It pairs the value with a
 * resource-based display name and an enabled flag, and the flag raises change notification through
 * Caliburn.Micro's PropertyChangedBase.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Ascii
{
    /// <summary>
    /// ColumnDefinitionItem
    /// </summary>
    public class ColumnDefinitionItem : PropertyChangedBase
    {
        public ColumnDefinitionItem(ColumnContentKind value)
        {
            Value = value;
            IsEnabled = true;
        }

        public ColumnDefinitionItem(string value)
        {
            // If the text is neither a ColumnContentKind member name (case-sensitive) nor a
            // number, Value stays at its default and IsEnabled stays false.
            if (!System.Enum.TryParse(value, out ColumnContentKind contentKind))
            {
                return;
            }

            IsEnabled = true;
            Value = contentKind;
        }


        private string displayName;
        public string Name
        {
            // The name is looked up once, keyed by Value's text, and then cached, so later changes
            // to Value leave Name unchanged.
            get { return displayName ?? (displayName = ResourceProvider.GetResourceStringByType(Value
                .ToString(), typeof(Properties.Resources))); }
        }

        private ColumnContentKind value;
        public ColumnContentKind Value
        {
            get { return value; }
            set
            {
                if (this.value == value)
                {
                    return;
                }

                this.value = value;
            }
        }

        bool isEnabled;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                {
                    return;
                }

                isEnabled = value;
                NotifyOfPropertyChange(() => IsEnabled);
            }
        }
    }
}
