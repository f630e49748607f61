/*
 * Hosts three layer tabs (survey, thematic and reference) over one shared LayerManagerContext and
 * passes create, delete and details actions to whichever tab is active. The constructor needs an
 * active session and a project document context, then builds the shared context and its delete
 * command. OnActivate subscribes to the event aggregator once, clears pending model changes,
 * creates the tabs if Items is empty and hooks selection changes. OnDeactivate unhooks selection
 * changes and, only when closing, clears the search text and unsubscribes. Setting SelectedIndex
 * switches the active tab and raises change notices for every property that reads from the active
 * tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using Caliburn.Micro;

using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager.ViewModels
{
    internal sealed class LayerManagerViewModel: Conductor<LayerTabItemViewModel>.Collection.OneActive
    {
        Session activeSession;

        IEventAggregator eventAggregator;

        /// <summary>
        /// Guards the aggregator subscription so repeated activations subscribe only once, and so a
        /// close unsubscribes only if a subscription exists.
        /// </summary>
        bool eventAggregatorSubscribed;

        string searchText;

        /// <summary>
        /// Starts at 0, which the SelectedIndex switch maps to the survey tab through its default
        /// branch.
        /// </summary>
        int selectedIndex;

        LayerManagerContext layerManagerContext;

        LayerTabItemViewModel referenceLayerTabItemViewModel;

        LayerTabItemViewModel surveyLayerTabItemViewModel;

        LayerTabItemViewModel thematicLayerTabItemViewModel;

        public LayerManagerViewModel(Contracts.IDocumentContext documentContext)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException($"{nameof(documentContext)}");
            }

            // The session check runs before the context type check, so a missing session throws
            // even when the context type is also wrong.
            if (SessionManager.Instance.ActiveSession == null)
            {
                throw new ActiveSessionRequiredException();
            }

            activeSession = SessionManager.Instance.ActiveSession;

            // The as cast gives null for any other IDocumentContext type, and that case is
            // rejected just below.
            DocumentContext.ProjectDocumentContext projectDocumentContext = documentContext as DocumentContext.ProjectDocumentContext;

            if (projectDocumentContext == null)
            {
                throw new ArgumentException("A project document context is required.", nameof(documentContext));
            }

            DisplayName = Properties.Resources.LayerManagerViewModel_DisplayName_Layer_Manager;

            DisplayImageKey = "Layer.Manager.Light";

            LayerManagerContext context = new LayerManagerContext(projectDocumentContext);

            // The command runs Delete and enables itself through CanDelete; it lives on the shared
            // context and DeleteCommand hands it out.
            context.DeleteCommand = new DelegateCommand(obj => Delete(), obj => CanDelete);

            layerManagerContext = context;

            // Resolved here but not subscribed until OnActivate.
            eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
        }

        public bool CanCreateLayer
        {
            get
            {
                return this.ActiveItem is ThematicLayerTabItemViewModel;
            }
        }

        public bool CanDelete
        {
            get
            {
                // A null SelectedItems counts as nothing selected, so deletion needs the tab's own
                // permission plus at least one selected item.
                return this.ActiveItem != null && this.ActiveItem.CanDelete && this.ActiveItem.SelectedItems != null && this.ActiveItem.SelectedItems.Count > 0;
            }
        }

        public bool CanShowDetails
        {
            get
            {
                LayerTabItemViewModel activeItem = this.ActiveItem;

                if (activeItem != null)
                {
                    return activeItem.CanShowDetails;
                }

                return false;
            }
        }

        public ICommand DeleteCommand
        {
            get
            {
                return layerManagerContext.DeleteCommand;
            }
        }

        public LayerTabItemViewModel ReferenceLayerTabItemViewModel
        {
            get
            {
                return referenceLayerTabItemViewModel;
            }
            private set
            {
                referenceLayerTabItemViewModel = value;
            }
        }

        public string SearchText
        {
            get
            {
                return searchText;
            }
            set
            {
                if (!object.Equals(searchText, value))
                {
                    searchText = value;

                    NotifyOfPropertyChange(nameof(SearchText));
                }
            }
        }

        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                if (selectedIndex != value)
                {
                    selectedIndex = value;

                    // 1 picks the thematic tab, 2 the reference tab, and every other value goes to
                    // the survey tab; setting 5 activates the survey tab while selectedIndex keeps
                    // 5.
                    switch (selectedIndex)
                    {
                        case 1: this.ChangeActiveItem(ThematicLayerTabItemViewModel, true); break;

                        case 2: this.ChangeActiveItem(ReferenceLayerTabItemViewModel, true); break;

                        default: this.ChangeActiveItem(SurveyLayerTabItemViewModel, true); break;
                    }

                    // These notices are raised after the switch so that bindings read the state of
                    // the newly active tab.
                    NotifyOfPropertyChange(nameof(SelectedIndex));

                    NotifyOfPropertyChange(nameof(ShowDetails));

                    NotifyOfPropertyChange(nameof(ShowDetailsTooltip));

                    NotifyOfPropertyChange(nameof(CanShowDetails));

                    NotifyOfPropertyChange(nameof(CanCreateLayer));

                    NotifyOfPropertyChange(nameof(CanDelete));
                }
            }
        }

        public bool ShowDetails
        {
            get
            {
                return this.ActiveItem != null && this.ActiveItem.ShowDetails;
            }
            set
            {
                if (this.ActiveItem != null)
                {
                    this.ActiveItem.ShowDetails = value;
                }

                // Raised even with no active tab, so bindings read false for ShowDetails and null
                // for the tooltip again.
                NotifyOfPropertyChange(nameof(ShowDetails));

                NotifyOfPropertyChange(nameof(ShowDetailsTooltip));
            }
        }

        public string ShowDetailsTooltip
        {
            get
            {
                LayerTabItemViewModel activeItem = this.ActiveItem;

                if (activeItem != null)
                {
                    return activeItem.ShowDetailsTooltip;
                }

                return null;
            }
        }

        public LayerTabItemViewModel SurveyLayerTabItemViewModel
        {
            get
            {
                return surveyLayerTabItemViewModel;
            }
            private set
            {
                surveyLayerTabItemViewModel = value;
            }
        }

        public LayerTabItemViewModel ThematicLayerTabItemViewModel
        {
            get
            {
                return thematicLayerTabItemViewModel;
            }
            private set
            {
                thematicLayerTabItemViewModel = value;
            }
        }

        public void CreateLayer()
        {
            if (this.ActiveItem != null)
            {
                this.ActiveItem.CreateLayer();
            }
        }

        public void Delete()
        {
            if (this.ActiveItem != null)
            {
                this.ActiveItem.Delete();
            }
        }

        public void ToggleDetails()
        {
            if (this.ActiveItem != null)
            {
                this.ActiveItem.ToggleDetails();
            }

            // The active tab's details state may have changed, so the two wrapper properties that
            // read it are raised again.
            NotifyOfPropertyChange(nameof(ShowDetailsTooltip));

            NotifyOfPropertyChange(nameof(ShowDetails));
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            if (!eventAggregatorSubscribed)
            {
                eventAggregator.Subscribe(this);

                eventAggregatorSubscribed = true;
            }

            // Runs on every activation, not only the first, so pending model changes are cleared
            // each time the manager becomes active.
            layerManagerContext.ClearModelChanges();

            // With ?? the existing tab instances are reused if Items was emptied, so the tabs keep
            // their state across reactivations.
            if (this.Items.Count == 0)
            {
                SurveyLayerTabItemViewModel = SurveyLayerTabItemViewModel ?? new SurveyLayerTabItemViewModel(layerManagerContext);

                ThematicLayerTabItemViewModel = ThematicLayerTabItemViewModel ?? new ThematicLayerTabItemViewModel(layerManagerContext);

                ReferenceLayerTabItemViewModel = ReferenceLayerTabItemViewModel ?? new ReferenceLayerTabItemViewModel(layerManagerContext);

                // This order (survey, thematic, reference) matches the 0, 1 and 2 positions that
                // SelectedIndex maps to.
                this.Items.AddRange(new List<LayerTabItemViewModel>()
                {
                    SurveyLayerTabItemViewModel,
                    ThematicLayerTabItemViewModel,
                    ReferenceLayerTabItemViewModel
                });
            }

            // A reactivation keeps the previous active tab, and the first activation picks the
            // survey tab as the first item.
            ActiveItem = ActiveItem ?? Items.FirstOrDefault();

            // Added on each activation and removed in OnDeactivate, so at most one handler is
            // attached while the manager is active.
            layerManagerContext.SelectedItemsChanged += OnLayerManagerContextSelectedItemsChanged;
        }

        protected override void OnDeactivate(Boolean close)
        {
            layerManagerContext.SelectedItemsChanged -= OnLayerManagerContextSelectedItemsChanged;

            if (close)
            {
                if (eventAggregatorSubscribed)
                {
                    // Cleared only on a real close; a plain deactivation keeps the search text.
                    SearchText = string.Empty;

                    eventAggregator.Unsubscribe(this);

                    eventAggregatorSubscribed = false;
                }
            }

            // The base call comes last, so the selection handler is already detached when the base
            // deactivation runs.
            base.OnDeactivate(close);
        }

        void OnLayerManagerContextSelectedItemsChanged(Object sender, EventArgs e)
        {
            // A selection change in the shared context can change whether anything is selected, so
            // Delete's enabled state is evaluated again.
            NotifyOfPropertyChange(nameof(CanDelete));
        }
    }
}
