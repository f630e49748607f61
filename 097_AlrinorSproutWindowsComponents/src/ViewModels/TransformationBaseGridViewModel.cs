/*
 * Holds a transformation for a grid view model and keeps its displayed name and last-modified date
 * in step with it. UpdateTransformation passes the new transformation to the base
 * ReplaceDomainObject. The OnReplaceDomainObject override casts the replacement back to
 * ITransformation and calls SetTransformation before the base handling. SetTransformation is
 * virtual; subclasses call this version first and then read Transformation to copy their own
 * parameters.
 */
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Workspace;
    using System;
    using Alrinor.Sprout.Dom.Features;

    /// <summary>
    /// Base grid view model for transformations
    /// </summary>
    public abstract class TransformationBaseGridViewModel : DomainItemViewModel
    {
        #region member fields

        private DateTime lastModified;

        private ITransformation transformation;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="TransformationBaseGridViewModel"/> class.
        /// </summary>
        protected TransformationBaseGridViewModel(DomainItemViewModelContext context, ITransformation transformation)
            : base(context, transformation as IDomainObject)
        {
        }

        /// <summary>
        /// Like the constructor above, this one does not call SetTransformation, so Transformation
        /// stays null and LastModified stays at its default until a subclass calls it, as the
        /// affine view model does.
        /// </summary>
        protected TransformationBaseGridViewModel(DomainItemViewModelContext context, ITransformation transformation, EntityRepresentation entityRepresentation)
            : base(context, transformation as IDomainObject, entityRepresentation)
        {
        }

        protected TransformationBaseGridViewModel(DomainItemViewModelContext context, ITransformation transformation, string name, string toolTip, string imageKey, DateTime datetime)
            : base(context, transformation as IDomainObject, name, toolTip, imageKey, datetime)
        {
            // Of the three constructors, only this one rejects a null transformation, and it does
            // so after the base constructor has already run with it.
            if (transformation == null)
            {
                throw new ArgumentNullException("transformation");
            }
        }

        #region properties
        /// <summary>
        /// Gets the last modified date.
        /// </summary>
        /// <value>
        /// The last modified date.
        /// </value>
        public DateTime LastModified
        {
            get { return lastModified; }

            private set { lastModified = value; }
        }

        protected ITransformation Transformation
        {
            get { return this.transformation; }

            private set { this.transformation = value; }
        }
        #endregion

        /// <summary>
        /// Updates the transformation.
        /// </summary>
        /// <param name="modifiedTransformation">The modified transformation.</param>
        /// <param name="entityRepresentation">The entity representation.</param>
        public void UpdateTransformation(Transformation modifiedTransformation, EntityRepresentation entityRepresentation)
        {
            this.ReplaceDomainObject(modifiedTransformation, entityRepresentation);
        }

        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // Runs before the base handling so the stored transformation, name and date already
            // match the new object; the direct cast throws if the replacement is not an
            // ITransformation, while null passes through and clears the state.
            SetTransformation(((ITransformation)newObject));
            base.OnReplaceDomainObject(oldObject, newObject);
        }

        protected virtual void SetTransformation(ITransformation newTransformation)
        {
            this.Transformation = newTransformation;

            if (this.Transformation == null)
            {
                this.Name = string.Empty;
                this.LastModified = DateTime.MinValue;
                return;
            }

            this.Name = newTransformation.Name;
            // The explicit cast throws an InvalidCastException when the transformation does not
            // implement IMetadataProvider.
            this.LastModified = ((IMetadataProvider)newTransformation).LastModified();
        }
    }
}
