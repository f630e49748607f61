/*
 * Code-behind for the ribbon control that lists scan groups and offers ways to add one. It
 * subscribes to the event aggregator when constructed. It rebuilds a map from each ScanGroup in
 * the current model to its name on load, on unload, on model change and on model clearing. On the
 * first Loaded event it fills the add button's drop-down with a manual entry plus each resolved
 * scan group type that has an add command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Interactivity.Events;
using Alrinor.Sprout.Model;
using Telerik.Windows.Controls;
using Alrinor.Sprout.Dom.Windows.PropertyViews;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Interaction;
using Alrinor.Sprout.Pcl.Scanning.Ribbon;

namespace Alrinor.Sprout.Windows.Pcl.RibbonTab
{
    public partial class RibbonTabScanningGroupScanGroupsView : UserControl, IHandle<ModelChangedEventArgs>, 
                                                                                 IHandle<ModelClearingEventArgs>
    {
        private readonly DelegateCommand addScanGroupCommand;
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Null until a current model exists; after that it stays non-null and is cleared whenever
        /// no model is present.
        /// </summary>
        private Dictionary<IDomainObjectReference, string> scanGroups;

        /// <summary>
        /// Guards the one-time filling of the drop-down, since Loaded can fire again each time the
        /// control is re-added to the visual tree.
        /// </summary>
        private bool initialized;

        public RibbonTabScanningGroupScanGroupsView()
        {
            InitializeComponent();
            addScanGroupCommand = new DelegateCommand(l => true, addScanGroup);
            eventAggregator = Locator.Current.Resolve(typeof(IEventAggregator)) as IEventAggregator;
            eventAggregator.Subscribe(this);
            Loaded += (s, e) =>
            {
                UpdateCurrentScanGroup();
                if (initialized == false)
                {
                    initialized = true;
                    foreach (var item in GetMenuItems())
                    {
                        // Skips a scan group type whose concrete type is already in the drop-down,
                        // so each type appears only once.
                        var existingItem = addScanButton.Items.OfType<IScanGroupType>().FirstOrDefault(a => item.GetType().Equals(a.GetType()));
                        if (existingItem == null)
                        {
                            addScanButton.Items.Add(item);
                        }
                    }
                }
            };
            Unloaded += (s,e) => UpdateCurrentScanGroup();
        }

        private static void addScanGroup(object obj)
        {
               
        }

        #region IHandle<ModelChangedEventArgs> Members

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs moduleChangedEventArgs)
        {
            UpdateCurrentScanGroup();
        }

        #endregion

        #region IHandle<ModelClearingEventArgs> Members

        void IHandle<ModelClearingEventArgs>.Handle(ModelClearingEventArgs moduleClearingEventArgs)
        {
            UpdateCurrentScanGroup();
        }

        #endregion

        private void UpdateCurrentScanGroup()
        {
            var currentModel = ModelController.CurrentModel;
            // Example: with no model and no map, nothing happens; with a model holding two
            // ScanGroup items, the map ends with two entries keyed by those objects.
            if (scanGroups == null && currentModel != null)
            {
                scanGroups = new Dictionary<IDomainObjectReference, string>();
            }

            if (scanGroups != null)
            {
                scanGroups.Clear();
            }
            if (currentModel != null)
            {
                var groups = currentModel.Items.OfType<ScanGroup>().ToList();

                // Replaces the map instead of filling the cleared one; ToDictionary throws if the
                // same key appears twice.
                scanGroups = groups.ToDictionary(g => (IDomainObjectReference)g, g => g.Name.ToString());
            }
        }

        /// <summary>
        /// Returns the entries offered by the add button: the manual scan group entry and every
        /// registered scan group type that provides an add command.
        /// </summary>
        private IEnumerable<object> GetMenuItems()
        {
            yield return new  DelegateMenuItem("Manual Scan Group", addScanGroupCommand,
                                       () => UpdateCurrentScanGroup());
            // Resolved lazily from the current model controller's container, while the Loaded loop
            // enumerates this sequence.
            foreach (var scanGroupType in ModelController.Current.Controller.Resolve<IEnumerable<IScanGroupType>>())
            {
                if(scanGroupType.AddScanGroupCommand != null)
                    yield return scanGroupType;
            }
        }
    }
}
