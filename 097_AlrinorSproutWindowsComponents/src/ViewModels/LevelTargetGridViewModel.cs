/*
 * Grid row view model for one level target in a level line application's booking sheet. It keeps a
 * typed copy of the target in step with the base class's domain object: the constructor,
 * UpdateLevelTarget and OnReplaceDomainObject all route through SetLevelTarget. Its Id comes from
 * FastLazy.NewGuid, and ERef is built lazily from the setup and observation indices.
 */
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Dom.Features;

    public sealed class LevelTargetGridViewModel : LevelBookingSheetGridViewModel
    {
        #region Fields

        private readonly FastLazy<string> id;
        private readonly FastLazy<IObjectReference> objectReference;
        private ILevelTarget levelTarget;

        #endregion

        #region Constructors and Destructors

        public LevelTargetGridViewModel(
            DomainItemViewModelContext context,
            ILevelTarget levelTarget,
            EntityRepresentation representation,
            ILevelLineApplication levelLineApplication,
            int indexLevelSetup,
            int indexLevelObservation,
            string toolTip)
            : base(context, (DomainObject)levelTarget, representation, levelLineApplication, indexLevelSetup, indexLevelObservation, toolTip)
        {
            this.id = FastLazy.NewGuid();
            // Runs this class's override, so the typed field is set here; objectReference is still
            // null at this point, so nothing reached from this call may read ERef.
            this.SetLevelTarget(levelTarget);

            // Evaluated on the first ERef read, then cached, so the indices and application at
            // that moment decide the result. It yields null when the application is not a
            // LevelLineApplication or an index is past the end. For example, with 3 setups and
            // IndexLevelSetup 3, the check 3 > 3 fails and null is returned.
            this.objectReference = new FastLazy<IObjectReference>
            (
                () =>
                {
                    LevelLineApplication application = this.LevelLineApplication as LevelLineApplication;

                    if (application != null && application.LevelSetups.Count > this.IndexLevelSetup)
                    {
                        if (application.LevelSetups[this.IndexLevelSetup].Measurements.Count > this.IndexLevelObservation)
                        {
                            return ObjectReference.Create<LevelLineApplication, ISetup>
                            (
                                application,
                                y => y.LevelSetups[this.IndexLevelSetup].Measurements[this.IndexLevelObservation].Target
                            );
                        }
                    }

                    return null;
                }
            );
        }

        #endregion

        #region Public Properties

        public override IObjectReference ERef
        {
            get
            {
                return this.objectReference.Value;
            }
        }

        public override string Id
        {
            get
            {
                return this.id.Value;
            }
        }

        public ILevelTarget LevelTarget
        {
            get
            {
                return this.levelTarget;
            }
            private set
            {
                this.levelTarget = value;
            }
        }

        #endregion

        #region Public Methods

        public void UpdateLevelTarget(LevelTarget modifiedLevelTarget)
        {
            // Goes through the base replacement, which reaches OnReplaceDomainObject below and
            // updates the typed target.
            this.ReplaceDomainObject(modifiedLevelTarget, modifiedLevelTarget.Representation());
        }

        #endregion

        #region Methods

        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            base.OnReplaceDomainObject(oldObject, newObject);

            // newObject must be an ILevelTarget, or the cast throws InvalidCastException.
            this.SetLevelTarget((ILevelTarget)newObject);
        }

        protected override void SetData(IDomainObject domainObject)
        {
            base.SetData(domainObject);

            // Other domain objects get only the base data, with no code data.
            var target = domainObject as ILevelTarget;
            if (target != null)
            {
                this.SetCodeData(target.TechnicalPoint);
            }
        }

        protected override void SetLevelTarget(ILevelTarget levelTarget)
        {
            this.LevelTarget = levelTarget;

            base.SetLevelTarget(levelTarget);
        }

        #endregion
    }
}
