/*
 * Defines the first group, at position 10, of the "Adjustments" ribbon tab. It is a sealed view
 * model exported as a RibbonGroupViewModel and declared as a Caliburn.Micro handler of
 * ModelChangedEventArgs. Its constructor keeps the injected event aggregator. Its two capability
 * properties report true whatever is assigned to them.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Adjustment.Operations;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Utility;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity.Events;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Settings;
using NLog;
using System.ComponentModel.Composition;
using System.Windows;

namespace Alrinor.Sprout.Windows.Adjustment.RibbonTab
{
    /// <summary>
    /// The TabName string matches the Name attribute on RibbonTabAdjustmentsViewModel.
    /// GroupPosition 10 is lower than the 20 and 30 given to the reports and settings groups of the
    /// same tab.
    /// </summary>
    [RibbonGroupPosition(GroupPosition = 10, TabName = "Adjustments")]
    [SproutExport(typeof(RibbonGroupViewModel))]
    public sealed class RibbonTabAdjustmentsGroupAdjustmentViewModel : RibbonGroupViewModel, IHandle<ModelChangedEventArgs>
    {
        private readonly PersistenceSettingMediator<AdjustmentSettings> settingMediator;
        private readonly IEventAggregator eventAggregator;
        private bool canClearNetworkResult;
        private bool canStoreNetworkResult;
        private AdjustmentResult currentAdjustmentResult;
        private DimensionKind currentDimensionKind;

        /// <summary>
        /// MEF selects this constructor and passes in the event aggregator when it composes the
        /// export.
        /// </summary>
        [ImportingConstructor]
        public RibbonTabAdjustmentsGroupAdjustmentViewModel(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
        }

        /// <summary>
        /// The getter returns the constant true rather than the canClearNetworkResult field, and
        /// the private setter discards its value, so an assignment never changes what a binding
        /// reads; CanStoreNetworkResult below behaves the same way.
        /// </summary>
        public bool CanClearNetworkResult
        {
            get { return true; }
            private set { }
        }
        public bool CanStoreNetworkResult
        {
            get { return true; }
            private set { }
        }
        public string CurrentDescription { get; }
        public DimensionKind CurrentDimensionKind { get; private set; }
        public string CurrentDimensionKindLargeImage { get; }
        public string CurrentDimensionKindSmallImage { get; }
        public string CurrentTitle { get; }

        public void ComputeNetwork(string parameter)
        {
        }

        /// <summary>
        /// Implemented explicitly, so this handler can be reached only through an
        /// IHandle&lt;ModelChangedEventArgs&gt; reference, not as a public method of the class.
        /// </summary>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
        }

        private void OnProjectSelectionChanged(object o, SelectionChangedEventArgs v)
        {
        }

        private void OnSettingsRefreshed(object o, SettingsRefreshedEventArgs<AdjustmentSettings> args)
        {
        }


    }
}
