/*
 * Shows one point's measured readings in a flyout, works out their averaged position, and on OK
 * stores that averaged point and any changed readings. OnActivate runs Initialize. Initialize
 * reads the readings and any existing averaged point from the document's query cache, builds the
 * usage context menu, and runs the first calculation. Each later change to a reading's calculation
 * or ordinate usage, whether from the menu through ChangeUsage or from the reading's own
 * PropertyChanged through OnChange, runs CalculateAveragePosition again. That method calls
 * TryCalculateAveragePosition, UpdateAverage and UpdateTolerances in that order. The
 * ignoreNotifiedChanges flag holds back recalculation while a batch of changes is applied, and
 * isValid, set by each calculation, decides whether OnOk sends anything to the history.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    /// <summary>
    /// Screen from Caliburn.Micro supplies the activation lifecycle used by OnActivate and
    /// OnDeactivate, and it supplies the NotifyOfPropertyChange and Refresh calls that keep bound
    /// views current.
    /// </summary>
    public sealed class ComputeAveragePointFlyoutViewModel : Screen, IFlyoutViewModel
    {
        #region Fields

        /// <summary>
        /// Only the two-argument constructor sets this. Initialize uses it as the key into the
        /// query cache's point dictionaries, and it becomes the AbstractPoint of a newly created
        /// averaged point.
        /// </summary>
        private readonly IAbstractPoint abstractPoint;
        /// <summary>
        /// One command instance is shared by every usage and source menu entry. Each entry passes
        /// its enum value as the command parameter, and CanChangeUsage and ChangeUsage branch on
        /// that value's type.
        /// </summary>
        private readonly DelegateCommand changeUsageCommand;
        /// <summary>
        /// Read once in the constructor. It keeps the enum's default value when the perspective has
        /// no ordinate provider, and the StandardDeviationX and StandardDeviationY getters use it
        /// to decide whether to swap the two values.
        /// </summary>
        private readonly CoordinateOrder coordinateOrder;
        private readonly IDocumentContext documentContext;
        /// <summary>
        /// The settings are read through Settings.Current each time they are needed, so limits and
        /// flags always come from the active project's settings at the moment of the call.
        /// </summary>
        private readonly ActiveProjectSettingMediator<TPSSettings> tpsSettingsMediator;

        /// <summary>
        /// Replaced in Initialize by a box around the stored averaged point, or around a new
        /// unsaved one. UpdateAverage writes the computed result into it.
        /// </summary>
        private TechnicalPointViewModel technicalPointViewModel;
        private readonly BindableCollection<CustomAveragePointViewModel> items;
        private readonly BindableCollection<NodeViewModel<ContextMenuItemViewModel>> usageMenuItems;

        /// <summary>
        /// Set while ChangeUsage pushes a value to several selected readings. Each reading's
        /// PropertyChanged still reaches OnChange, but CalculateAveragePosition returns at once
        /// while this flag is true. This leaves a single recalculation for the whole batch.
        /// </summary>
        private bool ignoreNotifiedChanges;
        /// <summary>
        /// Holds the result of the last TryCalculateAveragePosition call. OnOk only applies changes
        /// while this is true.
        /// </summary>
        private bool isValid;

        private CustomAveragePointViewModel selectedItem;
        /// <summary>
        /// Created here so it exists before OnActivate subscribes to its CollectionChanged. The
        /// handler is attached to whichever instance is current at activation and detached from
        /// whichever instance is current at deactivation.
        /// </summary>
        private BindableCollection<CustomAveragePointViewModel> selectedItems = new BindableCollection<CustomAveragePointViewModel>();

        /// <summary>
        /// These three values stay in the order in which they were computed from the position. They
        /// are NaN before the first calculation and whenever no average could be formed.
        /// </summary>
        private double standardDeviationX;
        private double standardDeviationY;
        private double standardDeviationZ;

        #endregion

        #region Constructors & Destructors

        /// <summary>
        /// Both the context and its Perspective are dereferenced by the properties and by the
        /// calculation, so either being null is rejected up front. The standard deviations start as
        /// NaN, and AveragePoint starts as a box around an empty TechnicalPoint, so bound views
        /// have a target before Initialize runs.
        /// </summary>
        public ComputeAveragePointFlyoutViewModel(IDocumentContext documentContext)
        {
            if (documentContext == null || documentContext.Perspective == null)
            {
                throw new ArgumentNullException("documentContext");
            }

            tpsSettingsMediator = new ActiveProjectSettingMediator<TPSSettings>(p => p.TPSSettings);
            this.documentContext = documentContext;
            standardDeviationX = Double.NaN;
            standardDeviationY = Double.NaN;
            standardDeviationZ = Double.NaN;
            technicalPointViewModel = EntityViewModel.TryBoxEntityAware<TechnicalPointViewModel>(new TechnicalPoint());
            items = new BindableCollection<CustomAveragePointViewModel>();
            usageMenuItems = new BindableCollection<NodeViewModel<ContextMenuItemViewModel>>();

            if (documentContext.Perspective.OrdinateProvider != null)
            {
                coordinateOrder = documentContext.Perspective.OrdinateProvider.CoordinateOrder;
            }

            // CanChangeUsage acts as the can-execute check, so menu entries are enabled only when
            // the current selection can take the chosen value.
            changeUsageCommand = new DelegateCommand(ChangeUsage, CanChangeUsage);
        }

        /// <summary>
        /// Runs the context constructor first, then requires a non-empty point ID, because the
        /// readings are gathered by the point's shared abstract point. Only that abstract point is
        /// kept; the technical point itself is not stored.
        /// </summary>
        public ComputeAveragePointFlyoutViewModel(ITechnicalPoint technicalPoint, IDocumentContext documentContext)
            : this(documentContext)
        {
            if (technicalPoint == null)
            {
                throw new ArgumentNullException("technicalPoint");
            }

            if (String.IsNullOrEmpty(technicalPoint.PointId()))
            {
                throw new ArgumentException("Unique point ID required for averaging.", "technicalPoint");
            }

            abstractPoint = technicalPoint.AbstractPoint;
        }

        #endregion

        #region Properties

        public TechnicalPointViewModel AveragePoint
        {
            get
            {
                return technicalPointViewModel;
            }
            private set
            {
                technicalPointViewModel = value;
            }
        }

        public PositionViewModel AveragePosition
        {
            get
            {
                // UpdateAverage writes coordinates, CRS and quality in place through this cast, so
                // the averaged point's position must be a PositionViewModel.
                return (PositionViewModel)AveragePoint.Position;
            }
        }

        /// <summary>
        /// Each read goes through ExtendedTechnicalPoint, which builds a new extended point every
        /// time. It gives NaN when there is no averaged point or the extended point has no
        /// position. FirstValue, SecondValue, ThirdValue and the WGS84 properties below follow the
        /// same pattern.
        /// </summary>
        public double EllipsoidalHeight
        {
            get
            {
                ExtendedTechnicalPoint extendedTechnicalPoint = ExtendedTechnicalPoint;
                if (extendedTechnicalPoint == null)
                {
                    return Double.NaN;
                }

                object extendedPosition = extendedTechnicalPoint.Position;
                double? position;
                position = extendedPosition == null ? null : (double?)((ExtendedPosition)extendedPosition).EllipsoidalHeight;
                return position.HasValue ? position.GetValueOrDefault() : Double.NaN;
            }
        }

        /// <summary>
        /// Nothing is cached here. Every get creates a new extended view of AveragePoint against
        /// the perspective current at that moment, so it always reflects the latest committed or
        /// uncommitted values.
        /// </summary>
        public ExtendedTechnicalPoint ExtendedTechnicalPoint
        {
            get
            {
                if (AveragePoint == null)
                {
                    return null;
                }

                IPerspective perspective = documentContext.Perspective;
                return AveragePoint.CreateExtended<ExtendedTechnicalPoint>(perspective);
            }
        }

        public double FirstValue
        {
            get
            {
                ExtendedTechnicalPoint extendedTechnicalPoint = ExtendedTechnicalPoint;
                if (extendedTechnicalPoint == null)
                {
                    return Double.NaN;
                }

                object extendedPosition = extendedTechnicalPoint.Position;
                double? position;
                position = extendedPosition == null ? null : (double?)((ExtendedPosition)extendedPosition).FirstValue;
                return position.HasValue ? position.GetValueOrDefault() : Double.NaN;
            }
        }

        /// <summary>
        /// True when the last calculation found a local grid or vertical result, with or without an
        /// ellipsoidal height. Both flags are set in UpdateAverage.
        /// </summary>
        public bool IsLocal
        {
            get
            {
                return IsLocalAveraged || IsLocalEllipsoidalAveraged;
            }
        }

        public bool IsLocalAveraged { get; private set; }

        public bool IsLocalEllipsoidalAveraged { get; private set; }

        /// <summary>
        /// Set in UpdateAverage. When true, the standard deviation getters return the stored values
        /// without the X/Y swap.
        /// </summary>
        public bool IsWgs84Averaged { get; private set; }

        public BindableCollection<CustomAveragePointViewModel> Items
        {
            get
            {
                return items;
            }
        }

        public double SecondValue
        {
            get
            {
                ExtendedTechnicalPoint extendedTechnicalPoint = ExtendedTechnicalPoint;
                if (extendedTechnicalPoint == null)
                {
                    return Double.NaN;
                }

                object extendedPosition = extendedTechnicalPoint.Position;
                double? position;
                position = extendedPosition == null ? null : (double?)((ExtendedPosition)extendedPosition).SecondValue;
                return position.HasValue ? position.GetValueOrDefault() : Double.NaN;
            }
        }

        public CustomAveragePointViewModel SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                if (Equals(value, selectedItem))
                {
                    return;
                }

                selectedItem = value;
                NotifyOfPropertyChange("SelectedItem");
            }
        }

        public BindableCollection<CustomAveragePointViewModel> SelectedItems
        {
            get
            {
                return selectedItems;
            }
            set
            {
                if (Equals(value, selectedItems))
                {
                    return;
                }

                selectedItems = value;
                NotifyOfPropertyChange("SelectedItems");
            }
        }

        /// <summary>
        /// For non-WGS84 results in XY order, X and Y are swapped. Example: stored X deviation
        /// 0.002 and Y deviation 0.005 give StandardDeviationX 0.005 and StandardDeviationY 0.002.
        /// In any other order, or for WGS84 results, the stored values are returned as they are.
        /// </summary>
        public double StandardDeviationX
        {
            get
            {
                if (IsWgs84Averaged)
                {
                    return standardDeviationX;
                }

                return coordinateOrder == CoordinateOrder.XY ? standardDeviationY : standardDeviationX;
            }
        }

        public double StandardDeviationY
        {
            get
            {
                if (IsWgs84Averaged)
                {
                    return standardDeviationY;
                }

                return coordinateOrder == CoordinateOrder.XY ? standardDeviationX : standardDeviationY;
            }
        }

        public double StandardDeviationZ
        {
            get
            {
                return standardDeviationZ;
            }
        }

        public double ThirdValue
        {
            get
            {
                ExtendedTechnicalPoint extendedTechnicalPoint = ExtendedTechnicalPoint;
                if (extendedTechnicalPoint == null)
                {
                    return Double.NaN;
                }

                object extendedPosition = extendedTechnicalPoint.Position;
                double? position;
                position = extendedPosition == null ? null : (double?)((ExtendedPosition)extendedPosition).ThirdValue;
                return position.HasValue ? position.GetValueOrDefault() : Double.NaN;
            }
        }

        /// <summary>
        /// Exposes the current settings for binding. The value is re-read on every get, never
        /// cached.
        /// </summary>
        public TPSSettings TPSSettings
        {
            get
            {
                return tpsSettingsMediator.Settings.Current;
            }
        }

        public BindableCollection<NodeViewModel<ContextMenuItemViewModel>> UsageMenuItems
        {
            get
            {
                return usageMenuItems;
            }
        }

        public double WGS84EllipsoidalHeight
        {
            get
            {
                ExtendedTechnicalPoint extendedTechnicalPoint = ExtendedTechnicalPoint;
                if (extendedTechnicalPoint == null)
                {
                    return Double.NaN;
                }

                object extendedPosition = extendedTechnicalPoint.Position;
                double? position;
                position = extendedPosition == null ? null : (double?)((ExtendedPosition)extendedPosition).WGS84EllipsoidalHeight;
                return position.HasValue ? position.GetValueOrDefault() : Double.NaN;
            }
        }

        public double WGS84Latitude
        {
            get
            {
                ExtendedTechnicalPoint extendedTechnicalPoint = ExtendedTechnicalPoint;
                if (extendedTechnicalPoint == null)
                {
                    return Double.NaN;
                }

                ExtendedPosition extendedPosition = extendedTechnicalPoint.Position;
                double? position;
                position = extendedPosition == null ? null : (double?)extendedPosition.WGS84Latitude;
                return position.HasValue ? position.GetValueOrDefault() : Double.NaN;
            }
        }

        public double WGS84Longitude
        {
            get
            {
                ExtendedTechnicalPoint extendedTechnicalPoint = ExtendedTechnicalPoint;
                if (extendedTechnicalPoint == null)
                {
                    return Double.NaN;
                }

                object extendedPosition = extendedTechnicalPoint.Position;
                double? position;
                position = extendedPosition == null ? null : (double?)((ExtendedPosition)extendedPosition).WGS84Longitude;
                return position.HasValue ? position.GetValueOrDefault() : Double.NaN;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// First copies each reading's chosen usage onto its technical point, which can mark those
        /// points dirty for the query further down. Collection notifications on Items are turned
        /// off for the whole method and turned back on at the end.
        /// </summary>
        public void ApplyChanges()
        {
            Items.IsNotifying = false;
            items.ForEach(i =>
            {
                AveragePointViewModel averagePointViewModel = (AveragePointViewModel)i.AveragePointViewModel;
                ((ITechnicalPoint)averagePointViewModel.TechnicalPoint).AveragingUsage = i.AveragingUsage;
            });

            List<Operation> operations = new List<Operation>();

            // Either create new or modify stored technical point depending on transientness.
            AveragePoint.Commit();
            if (((IEntity)AveragePoint).IsTransient())
            {
                operations.Add(Operation.Factory.NewCreateOperation((IEntity)((IMetadataProvider)AveragePoint.BoxedObject).Entity()));
            }
            else
            {
                operations.Add(Operation.Factory.NewModifyOperation(AveragePoint));
            }

            // This query is lazy, so it is only evaluated in the foreach, after the usage
            // write-back above. Readings whose view models are not dirty add no operation.
            IEnumerable<TechnicalPointViewModel> dirtyTechnicalPoints = items
                .Select(i => (AveragePointViewModel)i.AveragePointViewModel)
                .Where(averagePoint => averagePoint.TechnicalPoint != null)
                .Select(averagePoint => (TechnicalPointViewModel)(object)averagePoint.TechnicalPoint)
                .Where(technicalPoint => technicalPoint.IsDirty);
            foreach (TechnicalPointViewModel dirtyTechnicalPoint in dirtyTechnicalPoints)
            {
                dirtyTechnicalPoint.Commit();
                operations.Add(Operation.Factory.NewModifyOperation(dirtyTechnicalPoint));
            }

            // All collected operations go to the catalog history as one single or composite
            // operation. OnOperationSucceeded then selects the resulting entity.
            documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations), OnOperationSucceeded);
            Items.IsNotifying = true;
        }

        /// <summary>
        /// Does no work. Nothing is committed or sent to the history unless ApplyChanges runs.
        /// </summary>
        public void OnCancel()
        {
        }

        /// <summary>
        /// When the last calculation failed, OK does nothing, so an invalid average is never
        /// stored.
        /// </summary>
        public void OnOk()
        {
            if (!isValid)
            {
                return;
            }

            ApplyChanges();
        }

        /// <summary>
        /// Rebuilds Items and the usage menu from scratch each time it runs. In design mode the
        /// return leaves the whole method after clearing Items, so the menu is not built and no
        /// calculation runs.
        /// </summary>
        internal void Initialize()
        {
            DomainItemViewModelContext viewModelContext = documentContext.ToViewModelContext();
            TPSSettings settings = tpsSettingsMediator.Settings.Current;

            using (BindableCollectionAppender<CustomAveragePointViewModel> bindableCollectionAppender = new BindableCollectionAppender<CustomAveragePointViewModel>(Items))
            {
                bindableCollectionAppender.Clear();
                if (Execute.InDesignMode)
                {
                    return;
                }

                IQueryCache cache = documentContext.QueryCache;
                List<TechnicalPoint> measuredPoints = new List<TechnicalPoint>();
                List<TechnicalPoint> averagedPoints = new List<TechnicalPoint>();
                ISet<TechnicalPoint> libraryTechnicalPoints = ((IDictionary<IAbstractPoint, ISet<TechnicalPoint>>)cache.AbstractPointToLibraryTechnicalPoints)[abstractPoint];
                // Only points with a position are looked at. A measured point that is not a
                // control point is a reading if it has at least one of X, Y or Z. Measured
                // non-control points without coordinates are dropped, because the continue also
                // skips the averaged check. Control points and unmeasured points are collected
                // only if they are averaged.
                foreach (TechnicalPoint technicalPoint in libraryTechnicalPoints.Where(tp => tp.Position != null))
                {
                    if (technicalPoint.IsMeasured() && technicalPoint.PointRole != PointRole.ControlPoint)
                    {
                        if (technicalPoint.Position.HasXYOrZ())
                        {
                            measuredPoints.Add(technicalPoint);
                        }

                        continue;
                    }

                    if (technicalPoint.IsAveraged())
                    {
                        averagedPoints.Add(technicalPoint);
                    }
                }

                // A reading is left out when it is flagged to be ignored for averaging, or when it
                // is staked and the settings do not allow staked points. All other readings get a
                // view model.
                foreach (TechnicalPoint technicalPoint in measuredPoints)
                {
                    if (technicalPoint.IgnoreForAveraging())
                    {
                        continue;
                    }

                    if (technicalPoint.IsStaked() && !settings.AveragingUseStakedPoints)
                    {
                        continue;
                    }

                    AveragePoint averagePoint = new AveragePoint(technicalPoint);
                    // The setup comes from the first measurement of this reading that has a
                    // Source. When there is none, the view model gets null.
                    MeasurementEntity measurementEntity = (from m in ((IDictionary<ITechnicalPoint, ISet<MeasurementEntity>>)cache.TechnicalPointToMeasurement)[technicalPoint]
                                                           where m.Source != null
                                                           select m).FirstOrDefault();
                    CustomAveragePointViewModel average = new CustomAveragePointViewModel(viewModelContext, averagePoint, measurementEntity == null ? null : (ISetup)measurementEntity.Source);
                    // This handler is removed again in OnDeactivate, before Items is cleared.
                    average.PropertyChanged += OnChange;
                    bindableCollectionAppender.Add(average);
                }

                // When several averaged points exist, only the first in the set's enumeration
                // order is edited. Otherwise a new point with unspecified role is tied to the
                // abstract point; it stays transient, so ApplyChanges creates it.
                TechnicalPoint averageTechnicalPoint = averagedPoints.FirstOrDefault();
                if (averageTechnicalPoint == null)
                {
                    averageTechnicalPoint = new TechnicalPoint();
                    averageTechnicalPoint.PointRole = PointRole.Unspecified;
                    averageTechnicalPoint.AbstractPoint = abstractPoint;
                }

                AveragePoint = EntityViewModel.TryBoxEntityAware<TechnicalPointViewModel>(averageTechnicalPoint);
            }

            // Builds two top-level nodes with no command. Their children carry one entry per
            // AveragingCalculationUsage value and one per AveragingOrdinateUsage value, and each
            // child passes its value to changeUsageCommand. Only the calculation entries get an
            // image key.
            using (BindableCollectionAppender<NodeViewModel<ContextMenuItemViewModel>> menuItemsAppender = new BindableCollectionAppender<NodeViewModel<ContextMenuItemViewModel>>(UsageMenuItems))
            {
                menuItemsAppender.Clear();

                NodeViewModel<ContextMenuItemViewModel> usageNode = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.Flyout_Averaging_Usage, "", (ICommand)null));
                foreach (AveragingCalculationUsage calculationUsage in Enum.GetValues(typeof(AveragingCalculationUsage)))
                {
                    ((NodeViewModelList)usageNode.Children).Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(EnumTranslationProvider.GetTranslation(calculationUsage), calculationUsage.ToString(), GetImageKey(calculationUsage), changeUsageCommand, calculationUsage)));
                }

                NodeViewModel<ContextMenuItemViewModel> sourceNode = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.Flyout_Averaging_Source, "", (ICommand)null));
                foreach (AveragingOrdinateUsage ordinateUsage in Enum.GetValues(typeof(AveragingOrdinateUsage)))
                {
                    ((NodeViewModelList)sourceNode.Children).Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(EnumTranslationProvider.GetTranslation(ordinateUsage), ordinateUsage.ToString(), changeUsageCommand, ordinateUsage)));
                }

                menuItemsAppender.Add(usageNode);
                menuItemsAppender.Add(sourceNode);
            }

            // Runs last, because it needs both Items and AveragePoint to be in place.
            CalculateAveragePosition();
        }

        /// <summary>
        /// Each activation runs Initialize again. The selection handler is attached here and
        /// detached in OnDeactivate, so handlers do not pile up over repeated open and close
        /// cycles.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            using (BusyManager.Instance.GetTicket(GetType(), "Initialize"))
            {
                Initialize();
                selectedItems.CollectionChanged += OnSelectedPointCollectionChanged;
            }
        }

        /// <summary>
        /// The item handlers are removed before Items is cleared, because once the collection is
        /// emptied those items can no longer be reached to unsubscribe.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            foreach (CustomAveragePointViewModel current in Items)
            {
                current.PropertyChanged -= OnChange;
            }
            items.Clear();
            usageMenuItems.Clear();
            selectedItems.CollectionChanged -= OnSelectedPointCollectionChanged;

            base.OnDeactivate(close);
        }

        /// <summary>
        /// Matches on the runtime type of the value. Unknown enum values and other types give an
        /// empty string. In this class it is only called with AveragingCalculationUsage values.
        /// </summary>
        private static string GetImageKey(object value)
        {
            switch (value)
            {
                case AveragingOrdinateUsage ordinate:

                    switch (ordinate)
                    {
                        case AveragingOrdinateUsage.None:
                            return ("no_icon.png");
                        case AveragingOrdinateUsage.Height:
                            return ("height_active.png");
                        case AveragingOrdinateUsage.Position:
                            return ("position_active.png");
                        case AveragingOrdinateUsage.PositionAndHeight:
                            return ("both_active.png");
                        default:
                            return string.Empty;
                    }

                case AveragingCalculationUsage averagingUsage:
                    switch (averagingUsage)
                    {
                        case AveragingCalculationUsage.Automatically:
                            return ("no_icon.png");
                        case AveragingCalculationUsage.ForceExclude:
                            return ("forceexclude_icon.png");
                        case AveragingCalculationUsage.ForceInclude:
                            return ("exclude_icon.png");
                        default:
                            return string.Empty;
                    }
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Does nothing while a batch change is in progress. The order matters: the average and its
        /// standard deviations are written first, then tolerances are checked against each
        /// reading's distances as they stand after the calculation, and finally each item is
        /// refreshed so its bound values are re-read.
        /// </summary>
        private void CalculateAveragePosition()
        {
            if (ignoreNotifiedChanges)
            {
                return;
            }

            IPosition averagePosition;
            DateTime averagedDateTime;
            IDataSource averagedDataSource;
            TechnicalPointFlags averagedPointFlags;
            isValid = TryCalculateAveragePosition(out averagePosition, out averagedDateTime, out averagedDataSource, out averagedPointFlags);
            UpdateAverage(averagePosition, averagedDateTime, averagedDataSource, averagedPointFlags);
            UpdateTolerances();
            items.ForEach(i => i.Refresh());
        }

        /// <summary>
        /// Any known calculation usage is allowed once at least one reading is selected; unknown
        /// values are refused. An ordinate usage is allowed if any selected reading passes
        /// AverageOrdinateUsageDisplayFiler for it. Any other parameter type is refused.
        /// </summary>
        private bool CanChangeUsage(object o)
        {
            if (o is AveragingCalculationUsage)
            {
                switch ((AveragingCalculationUsage)o)
                {
                    case AveragingCalculationUsage.Automatically:
                    case AveragingCalculationUsage.ForceExclude:
                    case AveragingCalculationUsage.ForceInclude:
                        return selectedItems.Count > 0;
                    default:
                        return false;
                }
            }

            if (o is AveragingOrdinateUsage)
            {
                AveragingOrdinateUsage averagingOrdinateUsage = (AveragingOrdinateUsage)o;
                return selectedItems.Any(i => i.AverageOrdinateUsageDisplayFiler(averagingOrdinateUsage));
            }

            return false;
        }

        /// <summary>
        /// The flag is raised before the first assignment, so every resulting OnChange call is
        /// swallowed. For example, setting three selected readings to ForceExclude raises three
        /// change events but runs one calculation after the loop. If no reading passes the ordinate
        /// filter, the flag is never raised and nothing is recalculated.
        /// </summary>
        private void ChangeUsage(object obj)
        {
            if (selectedItems.Count == 0)
            {
                return;
            }

            if (obj is AveragingCalculationUsage)
            {
                AveragingCalculationUsage calculationUsage = (AveragingCalculationUsage)obj;
                foreach (CustomAveragePointViewModel item in selectedItems)
                {
                    if (!ignoreNotifiedChanges)
                    {
                        ignoreNotifiedChanges = true;
                    }

                    item.AveragingCalculationUsage = calculationUsage;
                }
            }
            else if (obj is AveragingOrdinateUsage)
            {
                AveragingOrdinateUsage ordinateUsage = (AveragingOrdinateUsage)obj;
                foreach (CustomAveragePointViewModel item in selectedItems.Where(i => i.AverageOrdinateUsageDisplayFiler(ordinateUsage)))
                {
                    if (!ignoreNotifiedChanges)
                    {
                        ignoreNotifiedChanges = true;
                    }

                    item.AveragingOrdinateUsage = ordinateUsage;
                }
            }

            if (!ignoreNotifiedChanges)
            {
                return;
            }
            ignoreNotifiedChanges = false;
            CalculateAveragePosition();
        }

        /// <summary>
        /// Only changes to the two usage properties cause a recalculation. Other property changes
        /// on a reading, such as the OutOfTolerance values set in UpdateTolerances, do not lead
        /// back into the calculation.
        /// </summary>
        private void OnChange(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is CustomAveragePointViewModel))
            {
                return;
            }

            if (!string.Equals(e.PropertyName, "AveragingCalculationUsage") && !string.Equals(e.PropertyName, "AveragingOrdinateUsage"))
            {
                return;
            }

            CalculateAveragePosition();
        }

        /// <summary>
        /// Selects the entity of the finished operation through the selection manager, with this
        /// view model as the source. It returns quietly when the operation is not an Operation or
        /// has no context entity.
        /// </summary>
        private void OnOperationSucceeded(IOperation o)
        {
            Operation operation = o as Operation;
            if (operation == null)
            {
                return;
            }

            IEntity entity = operation.Context != null ? operation.Context.Entity : null;
            if (entity == null)
            {
                return;
            }

            this.documentContext.SelectionManager.Select(this, new SelectedItem(ObjectReference.Create((Identifyable)entity)));
        }

        /// <summary>
        /// Raises a change on SelectedItems when its contents change, so anything bound to that
        /// property, such as the menu commands, can read the new selection.
        /// </summary>
        private void OnSelectedPointCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyOfPropertyChange("SelectedItems");
        }

        /// <summary>
        /// Without a transformation set provider, the evaluator is null and no coordinate
        /// conversion is installed. The distance limits come from the settings, and the last
        /// argument is the inverse of AveragingUseWeights. The conversion moves a reading's
        /// position from its own data source into the CRS requested by the averaging.
        /// </summary>
        private bool TryCalculateAveragePosition(out IPosition averagePosition, out DateTime averagedDateTime, out IDataSource averagedDataSource, out TechnicalPointFlags averagedPointFlags)
        {
            ITransformationSetProvider transformationSetProvider = documentContext.Perspective.TransformationSetProvider;
            TPSSettings settings = tpsSettingsMediator.Settings.Current;
            ITransformationSetEvaluator transformationSetEvaluator = transformationSetProvider == null ? null : transformationSetProvider.MasterTransformationSetEvaluator;
            using (PointAveraging pointAveraging = new PointAveraging(transformationSetEvaluator, settings.AveragingLimitHorizontalDistance, settings.AveragingLimitVerticalDistance, !settings.AveragingUseWeights))
            {
                if (transformationSetProvider != null)
                {
                    pointAveraging.CoordinateConversion = (crs, point) =>
                    {
                        ITechnicalPoint pointTechnicalPoint = point.TechnicalPoint;
                        return transformationSetProvider.Convert(((IGroupable)pointTechnicalPoint).DataSource, pointTechnicalPoint.Position).ToCRS(crs);
                    };
                }

                // Statuses are reset to None before each run so that statuses from an earlier
                // calculation do not remain on readings.
                foreach (CustomAveragePointViewModel current in Items)
                {
                    ((AveragePointViewModel)current.AveragePointViewModel).AveragingStatus = AveragingStatus.None;
                }

                // Every reading is passed, whatever its usage, as a list snapshot taken at this
                // moment.
                return pointAveraging.CalculateAveragePosition(Items.Select(m => (AveragePointViewModel)m.AveragePointViewModel).Cast<IAveragePoint>().ToList(), out averagePosition, out averagedDateTime, out averagedDataSource, out averagedPointFlags);
            }
        }

        /// <summary>
        /// AveragingInvalid is cleared and then the new flags are ORed in, so that flag reflects
        /// only the latest result. For example, if the old flags held AveragingInvalid and the new
        /// calculation returns none, the flag ends up cleared. Other flags are kept.
        /// </summary>
        private void UpdateAverage(IPosition averagePosition, DateTime averagedDateTime, IDataSource averagedDataSource, TechnicalPointFlags averagedPointFlags)
        {
            AveragePoint.DateTime = averagedDateTime;
            AveragePoint.DataSource = averagedDataSource;
            AveragePoint.PointFlags = AveragePoint.PointFlags & ~TechnicalPointFlags.AveragingInvalid;
            AveragePoint.PointFlags = AveragePoint.PointFlags | averagedPointFlags;

            PositionViewModel positionViewModel = AveragePosition;
            if (averagePosition != null)
            {
                // The result is copied into the existing position view model rather than replacing
                // it, so bindings stay attached. A result that is not a PositionViewModel is boxed
                // first. The standard deviations are then taken from the updated view model.
                IPosition position = averagePosition is PositionViewModel ? averagePosition : AveragePoint.TryBoxAdditional<IPosition>(averagePosition);
                ((Point3)positionViewModel).X = position.X;
                ((Point3)positionViewModel).Y = position.Y;
                ((Point3)positionViewModel).Z = position.Z;
                positionViewModel.Dimension = ((IShape)position).GetDimension();
                positionViewModel.CRS = position.CRS;
                positionViewModel.Quality = position.Quality;
                PositionExtensions.ComputeStandardDeviations((IPosition)positionViewModel, out standardDeviationX, out standardDeviationY, out standardDeviationZ);
            }
            else
            {
                ((Point3)positionViewModel).X = Double.NaN;
                ((Point3)positionViewModel).Y = Double.NaN;
                ((Point3)positionViewModel).Z = Double.NaN;
                positionViewModel.CRS = CoordinateReferenceSystem.Undefined;
                standardDeviationX = Double.NaN;
                standardDeviationY = Double.NaN;
                standardDeviationZ = Double.NaN;
            }

            // The averaging flags are only updated when some coordinate exists; otherwise they
            // keep their earlier values. When a local grid position is available, its standard
            // deviations replace the ones computed above.
            if (AveragePosition.HasXYOrZ())
            {
                ExtendedPosition extendedPosition = new ExtendedPosition((ITechnicalPoint)AveragePoint, documentContext.Perspective);
                if (extendedPosition.LocalGridPosition != null)
                {
                    IsWgs84Averaged = false;
                    IsLocalAveraged = !extendedPosition.LocalGridPosition.IsHeightEllipsoidal();
                    IsLocalEllipsoidalAveraged = extendedPosition.LocalGridPosition.IsHeightEllipsoidal();
                    PositionExtensions.ComputeStandardDeviations(extendedPosition.LocalGridPosition, out standardDeviationX, out standardDeviationY, out standardDeviationZ);
                }
                else
                {
                    IsWgs84Averaged = AveragePosition.IsWGS84();
                    IsLocalAveraged = (AveragePosition.IsLocalGrid() || AveragePosition.IsVertical()) && !AveragePosition.IsHeightEllipsoidal();
                    IsLocalEllipsoidalAveraged = (AveragePosition.IsLocalGrid() || AveragePosition.IsVertical()) && AveragePosition.IsHeightEllipsoidal();
                }
            }

            // ExtendedTechnicalPoint builds a new extended point here, whose position is
            // reconverted. Refresh then raises change notifications for all of this view model's
            // properties.
            ExtendedTechnicalPoint.Position.Reconvert();
            Refresh();
        }

        private void UpdateTolerances()
        {
            TPSSettings tPSSettings = tpsSettingsMediator.Settings.Current;
            // The 3D limit combines the two limits as sqrt(h² + v²). For example, a horizontal
            // limit of 0.03 and a vertical limit of 0.04 give 0.05.
            double averagingLimitDelta3D = System.Math.Sqrt(tPSSettings.AveragingLimitHorizontalDistance * tPSSettings.AveragingLimitHorizontalDistance + (tPSSettings.AveragingLimitVerticalDistance * tPSSettings.AveragingLimitVerticalDistance));
            foreach (CustomAveragePointViewModel current in Items)
            {
                // The horizontal and 3D checks need a usage that includes position (2D); the
                // height check needs one that includes height (1D).
                AveragePointViewModel averagePointViewModel = (AveragePointViewModel)current.AveragePointViewModel;
                // A reading is flagged only when its usage includes the checked ordinate and its
                // deviation is a number. NaN deviations are never flagged. The absolute value is
                // compared, so deviations on either side of the average count.
                current.OutOfToleranceHorizontalDistance = averagePointViewModel.IsAveragingUsage2D() && !double.IsNaN(averagePointViewModel.HorizontalDistance) && System.Math.Abs(averagePointViewModel.HorizontalDistance) > tPSSettings.AveragingLimitHorizontalDistance;
                current.OutOfToleranceHeightDifference = averagePointViewModel.IsAveragingUsage1D() && !double.IsNaN(averagePointViewModel.HeightDifference) && System.Math.Abs(averagePointViewModel.HeightDifference) > tPSSettings.AveragingLimitVerticalDistance;
                current.OutOfToleranceDelta3D = averagePointViewModel.IsAveragingUsage2D() && !double.IsNaN(current.Delta3D) && System.Math.Abs(current.Delta3D) > averagingLimitDelta3D;
            }
        }

        #endregion
    }
}
