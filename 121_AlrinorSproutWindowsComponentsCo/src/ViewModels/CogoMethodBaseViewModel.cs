using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Cogo.Properties;

namespace Alrinor.Sprout.Windows.Components.Cogo.ViewModels
{
    /// <summary>
    /// Base class for all COGO method view model classes.
    /// </summary>
    public abstract class CogoMethodBaseViewModel : Screen, ICogoMethodViewModel
    {
        #region Private Fields

        private readonly IDocumentContext documentContext;
        private bool hasValidResults;
        private bool canShowReport;
        private bool isReadOnly;
        private readonly ICogoCalculation calculation;
        private bool isInitializingState;
        private static readonly BareTypeCloneFactory Factory = new BareTypeCloneFactory();
        private readonly ShapeManager shapeManager;

        #endregion


        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="CogoMethodBaseViewModel" /> class.
        /// </summary>
        /// <param name="context">The current document context.</param>
        /// <param name="calculation">The calculation.</param>
        /// <param name="shapeManager">The shape manager.</param>
        protected CogoMethodBaseViewModel(IDocumentContext context, ICogoCalculation calculation, ShapeManager shapeManager)
        {
            if (context == null)
            {
                throw new System.ArgumentNullException(nameof(context));
            }

            if (calculation == null)
            {
                throw new ArgumentNullException(nameof(calculation));
            }

            if (shapeManager == null)
            {
                throw new ArgumentNullException(nameof(shapeManager));
            }

            this.shapeManager = shapeManager;
            this.documentContext = context;
            this.calculation = calculation;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the image key of the method's tab; the methods show no icon.
        /// </summary>
        public string ImageKey => null;

        /// <summary>
        /// Gets a value indicating whether [command can create cogo application].
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can create cogo application; otherwise, <c>false</c>.
        /// </value>
        public bool CanCreateCogoApplication
        {
            get
            {
                // CanSave is consulted only once results are valid, so a subclass's CanSave never
                // has to check result validity itself.
                return this.HasValidResults ? CanSave() : false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether results can be initialized.
        /// </summary>
        public virtual bool CanInitializeResults { get { return !IsReadOnly; } }


        /// <summary>
        /// Gets a value indicating whether this instance has valid results.
        /// </summary>
        public bool HasValidResults
        {
            get { return this.hasValidResults; }
            set
            {
                if (this.hasValidResults == value)
                {
                    return;
                }

                this.hasValidResults = value;
                this.NotifyOfPropertyChange(nameof(this.HasValidResults));
                // CanCreateCogoApplication is derived from HasValidResults and has no setter, so
                // bound commands only re-evaluate if its change is raised here as well.
                this.NotifyOfPropertyChange(nameof(this.CanCreateCogoApplication));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the can show report.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can show report; otherwise, <c>false</c>.
        /// </value>
        public bool CanShowReport
        {
            get { return this.canShowReport; }
            set
            {
                if (this.canShowReport == value)
                {
                    return;
                }

                this.canShowReport = value;
                this.NotifyOfPropertyChange(nameof(this.CanShowReport));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the visual indicators can be updated.
        /// </summary>
        public virtual bool CanUpdateVisualIndicators
        {
            // Hints update only when editable, when the shape context holds something, when the 3D
            // perspective exists and is not disposed, and when no state restore is running. "==
            // false" makes a null context or perspective count as not updatable.
            get { return !this.IsReadOnly && !this.ShapeManager.Context.IsEmpty && this.DocumentContext?.Perspective?.IsDisposed == false && !this.IsInitializingState; }
        }

        /// <summary>
        /// Gets the document context.
        /// </summary>
        /// <value>
        /// The document context.
        /// </value>
        public IDocumentContext DocumentContext
        {
            get
            {
                // A disposed or missing perspective hides the whole context, so callers see null
                // rather than a context whose 3D view is gone.
                if (this.documentContext?.Perspective?.IsDisposed == true || this.documentContext?.Perspective is null)
                {
                    return null;
                }

                return this.documentContext;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is read only.
        /// </summary>
        ///
        /// <value>
        /// True if this instance is read only, false if not.
        /// </value>
        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set
            {
                if (isReadOnly == value)
                {
                    return;
                }

                isReadOnly = value;
                // Refresh raises change for every property, which covers derived flags such as
                // CanInitializeResults and CanUpdateVisualIndicators that depend on read-only
                // state.
                this.Refresh();
            }
        }

        /// <summary>
        ///  Gets the calculation service that is used for the geometric computations.
        /// </summary>
        /// <value>
        /// The calculation.
        /// </value>
        protected ICogoCalculation Calculation
        {
            get { return this.calculation; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in the process of initialising state.
        /// </summary>
        protected bool IsInitializingState
        {
            get { return this.isInitializingState; }
            set { this.isInitializingState = value; }
        }

        /// <summary>
        /// Gets the shape manager to manipulate the 3D scene for visual indication.
        /// </summary>
        protected ShapeManager ShapeManager
        {
            get { return shapeManager; }
        }

        #endregion


        #region Public methods

        /// <summary>
        /// Called when 3D view mode changed. This handles the activation and initialisation of
        /// of 3D view interaction mode tools.
        /// </summary>
        /// <param name="mode">Mode.</param>
        /// <param name="parameter">Additional activation parameter.</param>
        public void Activate(GraphicalViewMode mode, object parameter)
        {
        }

        /// <inheritdoc />
        public virtual bool CanSave()
        {
            return false;
        }

        /// <summary>
        /// Initializes the state from a 3PS or StationSetup ICogoApplication
        /// </summary>
        /// <param name="application">The application.</param>
        public void InitializeState(ICogoApplication application)
        {
            // The flag suppresses visual indicator updates while the subclass restores state. It
            // is not reset inside a finally block, so if the override throws, the flag stays set
            // and hints stay blocked.
            this.IsInitializingState = true;
            this.InitializeStateOverride(application);
            IsInitializingState = false;
        }

        /// <inheritdoc />
        public abstract bool CanPickItem(IIntersectionResult item);

        /// <inheritdoc />
        public abstract void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos);

        /// <inheritdoc />
        public abstract void RemoveResult(ICogoResultViewModel result);

        /// <inheritdoc />
        public abstract void Reset();

        /// <inheritdoc />
        public abstract ICogoApplication Save();

        /// <inheritdoc />
        public abstract void UpdateVisualIndicators(Vector3D? mousePosition);

        /// <inheritdoc />
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);
            // Leaving the screen discards the method's state, so a later activation starts from a
            // reset calculation.
            Reset();
        }

        /// <summary>
        /// Initializes the state from a 3PS or StationSetup ICogoApplication
        /// </summary>
        /// <param name="application">The application.</param>
        protected abstract void InitializeStateOverride(ICogoApplication application);

        #endregion

        #region Protected Methods

        /// <summary>
        /// Create a curve as copy for the given parameter.
        /// </summary>
        /// <param name="curve">The curve.</param>
        /// <returns>A new parameter.</returns>
        protected static ICurve CreateParameterCurve(ICurve curve)
        {
            return Factory.CreateBareTypeClone<ICurve>(curve);
        }

        /// <summary>
        /// Create a measurement as copy for the given parameter.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <returns>A new measureemnt.</returns>
        protected static IMeasurement CreateParameterMeasurement(IMeasurement measurement)
        {
            return measurement.Clone();
        }

        /// <summary>
        /// Create a point as copy for the given parameter.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns>A new point.</returns>
        protected virtual IPoint3 CreateParameterPoint(IPoint3 point)
        {
            // Only technical points are cloned into a bare copy; any other point is passed through
            // as the same instance.
            if (point is TechnicalPoint)
            {
                return Factory.CreateBareTypeClone<ITechnicalPoint>(point);
            }

            return point;
        }

        /// <summary>
        /// Returns amount distinct names that are not used by any library technical point. With
        /// zero or a negative amount the list is empty.
        /// </summary>
        protected List<string> GetFreePointNames(int amount, string startPoint)
        {
            List<string> freePointNames = new List<string>();

            if (startPoint == null)
            {
                // Without a start name, numbering continues from the most recently dated library
                // point.
                startPoint = this.DocumentContext?.QueryCache?.LibraryTechnicalPoints.OrderByDescending(tp => tp.DateTime).FirstOrDefault()?.PointId();
            }

            if (startPoint == null)
            {
                // With no library points, or no cache, numbering starts from the default new-point
                // name.
                startPoint = Resources.NewPoint;
            }

            // A missing context or cache gives an empty set, so the names are then checked only
            // against each other.
            HashSet<string> usedNames = this.DocumentContext?.QueryCache?.LibraryTechnicalPoints.Select(tp => tp.PointId()).ToHashSet() ?? new HashSet<string>();

            for (int i = 1; i <= amount; i++)
            {
                string name = NumberedNameBuilder.GetThisOrNextName(startPoint, usedNames);
                // Each name is added to the used set, so the next pass does not return it again.
                // For example, with P1 taken and amount 2, the results are the names the builder
                // yields after P1 and after that one.
                usedNames.Add(name);
                freePointNames.Add(name);
            }

            return freePointNames;
        }

        /// <summary>
        /// Gives the first free name based on the default new-point name, ignoring the latest
        /// library point.
        /// </summary>
        protected string GetInitStartPointId()
        {
            HashSet<string> usedNames = this.DocumentContext?.QueryCache?.LibraryTechnicalPoints.Select(tp => tp.PointId()).ToHashSet() ?? new HashSet<string>();
            return NumberedNameBuilder.GetThisOrNextName(Resources.NewPoint, usedNames);
        }
        #endregion
    }
}
