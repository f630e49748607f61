/*
 * Presents one adjustment category whose HasItems and IsUsed flags are derived from a count,
 * raising a change notification for each property that actually changes. Setting CustomCount
 * updates IsUsed, then HasItems, then announces CustomCount itself. The constructor keeps neither
 * argument on the instance; it writes them into application-wide resources.
 */
using Alrinor.Sprout.ComponentModel.ViewModels;
using System.Windows;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    internal class AdjustmentCategoryItemViewModel : BaseViewModel
    {
        private int customCount;        
        private bool hasItems;
        private bool? isUsed;
        internal AdjustmentCategoryItemViewModel(string name, string imageKey)
        {
            // This writes to the application-wide resource dictionary. The indexer replaces
            // any value already stored under "NameKey" or "ImageKey".
            var res = Application.Current.Resources;

            // This copies the resource stored under the key given as name, not the name text
            // itself, while ImageKey receives the raw string; a missing Application.Current makes
            // this throw.
            res["NameKey"] = res[name];
            res["ImageKey"] = imageKey;
        }
        public int CustomCount
        {
            get
            {
                return customCount;
            }
            set
            {
                // Re-setting the same count does nothing, so an IsUsed value set directly through
                // its public setter is not brought back in line.
                if (customCount != value)
                {
                    customCount = value;
                    // Example: 3 gives true, 1 gives null, 0 gives false; a negative count such as
                    // -2 gives false while HasItems becomes true.
                    IsUsed = (value > 1) ? true : (value == 1) ? (bool?)null : false;
                    HasItems = value != 0;
                    NotifyOfPropertyChange("CustomCount");
                }

            }
        }

        public bool HasItems
        {
            get { return hasItems; }
            // Only CustomCount changes this flag.
            private set
            {
                if (hasItems != value)
                {
                    hasItems = value;
                    NotifyOfPropertyChange("HasItems");
                }
            }
        }

        public bool? IsUsed
        {
            get
            {
                return isUsed;
            }
            set
            {
                if (isUsed != value)
                {
                    isUsed = value;
                    NotifyOfPropertyChange("IsUsed");
                }
            }
        }
    }
}
