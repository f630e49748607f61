/*
 * Offers a fixed set of percentages for reducing scans and passes the chosen one to reduce
 * operations on a single scan or a scan group. The selection starts at the first listed value, 90.
 * The base is given no validation context, and the selection setter raises no change notification.
 * A nested type pairs a title with an integer value and cannot be changed after construction.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Operations.Pcl;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Scanning.ReduceScans.ViewModels
{
    public class MethodByPercentageViewModel : MethodBaseViewModel
    {
        #region Member Variables

        /// <summary>
        /// Static, so every instance shares the same list; its order decides the default picked in
        /// the constructor.
        /// </summary>
        private static IReadOnlyCollection<int> supportedPercentageValues = new List<int>() { 90, 75, 50, 25, 10 };

        private int _selectedValue;

        #endregion // Member Variables

        #region Properties

        public IReadOnlyCollection<int> AvailableValues => supportedPercentageValues;

        public int SelectedValue
        {
            get => this._selectedValue;
            // Stores the value only, with no property-change notification, unlike the distance
            // view model.
            set
            {
                this._selectedValue = value;
            }
        }

        #endregion // Properties

        #region Construction and Destruction

        public MethodByPercentageViewModel(IDocumentContextManager documentContextManager)
        : base(documentContextManager, null)
        {
            // First() on the list gives 90, the default selection.
            this.SelectedValue = this.AvailableValues.First();
        }

        #endregion // Construction and Destruction

        #region Overrides

        /// <summary>
        /// The int percentage and false select different operation constructors from the distance
        /// variant's pair of floats.
        /// </summary>
        protected override ReduceScanGroupOperation CreateReduceScanGroupOperation(Dom.Scanning.IScanGroup scanGroup) => new ReduceScanGroupOperation(scanGroup, this.SelectedValue, false);

        protected override ReduceScanOperation CreateReduceScanOperation(Dom.Features.IScan scan) => new ReduceScanOperation(scan, this.SelectedValue, false);

        #endregion // Overrides

        #region Nested Types

        /// <summary>
        /// Holds a display title with its integer value; both are set once in the constructor and
        /// exposed read-only.
        /// </summary>
        public class PercentageValue
        {
            #region Member Variables

            private readonly string _title;
            private readonly int _value;

            #endregion // Member Variables

            #region Construction and Destruction

            public PercentageValue(string title, int value)
            {
                this._title = title;
                this._value = value;
            }

            #endregion // Construction and Destruction

            #region Properties

            public string Title => this._title;
            public int Value => this._value;

            #endregion // Properties
        }

        #endregion // Nested Types
    }
}
