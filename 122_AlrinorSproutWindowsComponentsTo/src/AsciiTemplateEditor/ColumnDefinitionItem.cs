/*
 * Wraps one ColumnContentKind as a bindable list item. Each item starts enabled and gets an
 * automation id built from the kind's name, for example "ColumnDefinitionItem_" followed by that
 * name. Its display name is looked up as a resource string the first time it is read.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor
{
    /// <summary>
    /// A selectable column content kind.
    /// </summary>
    public class ColumnDefinitionItem : PropertyChangedBase
    {
        private string displayName;
        private bool isEnabled;
        private readonly string automationId;
        private ColumnContentKind value;

        public ColumnDefinitionItem(ColumnContentKind value)
        {
            this.Value = value;
            this.automationId = "ColumnDefinitionItem_" + value.ToString();
            this.isEnabled = true;
        }

        public string AutomationId
        {
            get { return automationId; }
        }
        
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                // Returns early on an unchanged value, so PropertyChanged fires only on a real
                // change.
                if (isEnabled == value)
                    return;

                isEnabled = value;
                this.NotifyOfPropertyChange("IsEnabled");
            }
        }

        public string Name
        {
            get
            {
                // The lookup result is cached, so assigning Value afterwards does not change Name
                // or AutomationId.
                return this.displayName ?? (this.displayName = this.Value.ToString().GetResourceStringByType(typeof(AsciiTemplateEditor<>)));
            }
        }

        public ColumnContentKind Value
        {
            get { return value; }
            set
            {
                this.value = value;
            }
        }
    }
}
