using System.Linq.Expressions;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Dom.Features;

    /// <summary>
    ///  Class for storing measurement items of level booking sheet and binding the data in ui.
    /// </summary>
    public sealed class LevelMeasurementGridViewModel : LevelBookingSheetGridViewModel
    {
        #region Fields

        private readonly FastLazy<IObjectReference> objectReference;

        private ILevelMeasurement levelMeasurement;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LevelMeasurementGridViewModel" /> class.
        /// </summary>
        /// <param name="context">context of domain item view model.</param>
        /// <param name="levelMeasurement">Level measurement value. This can be a derived class of <see cref="LevelMeasurement" />.</param>
        /// <param name="representation">The representation.</param>
        /// <param name="levelLineApplication">The level line application.</param>
        /// <param name="indexLevelSetup">Index of level setup.</param>
        /// <param name="indexLevelObservation">Index of level observation.</param>
        /// <param name="toolTip">The tool tip.</param>
        public LevelMeasurementGridViewModel(
            DomainItemViewModelContext context,
            ILevelMeasurement levelMeasurement,
            EntityRepresentation representation,
            ILevelLineApplication levelLineApplication,
            int indexLevelSetup,
            int indexLevelObservation,
            string toolTip)
            : base(
                context, levelMeasurement, representation, levelLineApplication, indexLevelSetup, indexLevelObservation, toolTip)
        {
            // Runs before the lazy reference is set up, so the held measurement and the base state
            // are in place before ERef can be read.
            this.SetLevelMeasurement(levelMeasurement);
            // The reference is built on first read of ERef and then reused, so the bounds checks
            // run once against the setups as they stand at that moment. The lambda reads
            // this.LevelLineApplication and the indexes when it runs, not when it is created.
            this.objectReference = new FastLazy<IObjectReference>(
                () =>
                    {
                        // The cast is to the concrete type because ObjectReference.Create is given
                        // LevelLineApplication as its root type.
                        var levelLineApp = this.LevelLineApplication as LevelLineApplication;
                        // Yields null, not an exception, when the application is not the concrete
                        // LevelLineApplication or either index is past the end. For example,
                        // IndexLevelSetup 3 with only 3 setups gives null.
                        return levelLineApp == null ||
                               levelLineApp.LevelSetups.Count <= this.IndexLevelSetup ||
                               levelLineApp.LevelSetups[this.IndexLevelSetup].Measurements.Count <= this.IndexLevelObservation
                                   ? null
                                   : ObjectReference.Create<LevelLineApplication, ILevelMeasurement>(
                                       levelLineApp,
                                       (x) =>
                                       x.LevelSetups[this.IndexLevelSetup].Measurements[this.IndexLevelObservation]);
                    });
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LevelMeasurementGridViewModel" /> class.
        /// </summary>
        /// <param name="context">context of domain item view model.</param>
        /// <param name="levelMeasurement">Level measurement value. This can be a derived class of <see cref="LevelMeasurement" />.</param>
        /// <param name="representation">The representation.</param>
        /// <param name="levelMeasureApplication">The level measure application.</param>
        /// <param name="indexLevelObservation">Index of level observation.</param>
        public LevelMeasurementGridViewModel(
           DomainItemViewModelContext context, 
           ILevelMeasurement levelMeasurement, 
           EntityRepresentation representation, 
           ILevelMeasureApplication levelMeasureApplication, 
           int indexLevelObservation)
           : base(
               context, 
               levelMeasurement, 
               representation, 
               levelMeasureApplication,
               indexLevelObservation)
        {
            this.SetLevelMeasurement(levelMeasurement);
            // This is the single-run form of the reference: one index into Measurements, with no
            // setup level. It is built lazily, like the level line form.
            this.objectReference = new FastLazy<IObjectReference>(
                  () =>
                  {
                      var levelMeasureApp = this.LevelMeasureApplication as LevelMeasureApplication;
                      // Yields null when the application is not the concrete
                      // LevelMeasureApplication or IndexLevelObservation is not below
                      // Measurements.Count. For example, index 5 with 5 measurements gives null.
                      return levelMeasureApp == null ||
                             levelMeasureApp.Measurements.Count <= this.IndexLevelObservation
                                 ? null
                                 : ObjectReference.Create<LevelMeasureApplication, ILevelMeasurement>(
                                     levelMeasureApp,
                                     (x) =>
                                     x.Measurements[this.IndexLevelObservation]);
                  });
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the reference expression to locate the current domain object in the entire domain object structure.  
        /// This property is read-only.
        /// </summary>
        /// <value>Relative object reference expression to locate the current domain object.</value>
        public override IObjectReference ERef
        {
            get
            {
                // This can be null when the indexes fall outside the application's lists, so
                // callers must handle a missing reference.
                return this.objectReference.Value;
            }
        }

        /// <summary>
        /// Gets Level measurement value. This can be a derived class of <see cref="LevelMeasurement" />.
        /// </summary>
        /// <value>The level measurement.</value>
        public ILevelMeasurement LevelMeasurement
        {
            get
            {
                return this.levelMeasurement;
            }

            private set
            {
                this.levelMeasurement = value;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Update object for reflect level observation changed on grid
        /// </summary>
        /// <param name="modifiedLevelMeasurement">Modified object </param>
        public void UpdateLevelObservation(LevelMeasurement modifiedLevelMeasurement)
        {
            // The edited measurement is passed together with its own representation, so the row
            // takes on the new object's representation as well as its values.
            this.ReplaceDomainObject(modifiedLevelMeasurement, modifiedLevelMeasurement.Representation());
        }
        #endregion

        #region Methods

        /// <summary>
        /// Called when <see cref="M:Alrinor.Sprout.Workspace.ObservableDomainObject.ReplaceDomainObject(Alrinor.Sprout.Model.IDomainObject,Alrinor.Sprout.Model.IDomainObject)" /> is invoked.
        /// </summary>
        /// <param name="oldObject">The old object.  This object will be replaced by this method.</param>
        /// <param name="newObject">The new object.  This object will be replace the old object.</param>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // The base runs first so its replacement work is complete before the held measurement
            // is swapped.
            base.OnReplaceDomainObject(oldObject, newObject);
            // The cast throws if a replacement is not an ILevelMeasurement, so only measurements
            // may replace this row's object.
            this.SetLevelMeasurement((ILevelMeasurement)newObject);
        }

        /// <summary>
        /// Sets the level measurement.
        /// </summary>
        /// <param name="levelMeasurement">The level measurement.</param>
        protected override void SetLevelMeasurement(ILevelMeasurement levelMeasurement)
        {
            // The local copy is updated before the base is told, so LevelMeasurement already
            // returns the new value while the base handles the change.
            this.LevelMeasurement = levelMeasurement;
            base.SetLevelMeasurement(levelMeasurement);
        }
        #endregion
    }
}
