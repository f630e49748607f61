using System;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    /// <summary>
    ///     <c>ViewModel</c> for the flyout information controller used with the 
    /// <see cref="ITransformationSet" /> <c>CoordinateSystem</c> type.
    /// </summary>
    public sealed class TransformationFlyoutViewModel : Screen, IInfoFlyoutViewModel
    {
        #region Private

        /// <summary>
        /// The <see cref="IDocumentContext"/> for accessing document information.
        /// </summary>
        private readonly IDocumentContext documentContext;

        /// <summary>
        /// Datum transformation of this coordinate system.
        /// </summary>
        private ITransformation datumTransformation;

        /// <summary>
        /// Projected transformation of this coordinate system.
        /// </summary>
        private ITransformation projectedTransformation;

        /// <summary>
        /// Local transformation of this coordinate system.
        /// </summary>
        private ITransformation localTransformation;

        /// <summary>
        /// Transformation set of the coordinate system that this flyout controller is managing.
        /// </summary>
        private ITransformationSet transformationSet;

        #endregion

        #region Constructors and destructors

        /// <summary>
        ///     Public constructor for <see cref="TransformationFlyoutViewModel" /> instances.
        /// </summary>
        /// <param name="transformationSet">The <see cref="ITransformationSet"/> this information flyout is managing.</param>
        /// <param name="documentContext">The <see cref="IDocumentContext"/></param>
        public TransformationFlyoutViewModel(
            ITransformationSet transformationSet, 
            IDocumentContext documentContext)
        {
            // Only the set is checked for null here; a null document context is allowed and makes
            // UnitSettings fall back to fresh defaults.
            if (transformationSet == null)
            {
                throw new ArgumentNullException("transformationSet");
            }

            this.documentContext = documentContext;
            // The three transformation fields are left empty here; they are filled from this set
            // only when the screen is activated and OnActivate calls Update.
            this.transformationSet = transformationSet;
        }

        #endregion
        
        #region Public

        /// <summary>
        /// Gets or sets the <see cref="ITransformation"/> to represend datum transformation in the flyout.
        /// </summary>
        public ITransformation DatumTransformation
        {
            get
            {
                return this.datumTransformation;
            }

            set
            {
                // Equals skips the notifications when the same instance, or an equal one, is
                // assigned again, so bound controls are not refreshed for nothing.
                if (Equals(this.datumTransformation, value))
                {
                    return;
                }
                
                this.datumTransformation = value;
                this.NotifyOfPropertyChange("DatumTransformation");
                // HasDatumTransformation has no setter of its own, so the view learns of its
                // change only through this second notification.
                this.NotifyOfPropertyChange("HasDatumTransformation");
            }
        }

        /// <summary>
        /// Gets a boolean indicating whether there is datum transformation in the set or not.
        /// </summary>
        public bool HasDatumTransformation
        {
            get
            {
                return this.datumTransformation != null;
            }
        }

        /// <summary>
        /// Gets a boolean indicating whether there is projected transformation in the set or not.
        /// </summary>
        public bool HasProjectedTransformation
        {
            get
            {
                return this.projectedTransformation != null;
            }
        }

        /// <summary>
        /// Gets a boolean indicating whether there is local transformation in the set or not.
        /// </summary>
        public bool HasLocalTransformation
        {
            get
            {
                return this.localTransformation != null;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ITransformation"/> the represent the projected transformation in the flyout.
        /// </summary>
        public ITransformation ProjectedTransformation
        {
            get
            {
                return this.projectedTransformation;
            }

            set
            {
                if (Equals(this.projectedTransformation, value))
                {
                    return;
                }

                this.projectedTransformation = value;
                this.NotifyOfPropertyChange("ProjectedTransformation");
                // HasProjectedTransformation is derived from the field, so it must be raised
                // alongside the property it depends on.
                this.NotifyOfPropertyChange("HasProjectedTransformation");
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ITransformation"/> the is represented as the local transformation in the flyout.
        /// </summary>
        public ITransformation LocalTransformation
        {
            get
            {
                return this.localTransformation;
            }

            set
            {
                if (Equals(this.localTransformation, value))
                {
                    return;
                }

                this.localTransformation = value;
                this.NotifyOfPropertyChange("LocalTransformation");
                // HasLocalTransformation is derived from the field and is refreshed only here.
                this.NotifyOfPropertyChange("HasLocalTransformation");
            }
        }

        /// <summary>
        /// Gets the <see cref="ITransformationSet"/> this flyout is running on.
        /// </summary>
        public ITransformationSet TransformationSet
        {
            get
            {
                return this.transformationSet;
            }
        }

        /// <summary>
        /// Gets a boolean indicating tranformation set is One Step or not.
        /// </summary>
        public bool IsOneStep
        {
            get
            {
                // Update can clear the set to null, so both step-kind flags read false rather than
                // throwing once the flyout has been emptied.
                return this.transformationSet != null && this.transformationSet.TransformationSetKind == TransformationSetKind.OneStep;
            }
        }

        /// <summary>
        /// Gets a boolean indicating tranformation set is Two Step or not.
        /// </summary>
        public bool IsTwoStep
        {
            get
            {
                return this.transformationSet != null &&
                    this.transformationSet.TransformationSetKind == TransformationSetKind.TwoStep;
            }
        }

        /// <summary>
        /// Gets the <see cref="IUnitSettings"/>.
        /// </summary>
        public IUnitSettings UnitSettings
        {
            get
            {
                // With no document context a new default UnitSettings is built on every read, so
                // values show in default units and two reads never return the same instance.
                return this.documentContext == null ?
                     new UnitSettings() : this.documentContext.UnitSettings.Current;
            }
        }

        /// <summary>
        /// Update method for <see cref="TransformationFlyoutViewModel"/>.
        /// </summary>
        /// <param name="newTransformationSet">The <see cref="ITransformationSet"/> to be managed.</param>
        public void Update(ITransformationSet newTransformationSet)
        {
            // Reset local members.
            if (newTransformationSet == null)
            {
                // The set field is written directly because TransformationSet has no setter; its
                // change is announced once after both branches.
                this.transformationSet = null;
                this.DatumTransformation = null;
                this.ProjectedTransformation = null;
                this.LocalTransformation = null;
            }
            else
            {
                // Set local members with the based on the new transformation.
                this.transformationSet = newTransformationSet;
                // The datum and projected steps are cast to ITransformation, so a set whose step
                // is some other type throws InvalidCastException here and leaves the set field
                // already replaced.
                this.DatumTransformation = (ITransformation)newTransformationSet.DatumTransformation;
                this.ProjectedTransformation = (ITransformation)newTransformationSet.ProjectedTransformation;
                this.LocalTransformation = newTransformationSet.LocalTransformation;
            }

            // These notifications are always raised, even when the same set is passed again,
            // because the set field and the step-kind flags are not guarded by an equality check.
            this.NotifyOfPropertyChange("TransformationSet");
            this.NotifyOfPropertyChange("IsOneStep");
            this.NotifyOfPropertyChange("IsTwoStep");
        }

        /// <summary>
        /// When this method is called, <see cref="TransformationFlyoutViewModel"/> knows that it is activating.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            // Passing the stored set back through Update fills the three transformation properties
            // and raises every notification, so a view bound at activation shows the current set.
            this.Update(this.transformationSet);
        }

        /// <summary>
        /// Flyout controllers shall implement this method to hande to be invoked when flyout is closed.
        /// </summary>
        void IInfoFlyoutViewModel.OnClose()
        {
        }
        #endregion


    }
}
