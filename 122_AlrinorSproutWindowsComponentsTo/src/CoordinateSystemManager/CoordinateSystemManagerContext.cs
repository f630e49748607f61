using System;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager
{
    using Alrinor.Sprout.Dom.Persistence.Settings;

    using CoordinateOrder = Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder;
    using IDockPaneManager = Alrinor.Sprout.ComponentModel.Contracts.IDockPaneManager;

    /// <summary>
    /// A context for parent view model.
    /// </summary>
    internal sealed class CoordinateSystemManagerContext
    {
        /// <summary>
        /// The selection changed event.
        /// </summary>
        // ReSharper disable once EventNeverSubscribedTo.Global
        internal event EventHandler<EventArgs> SelectedCategoryChanged = delegate { };

        /// <summary>
        /// The navigation selection has been changed event.
        /// </summary>
        internal event EventHandler<EventArgs> SelectedNavigationItemChanged = delegate { };

        /// <summary>
        /// The selection manager.
        /// </summary>
        private readonly ISelectionManager selectionManger;

        /// <summary>
        /// Indicates if the current CRS is in project context
        /// </summary>
        private readonly bool isProjectContext;

        /// <summary>
        /// Dock pane manager
        /// </summary>
        private readonly IDockPaneManager dockPaneManager;

        /// <summary>
        /// Reference to the document context
        /// </summary>
        private readonly IDocumentContext documentContext;

        /// <summary>
        /// Reference to the event aggregator.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// Reference to the Units setting settingGovernor.
        /// </summary>
        private readonly ISettingGovernor<UnitSettings> settingGovernor;

        /// <summary>
        /// The selectedNavigationItem field.
        /// </summary>
        private NodeViewModel<IBaseViewModel> selectedNavigationItem;
        /// <summary>
        /// Index of the selected category tab; its setter raises SelectedCategoryChanged only when
        /// the value differs.
        /// </summary>
        private int selectedTabIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateSystemManagerContext"/> class.
        /// </summary>
        /// <param name="documentContext">
        /// The document context.
        /// </param>
        /// <param name="eventAggregator">
        /// The event aggregator.
        /// </param>
        /// <param name="dockPaneManager">
        /// The dock Pane Manager.
        /// </param>
        public CoordinateSystemManagerContext(IDocumentContext documentContext, IEventAggregator eventAggregator, IDockPaneManager dockPaneManager)
        {
            this.documentContext = documentContext;
            this.eventAggregator = eventAggregator;
            this.dockPaneManager = dockPaneManager;
            this.settingGovernor = documentContext.UnitSettings;
            this.selectionManger = documentContext.SelectionManager;

            // Only a ProjectPerspective counts as project context; every other perspective keeps
            // the stored coordinate order from being read and gives an empty unit converter group
            // id.
            this.isProjectContext = this.Perspective is ProjectPerspective;

            // Stays null unless project settings supply an order, so the fallback below decides
            // the headers.
            CoordinateOrder? coordinateOrder = null;

            if (this.IsProjectContext)
            {
                ISettingGovernor<CoordinateSystemSettings> settingGov = this.DocumentContext.CoordinateSystemSettings;
                if (settingGov != null)
                {
                    var storedSettings = settingGov.Current;
                    coordinateOrder = storedSettings?.CoordinateOrder;
                }
            }

            // Falls back to Normal outside project context, when the coordinate system settings
            // governor is null, when its current settings are null, or when no order is stored.
            var ordinateOrder = coordinateOrder ?? CoordinateOrder.Normal;

            // Reverse swaps the first and second grid headers, so Reverse gives (second, first,
            // third) and Normal gives (first, second, third); the third header never moves.
            var ordinateParameter = new OrdinateParameter
            {
                GroupId = this.UnitConverterParameterGroupId,
                FirstLocalGridHeader = ordinateOrder == CoordinateOrder.Reverse ? OrdinateProvider.DefaultSecondHeader : OrdinateProvider.DefaultFirstHeader,
                SecondLocalGridHeader = ordinateOrder == CoordinateOrder.Reverse ? OrdinateProvider.DefaultFirstHeader : OrdinateProvider.DefaultSecondHeader,
                ThirdLocalGridHeader = OrdinateProvider.DefaultThirdHeader
            };

            // The headers go out through the shared relay from the constructor, so each new
            // context pushes the order that applies at the moment it is built.
            OrdinateSettingsRelay.Instance.Update(ordinateParameter);
        }

        /// <summary>
        /// Gets the selection manager.
        /// </summary>
        public ISelectionManager SelectionManger => this.selectionManger;

        /// <summary>
        /// Indicates if the current CRS is in projectcontext
        /// </summary>
        internal bool IsProjectContext => this.isProjectContext;

        /// <summary>
        /// The current data template.
        /// </summary>
        internal string CurrentDataTemplate
        {
            get
            {
                // With nothing selected the template key is empty, so callers get no data template
                // rather than a null reference.
                if (selectedNavigationItem == null)
                {
                    return string.Empty;
                }

                return selectedNavigationItem.CurrentDataTemplate;
            }
        }

        /// <summary>
        /// The dock pane manager.
        /// </summary>
        internal IDockPaneManager DockPaneManager => this.dockPaneManager;

        /// <summary>
        /// The document context.
        /// </summary>
        internal IDocumentContext DocumentContext => this.documentContext;

        /// <summary>
        /// The event aggregator.
        /// </summary>
        internal IEventAggregator EventAggregator => this.eventAggregator;

        /// <summary>
        /// Gets the Perspective
        /// </summary>
        internal IPerspective Perspective => this.DocumentContext.Perspective;

        /// <summary>
        /// The selected navigation item.
        /// </summary>
        internal NodeViewModel<IBaseViewModel> SelectedNavigationItem
        {
            get
            {
                return this.selectedNavigationItem;
            }

            set
            {
                // Assigning the same instance again raises no event, which stops re-entrant
                // selection loops between the view and this context.
                if (this.selectedNavigationItem == value)
                {
                    return;
                }

                this.selectedNavigationItem = value;
                this.SelectedNavigationItemChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the Selected Tab Index.
        /// </summary>
        internal int SelectedTabIndex
        {
            get
            {
                return this.selectedTabIndex;
            }

            set
            {
                // Unchanged indexes are ignored, so SelectedCategoryChanged fires only on a real
                // tab switch.
                if (this.selectedTabIndex == value)
                {
                    return;
                }

                this.selectedTabIndex = value;
                this.SelectedCategoryChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the unit converter parameter group id.
        /// </summary>
        internal string UnitConverterParameterGroupId
        {
            get
            {
                // The group id must match the one passed to the ordinate relay in the constructor,
                // since both read this property.
                if (this.IsProjectContext)
                {
#if OTHER_DOMAIN_VERSION
                    return LocalizableCoordinateSystemManagerTool.BaseUnitConverterParameterGroupId;
#endif
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the current settings in the settingGovernor.
        /// </summary>
        internal UnitSettings UnitSettings
        {
            get
            {
                return this.settingGovernor.Current;
            }
        }

        /// <summary>
        /// Refresh Units in Workspace.
        /// </summary>
        /// <param name="unitConverterParameter">
        /// The changed unit converter parameter.
        /// </param>
        internal void RefreshUnits(UnitConverterParameter unitConverterParameter)
        {
            // A null parameter leaves the settings and the relay untouched.
            if (unitConverterParameter == null)
            {
                return;
            }

            // Changes go onto a writable copy and are committed by Update, so the stored settings
            // change only after all six values are set.
            var workSpaceSetting = this.settingGovernor.GetWritableSettings();

            workSpaceSetting.DistanceUnit = unitConverterParameter.LinearUnit;
            workSpaceSetting.DistanceUnitPrecision = unitConverterParameter.LinearUnitPrecision;
            workSpaceSetting.AngularUnit = unitConverterParameter.AngularUnit;
            workSpaceSetting.AngularUnitPrecision = unitConverterParameter.AngularUnitPrecision;
            workSpaceSetting.LatLongUnit = unitConverterParameter.LatitudeLongitudeUnit;
            workSpaceSetting.LatLongUnitPrecision = unitConverterParameter.LatitudeLongitudeUnitPrecision;
            // The settings are stored before the relay is told, so anything reacting to the
            // announcement reads the new units.
            this.settingGovernor.Update(workSpaceSetting);

            // Announces the same parameter that was just stored, so listeners receive exactly the
            // units and precisions that were saved.
            UnitSettingRelay.Instance.Update(unitConverterParameter);
        }
    }
}
