namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{														
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Dynamic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Workspace.Project;
    using Properties;
  
    internal sealed partial class CreateTechnicalPointViewModel : CreateObjectViewModel, IHandle<ModelChangedEventArgs>
    {
        public double SecondValueStandardDeviation
        {
            get
            {
                // The first and second displayed values swap with CoordinateOrder: in YX order the
                // second value is X, otherwise it is Y. NaN is returned when no position or
                // quality exists, so the field shows as empty.
                return (this.CoordinateOrder == CoordinateOrder.YX
                    ? this.SelectedExtendedPosition?.Quality?.StandardDeviationYLocalGridPosition
                    : this.SelectedExtendedPosition?.Quality?.StandardDeviationXLocalGridPosition) ?? double.NaN;
            }
            set
            {
                if (this.SelectedExtendedPosition?.Quality != null)
                {
                    // Mirrors the getter: the second value writes to X unless the order is YX, so
                    // reading and writing always hit the same component.
                    if (this.CoordinateOrder != CoordinateOrder.YX)
                    {
                        this.SelectedExtendedPosition.Quality.StandardDeviationXLocalGridPosition = value;
                    }
                    else
                    {
                        this.SelectedExtendedPosition.Quality.StandardDeviationYLocalGridPosition = value;
                    }

                    // The quality object is changed in place, so bindings on
                    // SelectedExtendedCoordinateQuality are told to re-read it.
                    this.NotifyOfPropertyChange(() => this.SelectedExtendedCoordinateQuality);
                }
            }
        }
  
        public ExtendedQuality SelectedExtendedCoordinateQuality
        {
            get
            {
                var selectedExtendedPosition = this.SelectedExtendedPosition;

                return selectedExtendedPosition?.Quality;
            }
        }
  
        public ExtendedPosition SelectedExtendedPosition
        {
            get
            {
                var tp = this.SelectedExtendedTechnicalPoint;
#if OTHER_DOMAIN_VERSION
                return tp?.GetExtendedPosition();
#else
                return default;
#endif
            }
        }

        public ExtendedTechnicalPoint SelectedExtendedTechnicalPoint
        {
            get
            {
                var model = this.SelectedTechnicalPointViewModel;
                // A new extended wrapper is built from the query cache on every get, so callers
                // that need one consistent instance should keep the result.
                return model?.CreateExtended<ExtendedTechnicalPoint>(this.DocumentContext.Perspective);
            }
        }

        public TechnicalPointViewModel SelectedTechnicalPointViewModel
        {
            get
            {
                return this.selectedTechnicalPointViewModel;
            }
            set
            {
                if (this.selectedTechnicalPointViewModel != value)
                {
                    // The old view model is uninitialized before the field changes and the new one
                    // is initialized after, so handlers never stay attached to both.
                    this.UnInitializeTechnicalPointViewModel(this.selectedTechnicalPointViewModel);

                    this.selectedTechnicalPointViewModel = value;

                    this.InitializeTechnicalPointViewModel(this.selectedTechnicalPointViewModel);

                    // Refresh raises change notifications for every property, since all the
                    // Selected* properties derive from this one.
                    this.Refresh();
                }
            }
        }

        public BindableCollection<TechnicalPointViewModel> TechnicalPointViewModels
        {
            get { return this.technicalPointViewModels; }
        }
  
        public override void Cancel()
        {
            base.Cancel();
            this.UnInitialize();
        }
  
        public override bool CanPickItem(IIntersectionResult item)
        {
            // Scan points and image tile points can always be picked. Any other hit needs a first
            // snap intersection whose point is an IPoint2.
#if OTHER_DOMAIN_VERSION
            return item is IScanPointIntersectionResult || item is IImageTilePointIntersectionResult
                   || item?.SnapIntersections.FirstOrDefault()?.Point is IPoint2;
#else
                   return default;
#endif
        }

        public override void Create()
        {
            base.Create();

            // Stops when the base Create left validation errors; nothing is committed and no
            // operation is recorded.
            if (this.HasErrors)
            {
                return;
            }

            var technicalPointsOperationList = new List<Operation>();

            try
            {
                foreach (var technicalPointViewModel in this.TechnicalPointViewModels)
                {
                    // is done first because Abstract point has more attributes, so that EntityViewModel system can find proper viewmodel for the technical point
                    this.CommitAbstractPoint(technicalPointViewModel);

                    this.CommitCoordinateQuality(technicalPointViewModel);

                    // Points that fail validation are skipped without being added, but their
                    // abstract point and quality were already committed above.
                    if (this.ValidateTechnicalPoint(technicalPointViewModel))
                    {
                        this.CommitAnnotations(technicalPointViewModel);

#if OTHER_DOMAIN_VERSION
                        technicalPointsOperationList.Add(Operation.Factory.Add(technicalPointViewModel.Model));
#endif
                    }
                }
            }
            finally
            {
                // The finally block always runs Do, even when committing a point throws or every
                // point fails validation, so a partial list still becomes one undoable step. An
                // empty list is handed to NewSingleOrCompositeOperation as is.
#if OTHER_DOMAIN_VERSION
                this.DocumentContext.OperationHistory.Do(Operation.Factory.NewSingleOrCompositeOperation(technicalPointsOperationList), this.OnOperationExecuted, OperationNotificationOptions.NotifyCurrentOperationChanged | OperationNotificationOptions.IncludeModelChanges);
#endif
                // UnInitialize runs after the operation is queued and before a fresh point is
                // created, so the old view model is detached before the new one is initialized.
                this.UnInitialize();
#if OTHER_DOMAIN_VERSION
                this.CreateAndSelectTechnicalPoint(new TechnicalPoint()); // create new emtpy one
#endif
#if OTHER_DOMAIN_VERSION
                this.IsSoftwareKeyboardVisible = this.SelectedTechnicalPointViewModel?.IsAutomaticallyStaked ?? false;
#endif
            }
        }

        public override void Initialize(object o)
        {
#if OTHER_DOMAIN_VERSION
            this.projectPerspective = this.DocumentContext.BoxingContext as ProjectPerspective;
#endif
            if (this.projectPerspective != null)
            {
                this.layerFactory = this.projectPerspective.LayerFactory;
                this.layerProvider = this.projectPerspective.LayerProvider;
            }

            // Existing library ids are collected up front, with null and empty ids dropped, and
            // used when making new point ids.
            this.existingPointNames = new HashSet<string>(this.DocumentContext.QueryCache
                                                                                .LibraryTechnicalPoints
                                                                                .Select(tp => tp.Id)
                                                                                .WhereNot(string.IsNullOrEmpty));

            this.looseCodes.Clear();
            this.TechnicalPointViewModels.Clear();

            this.CoordinateDisplayManager = new CoordinateDisplayManager();

            this.InitializeCoordinateDisplayManager(this.DocumentContext?.CoordinateSystemSettings?.Current);

            this.InitializeCoordinateOrder(this.DocumentContext?.CoordinateSystemSettings?.Current);

            // Sets AddTechPoint as the active mode only when no handler for it is registered yet.
#if OTHER_DOMAIN_VERSION
            if (!ProjectGraphicalViewModeManager.Instance.Handlers.ContainsKey(GraphicalViewMode.AddTechPoint))
            {
                ProjectGraphicalViewModeManager.Instance.ActiveMode = GraphicalViewMode.AddTechPoint;
            }
#endif
            ProjectGraphicalViewModeManager.Instance.OnViewModeChanged += this.OnViewModeChanged;
#if OTHER_DOMAIN_VERSION
            ManagerLocator.ShapeManager.ClearVirtualOverlayShapes();
#endif

	        var technicalPoint = o as TechnicalPoint;

            if (technicalPoint != null)
            {
                this.CreateAndSelectTechnicalPoint(technicalPoint);
            }
            else
            {
                // With no TechnicalPoint passed in, the new point starts with NaN coordinates,
                // meaning no position has been picked or typed.
                this.CreateAndSelectTechnicalPoint(new Point3(double.NaN, double.NaN, double.NaN), this.defaultCoordinateReferenceSystem, this.CreateNewPointId(Resources.CreatePoint_NewPointOne), this.defaultPointRole);
            }
        }

	    public void OpenEditCodeAttributesFlyout()
	    {
            this.IsEditCodeAttributesFlyoutOpen = ActivateFlyout(this.EditCodeAttributesFlyoutViewModel);
	    }

	    public void OpenEditPointAnnotationsFlyout()
	    {
            this.IsEditPointAnnotationsFlyoutOpen = ActivateFlyout(this.EditPointAnnotationsFlyoutViewModel);
        }
    }
}
