using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    /// <summary>
    /// The view model for technical point selector for transformation wizard.
    /// It adds additional UI elements to enable the projection selection.
    /// </summary>
    public sealed partial class WizardTechnicalPointSelectorViewModel : TechnicalPointSelectorViewModel
    {
        #region Private Fields

        /// <summary>
        /// Holds the coordinate system type.
        /// </summary>
        private CoordinateSystemType coordinateSystemType;

        /// <summary>
        /// Holds the ellipsoid to use for transformation set evaluator.
        /// </summary>
        private IEllipsoid ellipsoid;

        /// <summary>
        /// Holds the current geoid field file.
        /// </summary>
        private GeoidFieldFile geoidFieldFile;

        /// <summary>
        /// Holds the geoid model.
        /// </summary>
        private IGeoidModel geoidModel;

        /// <summary>
        /// Determines whether it has already tried to create the geoid field file.
        /// </summary>
        private bool hasTriedToCreateGeoidFieldFile;

        /// <summary>
        /// Determines whether it has already tried to create the transformation set evaluator.
        /// </summary>
        private bool hasTriedToCreateTransformationSetEvaluator;

        /// <summary>
        /// Holds the kind of height.
        /// </summary>
        private HeightKind heightKind = HeightKind.Ellipsoidal;

        /// <summary>
        /// Holds the projection to use for transformation set evaluator.
        /// </summary>
        private IProjection projection;

        /// <summary>
        /// Holds the current transformation method.
        /// </summary>
        private TransformationMethod transformationMethod;

        /// <summary>
        /// Holds the transformation set evaluator.
        /// </summary>
        private TransformationSetEvaluator transformationSetEvaluator;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardTechnicalPointSelectorViewModel"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        public WizardTechnicalPointSelectorViewModel(IDocumentContext documentContext)
            : base(documentContext)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the kind of coordinate system.
        /// </summary>
        /// <value>
        /// The kind of coordinate system.
        /// </value>
        public CoordinateSystemType CoordinateSystemType
        {
            get
            {
                return this.coordinateSystemType;
            }

            set
            {
                if (Equals(this.coordinateSystemType, value))
                {
                    return;
                }

                this.coordinateSystemType = value;
                this.NotifyOfPropertyChange("CoordinateSystemType");
                // SearchTextKey is derived from this value, so bindings on it are refreshed too.
                this.NotifyOfPropertyChange("SearchTextKey");
            }
        }

        /// <summary>
        /// Gets or sets the ellipsoid to use for transformation set evaluator.
        /// </summary>
        /// <value>
        /// The ellipsoid.
        /// </value>
        public IEllipsoid Ellipsoid
        {
            get
            {
                return this.ellipsoid;
            }

            set
            {
                if (Equals(this.ellipsoid, value))
                {
                    return;
                }

                this.ellipsoid = value;

                // Only the flag is reset here. TryCreateTransformationSetEvaluator then replaces an
                // evaluator that already exists, on the locked points task that uses it.
                this.hasTriedToCreateTransformationSetEvaluator = false;

                this.NotifyOfPropertyChange("Ellipsoid");
            }
        }

        /// <summary>
        /// Gets or sets the geoid model.
        /// </summary>
        /// <value>
        /// The geoid model.
        /// </value>
        public IGeoidModel GeoidModel
        {
            get
            {
                return this.geoidModel;
            }

            set
            {
                if (Equals(this.geoidModel, value))
                {
                    return;
                }

                this.geoidModel = value;

                // The open field file belongs to the previous model, so it is released before
                // points are evaluated against the new model.
                if (this.geoidFieldFile != null)
                {
                    this.geoidFieldFile.Dispose();
                    this.geoidFieldFile = null;
                }

                // InitializePoints runs before the retry flag is cleared. If it evaluates points
                // at once, those points see the old flag and get NaN undulations for the new
                // model.
                this.InitializePoints();

                this.hasTriedToCreateGeoidFieldFile = false;

                this.NotifyOfPropertyChange("GeoidModel");
            }
        }

        /// <summary>
        /// Gets or sets the kind of height.
        /// </summary>
        /// <value>
        /// The kind of height.
        /// </value>
        public HeightKind HeightKind
        {
            get
            {
                return this.heightKind;
            }

            set
            {
                if (Equals(value, this.heightKind))
                {
                    return;
                }

                this.heightKind = value;

                this.InitializePoints();

                this.NotifyOfPropertyChange("HeightKind");
            }
        }

        /// <summary>
        /// Gets or sets the projection to use for transformation set evaluator.
        /// </summary>
        /// <value>
        /// The projection.
        /// </value>
        public IProjection Projection
        {
            get
            {
                return this.projection;
            }

            set
            {
                if (Equals(this.projection, value))
                {
                    return;
                }

                this.projection = value;

                // As with Ellipsoid, only the flag is cleared, so an evaluator built earlier is
                // replaced.
                this.hasTriedToCreateTransformationSetEvaluator = false;

                this.InitializePoints();

                this.NotifyOfPropertyChange("Projection");
            }
        }

        /// <summary>
        /// Gets the key for the hint to display in the search text box.
        /// </summary>
        /// <value>
        /// The key for the hint to display in the search text box.
        /// </value>
        public string SearchTextKey
        {
            get
            {
                switch (this.coordinateSystemType)
                {
                    case CoordinateSystemType.WGS84Ellipsoidal:
                        return "SearchTextWGS84Ellipsoidal";
                    case CoordinateSystemType.WGS84Cartesian:
                        return "SearchTextWGS84Cartesian";
                    case CoordinateSystemType.LocalGrid:
                        return "SearchTextLocalGrid";
                    case CoordinateSystemType.LocalCartesian:
                        return "SearchTextLocalCartesian";
                }

                // Types with no hint get an empty key.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the current transformation method.
        /// </summary>
        /// <value>
        /// The current transformation method.
        /// </value>
        public TransformationMethod TransformationMethod
        {
            get
            {
                return this.transformationMethod;
            }

            set
            {
                if (Equals(value, this.transformationMethod))
                {
                    return;
                }

                this.transformationMethod = value;

                this.InitializePoints();

                this.NotifyOfPropertyChange("TransformationMethod");
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Called when the viewmodel is deactivated.
        /// </summary>
        public override void Deactivate()
        {
            // Handler removal stays synchronous. Closing the perspective and disposing the geoid
            // file and the evaluator run on a background task, and errors there are only logged.
            this.SelectedPointViewModels.CollectionChanged -= this.OnSelectedPointCollectionChanged;
            Task.Factory.StartNew(this.ClosePerspectiveInTicketCallback).ContinueWithErrorLogging();
        }

        /// <summary>
        /// Does some filtering and prepares the technical point.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <returns>
        /// The technical point, or <c>null</c> if the technical point should be filtered.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <para>The coordinate system kind is not supported.</para>
        /// <para>The transformation method is not supported.</para>
        /// </exception>
        protected override TechnicalPoint FilterAndPrepare(TechnicalPoint technicalPoint)
        {
            if (technicalPoint == null)
            {
                return null;
            }

            object pointId = technicalPoint.PointId();
            // The cast throws if PointId returns a value that is not a string. Null or empty ids
            // are filtered out.
            if (string.IsNullOrEmpty((string)pointId))
            {
                return null;
            }

            IPosition position = technicalPoint.Position;
            if (position == null)
            {
                return null;
            }

            var coordinateSystem = position.CRS;
            if (coordinateSystem == null)
            {
                return null;
            }

            var coordinateSystemKind = this.CoordinateSystemType;

            // WGS84 types skip the local checks below completely, including the height kind
            // handling.
            switch (coordinateSystemKind)
            {
                case CoordinateSystemType.WGS84Ellipsoidal:
                case CoordinateSystemType.WGS84Cartesian:
                    return this.FilterAndPrepareWGS84(technicalPoint);

                case CoordinateSystemType.LocalGrid:
                case CoordinateSystemType.LocalCartesian:
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            // For local systems, None needs full XYZ while OneStep and TwoStep need only XY. An
            // unknown method throws rather than silently filtering every point.
            switch (this.transformationMethod)
            {
                case TransformationMethod.None:
                    if (!position.HasXYZ())
                    {
                        return null;
                    }

                    break;

                case TransformationMethod.OneStep:
                case TransformationMethod.TwoStep:
                    if (!position.HasXY())
                    {
                        return null;
                    }

                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Only local grid positions continue past this point. Local cartesian positions are
            // dropped even when the type is LocalCartesian.
            if (!position.IsLocalGrid())
            {
                return null;
            }

            var heightKind = this.heightKind;

            switch (heightKind)
            {
                case HeightKind.Ellipsoidal:
                    return this.FilterAndPrepareLocalGridEllipsoidal(technicalPoint);

                case HeightKind.Orthometric:
                    return this.FilterAndPrepareLocalGridOrthometric(technicalPoint);

                // An unrecognized height kind filters the point out instead of throwing, unlike
                // the switches above.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Calculates the undulation.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns>
        /// The undulation, or <see cref="double.NaN"/> if it cannot be calculated.
        /// </returns>
        private double CalculateUndulation(IPosition position)
        {
            // Opening the file is deferred until the first point needs an undulation. After one
            // attempt, a null file means NaN for every later point until the flag is reset.
            if (!this.hasTriedToCreateGeoidFieldFile)
            {
                this.TryCreateGeoidFieldFile();
            }

            if (this.geoidFieldFile == null)
            {
                return double.NaN;
            }

            // The file is queried with the position's X, Y and Z as given. Callers must pass
            // coordinates in the coordinate system the geoid model expects.
            double undulation = this.geoidFieldFile.CalculateUndulation(
                false,
                position.X,
                position.Y,
                position.Z);

            return undulation;
        }

        /// <summary>
        /// Calculates the undulation.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="tryConvert">Determines whether to try to convert to the required coordinate system type.</param>
        /// <returns>
        /// The undulation, or <see cref="double.NaN"/> if it cannot be calculated.
        /// </returns>
        private double CalculateUndulation(IPosition position, bool tryConvert)
        {
            if (!tryConvert)
            {
                return this.CalculateUndulation(position);
            }

            if (this.geoidModel == null)
            {
                return double.NaN;
            }

            if (!position.IsLocalGrid())
            {
                return double.NaN;
            }

            var coordinateSystemKindOfGeoidModel = this.geoidModel.CoordinateSystem;
            if (coordinateSystemKindOfGeoidModel == CoordinateSystemKind.LocalEllipsoidal)
            {
                this.TryCreateTransformationSetEvaluator();

                if (this.transformationSetEvaluator == null)
                {
                    return double.NaN;
                }

                IPosition ellipsoidalPosition;
                if (!this.transformationSetEvaluator.ToLocalEllipsoidal(position, out ellipsoidalPosition))
                {
                    return double.NaN;
                }

                return this.CalculateUndulation(ellipsoidalPosition);
            }

            if (coordinateSystemKindOfGeoidModel == CoordinateSystemKind.LocalGrid)
            {
                return this.CalculateUndulation(position);
            }

            return double.NaN;
        }

        /// <summary>
        /// Does some filtering and prepares a local grid technical point assuming an ellipsoidal height kind.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <returns>
        /// The technical point, or <c>null</c> if the technical point should be filtered.
        /// </returns>
        private TechnicalPoint FilterAndPrepareLocalGridEllipsoidal(TechnicalPoint technicalPoint)
        {
            var position = technicalPoint.Position;
            if (position.IsHeightEllipsoidal())
            {
                return technicalPoint;
            }

            if (!position.IsHeightOrthometric())
            {
                return null;
            }

            // The position may first go through the geoid model's coordinate system.
            // For example, an orthometric Z of 100.0 with an undulation of 47.3 becomes an
            // ellipsoidal Z of 147.3.
            double undulation = this.CalculateUndulation(position, true);
            if (!double.IsNaN(undulation))
            {
                // The copy keeps a read-only source point from being changed. The height kind,
                // undulation and Z are then changed together on the copy, so the point stays
                // consistent.
                TechnicalPoint preparedTechnicalPoint = technicalPoint.CloneIfReadOnly();
                position = (IPosition)preparedTechnicalPoint.Position;
                position.CRS.HeightKind = HeightKind.Ellipsoidal;
                position.Undulation = undulation;
                position.Z = position.Z + undulation;
                return preparedTechnicalPoint;
            }

            // With a transformation method, a point whose height cannot be converted is still
            // listed with its orthometric height unchanged. With None it is dropped, because a
            // three-dimensional match needs a consistent height.
            if (this.transformationMethod != TransformationMethod.None)
            {
                return technicalPoint;
            }

            return null;
        }

        /// <summary>
        /// Does some filtering and prepares a local grid technical point assuming an orthometric height kind.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <returns>
        /// The technical point, or <c>null</c> if the technical point should be filtered.
        /// </returns>
        private TechnicalPoint FilterAndPrepareLocalGridOrthometric(TechnicalPoint technicalPoint)
        {
            var position = technicalPoint.Position;
            if (position.IsHeightOrthometric())
            {
                return technicalPoint;
            }

            if (!position.IsHeightEllipsoidal())
            {
                return null;
            }

            // The reverse of the ellipsoidal case. An ellipsoidal Z of 147.3 minus an undulation
            // of 47.3 gives an orthometric Z of 100.0.
            double undulation = this.CalculateUndulation(position, true);
            if (!double.IsNaN(undulation))
            {
                TechnicalPoint preparedTechnicalPoint = technicalPoint.CloneIfReadOnly();
                position = preparedTechnicalPoint.Position;
                position.CRS.HeightKind = HeightKind.Orthometric;
                position.Undulation = undulation;
                position.Z = position.Z - undulation;

                return preparedTechnicalPoint;
            }

            if (this.transformationMethod != TransformationMethod.None)
            {
                return technicalPoint;
            }

            return null;
        }

        /// <summary>
        /// Does some filtering and prepares a WGS84 technical point.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <returns>
        /// The technical point, or <c>null</c> if the technical point should be filtered.
        /// </returns>
        private TechnicalPoint FilterAndPrepareWGS84(TechnicalPoint technicalPoint)
        {
            var position = technicalPoint.Position;

            // With no transformation method, only points that have all three coordinates are kept.
            // This check runs before the coordinate system check.
            if (this.transformationMethod == TransformationMethod.None && position.HasXYZ() == false)
            {
                return null;
            }

            if (position.IsWGS84() == false)
            {
                return null;
            }

            if (position.IsWGS84Ellipsoidal())
            {
                return technicalPoint;
            }

            // Convert cartesian WGS84 positions to ellipsoidal ones
            TechnicalPoint preparedTechnicalPoint = technicalPoint.CloneIfReadOnly();

            // The conversion runs on a new Position built from the copy. The point's own position
            // is replaced only when the conversion succeeds, and on failure the point is dropped.
            var positionTemp = new Position(preparedTechnicalPoint.Position);

            if (positionTemp.ConvertWGS84CartesianToEllipsoidal() == false)
            {
                return null;
            }

            preparedTechnicalPoint.Position = positionTemp;

            return preparedTechnicalPoint;
        }

        /// <summary>
        /// Tries to create the geoid field file.
        /// </summary>
        private void TryCreateGeoidFieldFile()
        {
            if (this.hasTriedToCreateGeoidFieldFile)
            {
                return;
            }

            this.hasTriedToCreateGeoidFieldFile = true;

            if (this.geoidModel == null)
            {
                return;
            }

            if (this.geoidFieldFile != null)
            {
                return;
            }

            GeoidFieldFileInfo geoidFieldFileInfo;
            if (!GeoidModelManager.Instance.TryGetGeoidFieldFileInfo(this.geoidModel, out geoidFieldFileInfo))
            {
                return;
            }

            this.geoidFieldFile = new GeoidFieldFile(geoidFieldFileInfo.FullPath);
        }

        /// <summary>
        /// Tries to create the transformation set evaluator.
        /// </summary>
        private void TryCreateTransformationSetEvaluator()
        {
            if (this.hasTriedToCreateTransformationSetEvaluator)
            {
                return;
            }

            this.hasTriedToCreateTransformationSetEvaluator = true;

            // An evaluator built for an earlier ellipsoid or projection is released first.
            if (this.transformationSetEvaluator != null)
            {
                this.transformationSetEvaluator.Dispose();
                this.transformationSetEvaluator = null;
            }

            if (this.ellipsoid == null)
            {
                return;
            }

            if (this.projection == null)
            {
                return;
            }

            var transformationSet = new TransformationSet { Ellipsoid = this.ellipsoid };
            transformationSet.Projection = this.projection;
            transformationSet.TransformationSetKind = TransformationSetKind.GkAndLocalTransformation;

            this.transformationSetEvaluator = new TransformationSetEvaluator(transformationSet);
        }

        /// <summary>
        /// Closes the project perspective and releases the geoid field file and the transformation set evaluator.
        /// </summary>
        private void ClosePerspectiveInTicketCallback()
        {
            // Holding TaskSyncLock means the geoid file and the evaluator are not disposed while
            // other work under the same lock is using them. The busy ticket marks the app busy
            // while this runs.
            lock (this.TaskSyncLock)
            {
                var busyTicket = BusyManager.Instance.GetTicket(this.GetType(), "WizardTechnicalPointSelector");
                try
                {
                    ClosePerspective(this.ProjectPerspective);

                    // Each retry flag is reset together with its resource, so a later activation
                    // can create it again.
                    if (this.geoidFieldFile != null)
                    {
                        this.geoidFieldFile.Dispose();
                        this.geoidFieldFile = null;
                        this.hasTriedToCreateGeoidFieldFile = false;
                    }

                    if (this.transformationSetEvaluator != null)
                    {
                        this.transformationSetEvaluator.Dispose();
                        this.transformationSetEvaluator = null;
                        this.hasTriedToCreateTransformationSetEvaluator = false;
                    }
                }
                finally
                {
                    // The ticket is disposed in finally so the busy state is cleared even if
                    // closing or disposing throws.
                    if (busyTicket != null)
                    {
                        busyTicket.Dispose();
                    }
                }
            }
        }

        #endregion
    }
}
