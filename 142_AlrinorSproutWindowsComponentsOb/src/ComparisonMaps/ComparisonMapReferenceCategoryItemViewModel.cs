/*
 * Holds a name, passed to the base view model, together with a reference count whose setter raises
 * a property-change notification.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.ComparisonMaps
{
    using Alrinor.Sprout.ComponentModel.ViewModels;

    internal sealed class ComparisonMapReferenceCategoryItemViewModel : BaseViewModel
    {
        private int referencesCount;

        internal ComparisonMapReferenceCategoryItemViewModel(string name, int referencesCount)
            : base(name)
        {
            this.referencesCount = referencesCount;
        }

        public int ReferencesCount
        {
            get
            {
                return this.referencesCount;
            }

            set
            {
                // Assigning the current count again returns early, so bound listeners get no
                // change notification.
                if (value == this.referencesCount)
                {
                    return;
                }

                this.referencesCount = value;
                // The notification comes after the field is updated, so a listener that reads
                // ReferencesCount sees the new count.
                this.NotifyOfPropertyChange(nameof(this.ReferencesCount));
            }
        }
    }
}
