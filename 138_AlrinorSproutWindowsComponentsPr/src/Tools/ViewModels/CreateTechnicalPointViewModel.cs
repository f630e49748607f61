using System.Collections.Generic;
using System.Windows.Input;

using Caliburn.Micro;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Workspace;
using Telerik.Windows;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    /// <inheritdoc />
    internal sealed partial class CreateTechnicalPointViewModel : CreateObjectViewModel, IHandle<ModelChangedEventArgs>
    {
        #region Fields

        private readonly IDictionary<TechnicalPointViewModel, IDictionary<string, object>> looseCodes;

        private bool canOpenEditCodeAttributesFlyout;
        private bool canOpenEditPointAnnotationsFlyout;
        private bool canShowBlock;
        private Cursor cursor;
        private CodeInfoViewModel defaultCodeInfoViewModel;
        private CodeInstanceViewModel defaultCodeInstanceViewModel;
        private ICoordinateReferenceSystem defaultCoordinateReferenceSystem;
        private ILayer defaultLayer;
        private string defaultPointId;
        private PointRole defaultPointRole;
        /// <summary>
        /// Names already used in the project, so that a new point's name can be checked against
        /// them.
        /// </summary>
        private HashSet<string> existingPointNames;
        private bool isEditCodeAttributesFlyoutOpen;
        private bool isEditPointAnnotationsFlyoutOpen;
        private ILayerFactory layerFactory;
        private LayerProvider layerProvider;
        private ProjectPerspective projectPerspective;
        private TechnicalPointViewModel selectedTechnicalPointViewModel;

        /// <summary>
        /// The commands are created once in the constructor and never replaced, so the view can
        /// bind to them a single time.
        /// </summary>
        private readonly DelegateCommand acceptEditCodeAttributesFlyoutCommand;
        private readonly DelegateCommand acceptEditPointAnnotationsFlyoutCommand;
        private readonly DelegateCommand cancelEditCodeAttributesFlyoutCommand;
        private readonly DelegateCommand cancelEditPointAnnotationsFlyoutCommand;
        private EditCodeAttributesFlyoutViewModel editCodeAttributesFlyoutViewModel;
        private EditPointAnnotationsFlyoutViewModel editPointAnnotationsFlyoutViewModel;
        private bool hasErrors;
        private readonly DelegateCommand removeCommand;
        private readonly BindableCollection<TechnicalPointViewModel> technicalPointViewModels;

        #endregion Fields

        #region Constructors and Destructors

        internal CreateTechnicalPointViewModel(CreateObjectConductorViewModel conductor, string commandKey)
            : base(conductor, commandKey)
        {
            // Holds code values per point that are kept apart from the point itself, keyed by the
            // point's view model. A removed point's entry is not cleared by anything in this part
            // of the class.
            this.looseCodes = new Dictionary<TechnicalPointViewModel, IDictionary<string, object>>();

            // Defaults for new points: no code, the local grid, an empty preferred point ID and no
            // role.
            this.defaultCodeInfoViewModel = CodeInfoViewModel.NoCode;
            this.defaultCoordinateReferenceSystem = CoordinateReferenceSystem.LocalGrid;
#if OTHER_DOMAIN_VERSION
            this.defaultPointId = PointId.EmptyPreferment.ToString();
#endif
            this.defaultPointRole = PointRole.None;

            this.technicalPointViewModels = new BindableCollection<TechnicalPointViewModel>();

            this.DisplayImageKey = Constants.TechnicalPointCreateNewNew;

            this.acceptEditCodeAttributesFlyoutCommand = new DelegateCommand(this.OnAcceptEditCodeAttributesFlyout);
            this.acceptEditPointAnnotationsFlyoutCommand = new DelegateCommand(this.OnAcceptEditPointAnnotationsFlyout);

            this.cancelEditCodeAttributesFlyoutCommand = new DelegateCommand(this.OnCancelEditCodeAttributesFlyout);
            this.cancelEditPointAnnotationsFlyoutCommand = new DelegateCommand(this.OnCancelEditPointAnnotationsFlyout);

            // Remove is enabled only while CanRemoveSelectedTechnicalPoint allows it, so the view
            // greys the command out instead of calling it without a valid selection.
            this.removeCommand = new DelegateCommand(this.RemoveSelectedTechnicalPoint, this.CanRemoveSelectedTechnicalPoint);

            // Null here makes the Cursor property use the base cursor until loading finishes.
            this.cursor = null;

            // The cursor is loaded through ThreadSafeAction because a Cursor object belongs to the
            // UI thread, and this constructor may run elsewhere.
#if OTHER_DOMAIN_VERSION
            this.ThreadSafeAction(this.LoadCursor);
#endif
        }

        #endregion Constructors and Destructors

        #region Public Properties

        public DelegateCommand AcceptEditCodeAttributesFlyoutCommand
        {
            get
            {
                return this.acceptEditCodeAttributesFlyoutCommand;
            }
        }

        public DelegateCommand AcceptEditPointAnnotationsFlyoutCommand
        {
            get
            {
                return this.acceptEditPointAnnotationsFlyoutCommand;
            }
        }

        public DelegateCommand CancelEditCodeAttributesFlyoutCommand
        {
            get
            {
                return this.cancelEditCodeAttributesFlyoutCommand;
            }
        }

        public DelegateCommand CancelEditPointAnnotationsFlyoutCommand
        {
            get
            {
                return this.cancelEditPointAnnotationsFlyoutCommand;
            }
        }

        /// <summary>
        /// The setters below notify only on a real change, which keeps bound flyout buttons and
        /// panels from refreshing for nothing.
        /// </summary>
        public bool CanOpenEditCodeAttributesFlyout
        {
            get
            {
                return this.canOpenEditCodeAttributesFlyout;
            }

            set
            {
                if (this.canOpenEditCodeAttributesFlyout == value)
                {
                    return;
                }

                this.canOpenEditCodeAttributesFlyout = value;

                this.NotifyOfPropertyChange("CanOpenEditCodeAttributesFlyout");
            }
        }

        public bool CanOpenEditPointAnnotationsFlyout
        {
            get
            {
                return this.canOpenEditPointAnnotationsFlyout;
            }

            set
            {
                if (this.canOpenEditPointAnnotationsFlyout == value)
                {
                    return;
                }

                this.canOpenEditPointAnnotationsFlyout = value;

                this.NotifyOfPropertyChange("CanOpenEditPointAnnotationsFlyout");
            }
        }

        /// <summary>
        /// Gets or sets CanShowBlock.
        /// </summary>
        public bool CanShowBlock
        {
            get
            {
                return this.canShowBlock;
            }

            set
            {
                if (this.canShowBlock == value)
                {
                    return;
                }

                this.canShowBlock = value;

                this.NotifyOfPropertyChange("CanShowBlock");
            }
        }

        /// <summary>
        /// Falls back to the base cursor until LoadCursor has set a custom one, and also if none is
        /// loaded.
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                return this.cursor ?? base.Cursor;
            }
        }

        public EditCodeAttributesFlyoutViewModel EditCodeAttributesFlyoutViewModel
        {
            get
            {
                return this.editCodeAttributesFlyoutViewModel;
            }

            // Private so that only this class replaces the flyout model, and no change is raised
            // here, so the flyout model must be set before its view binds to it.
            private set
            {
                this.editCodeAttributesFlyoutViewModel = value;
            }
        }

        public EditPointAnnotationsFlyoutViewModel EditPointAnnotationsFlyoutViewModel
        {
            get
            {
                return this.editPointAnnotationsFlyoutViewModel;
            }

            private set
            {
                this.editPointAnnotationsFlyoutViewModel = value;
            }
        }

        /// <summary>
        /// In XY order the first value is X and the second is Y; in any other order the two swap.
        /// For example, with order XY and a position at X 100, Y 200, this returns 100, and it
        /// returns 200 otherwise. Returns NaN while no point is selected, so a bound field shows no
        /// number rather than zero.
        /// </summary>
        public double FirstValue
        {
            get
            {
                if (this.SelectedExtendedPosition == null)
                {
                    return double.NaN;
                }

                if (this.CoordinateOrder == CoordinateOrder.XY)
                {
#if OTHER_DOMAIN_VERSION
                    return this.SelectedExtendedPosition.XLocalGridPosition;
#endif
                }

#if OTHER_DOMAIN_VERSION
                return this.SelectedExtendedPosition.YLocalGridPosition;
#else
                return default;
#endif
            }

            // Ignored while no point is selected, so a value typed with an empty selection is
            // dropped rather than stored.
            set
            {
                if (this.SelectedExtendedPosition == null)
                {
                    return;
                }

                if (this.CoordinateOrder == CoordinateOrder.XY)
                {
                    this.SelectedExtendedPosition.Easting = value;
                }
                else
                {
                    this.SelectedExtendedPosition.Northing = value;
                }

                this.NotifyOfPropertyChange("FirstValue");
            }
        }

        /// <summary>
        /// Follows the same axis choice as FirstValue, so an accuracy always sits next to the
        /// coordinate it belongs to. Returns NaN when there is no selection or the position carries
        /// no quality.
        /// </summary>
        public double FirstValueStandardDeviation
        {
            get
            {
                if (this.SelectedExtendedPosition?.Quality == null)
                {
                    return double.NaN;
                }

                if (this.CoordinateOrder == CoordinateOrder.XY)
                {
                    return this.SelectedExtendedPosition.Quality.StandardDeviationXLocalGridPosition;
                }

                return this.SelectedExtendedPosition.Quality.StandardDeviationYLocalGridPosition;
            }

            // Does nothing when the position has no quality, so an accuracy cannot be entered
            // before one exists.
            set
            {
                if (this.SelectedExtendedPosition?.Quality == null)
                {
                    return;
                }

                if (this.CoordinateOrder == CoordinateOrder.XY)
                {
                    this.SelectedExtendedPosition.Quality.StandardDeviationXLocalGridPosition = value;
                }
                else
                {
                    this.SelectedExtendedPosition.Quality.StandardDeviationYLocalGridPosition = value;
                }

                this.NotifyOfPropertyChange(() => this.FirstValue);
            }
        }

        /// <summary>
        /// The setter is protected and raises no change notice by itself, so whoever sets it must
        /// refresh any bindings that depend on it.
        /// </summary>
        public override bool HasErrors
        {
            get
            {
                return this.hasErrors;
            }

            protected set
            {
                this.hasErrors = value;
            }
        }

        public bool IsEditCodeAttributesFlyoutOpen
        {
            get
            {
                return this.isEditCodeAttributesFlyoutOpen;
            }

            set
            {
                if (this.isEditCodeAttributesFlyoutOpen == value)
                {
                    return;
                }

                this.isEditCodeAttributesFlyoutOpen = value;

                this.NotifyOfPropertyChange("IsEditCodeAttributesFlyoutOpen");
            }
        }

        public bool IsEditPointAnnotationsFlyoutOpen
        {
            get
            {
                return this.isEditPointAnnotationsFlyoutOpen;
            }

            set
            {
                if (this.isEditPointAnnotationsFlyoutOpen == value)
                {
                    return;
                }

                this.isEditPointAnnotationsFlyoutOpen = value;

                this.NotifyOfPropertyChange("IsEditPointAnnotationsFlyoutOpen");
            }
        }

        public bool IsLocalCartesian
        {
            get
            {
                // Compares with true so that a missing selection or position gives false rather
                // than null.
                return this.SelectedTechnicalPointViewModel?.Position?.IsLocalCartesian() == true;
            }
        }

        public bool IsLocalEllipsoidal
        {
            get
            {
                return this.SelectedTechnicalPointViewModel?.Position?.IsLocalEllipsoidal() == true;
            }
        }

        /// <summary>
        /// These three checks read the stochastic model of the selected point, not its position as
        /// the two above do. Each gives false when nothing is selected or no model is found.
        /// </summary>
        public bool IsLocalGrid
        {
            get
            {
#if OTHER_DOMAIN_VERSION
                return this.SelectedTechnicalPointViewModel?.GetStochasticModel()?.IsLocalGrid() == true;
#else
                return default;
#endif
            }
        }

        public bool IsWGS84Cartesian
        {
            get
            {
#if OTHER_DOMAIN_VERSION
                return this.SelectedTechnicalPointViewModel?.GetStochasticModel()?.IsWGS84Cartesian() == true;
#else
                return default;
#endif
            }
        }

        public bool IsWGS84Ellipsoidal
        {
            get
            {
#if OTHER_DOMAIN_VERSION
                return this.SelectedTechnicalPointViewModel?.GetStochasticModel()?.IsWGS84Ellipsoidal() == true;
#else
                return default;
#endif
            }
        }

        public DelegateCommand RemoveCommand
        {
            get
            {
                return this.removeCommand;
            }
        }

        /// <summary>
        /// Always the axis that FirstValue does not show, so the two fields together cover both
        /// plane coordinates in the user's order.
        /// </summary>
        public double SecondValue
        {
            get
            {
                if (this.SelectedExtendedPosition == null)
                {
                    return double.NaN;
                }

                if (this.CoordinateOrder == CoordinateOrder.XY)
                {
#if OTHER_DOMAIN_VERSION
                    return this.SelectedExtendedPosition.YLocalGridPosition;
#endif
                }

#if OTHER_DOMAIN_VERSION
                return this.SelectedExtendedPosition.XLocalGridPosition; 
#else
                return default;
#endif
            }

            set
            {
                if (this.SelectedExtendedPosition == null)
                {
                    return;
                }

                if (this.CoordinateOrder == CoordinateOrder.XY)
                {
                    this.SelectedExtendedPosition.Northing = value;
                }
                else
                {
                    this.SelectedExtendedPosition.Easting = value;
                }

                this.NotifyOfPropertyChange("SecondValue");
            }
        }

        #endregion Public Properties
    }
}
