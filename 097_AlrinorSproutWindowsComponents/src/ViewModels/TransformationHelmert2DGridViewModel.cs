namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Provides a grid view model class which further simplifies the data binding
    /// to a Helmert 2D transformation. 
    /// </summary>
    public sealed class TransformationHelmert2DGridViewModel : TransformationBaseGridViewModel
    {
        private Alrinor.Sprout.Utility.FastLazy<string> modelKind;
        private Alrinor.Sprout.Math.Vector2D rotationOrigin;
        private Alrinor.Sprout.Math.Vector2D shift;
        private double dxa;
        private double dxb;

        /// <summary>
        /// Initializes a new instance of the TransformationHelmert2DGridViewModel class.
        /// </summary>
        /// <param name="context">The context of the item view model</param>
        /// <param name="transformation">The helmert 2D transformation displayed by this 
        /// view model</param>
        public TransformationHelmert2DGridViewModel(
            DomainItemViewModelContext context,
            Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformation transformation)
            : base(context, transformation)
        {
            // Fields are filled here, after the base constructor, so a non-Helmert 2D
            // transformation makes construction throw and no instance is created.
            this.SetTransformation(transformation);
        }

        /// <summary>
        /// Initializes a new instance of the TransformationHelmert2DGridViewModel class.
        /// </summary>
        /// <param name="context">The context of the item view model</param>
        /// <param name="transformation">The helmert 2D transformation displayed by this 
        /// view model</param>
        /// <param name="entityRepresentation">The entity representation</param>
        public TransformationHelmert2DGridViewModel(
            DomainItemViewModelContext context,
            Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformation transformation,
            Alrinor.Sprout.Dom.Features.EntityRepresentation entityRepresentation)
            : base(context, transformation, entityRepresentation)
        {
            this.SetTransformation(transformation);
        }

        /// <summary>
        /// Gets the shift of the east coordinate.
        /// </summary>
        public double ShiftE
        {
            // East maps to the Y component of the shift vector and north to X, so the axes are
            // swapped relative to the property names; keep ShiftN and OriginN on X.
            get { return this.shift.Y; }
        }
        /// <summary>
        /// Gets the shift of the north coordinate.
        /// </summary>
        public double ShiftN
        {
            get { return this.shift.X; }
        }
        /// <summary>
        /// Gets the easting of the rotation origin.
        /// </summary>
        public double OriginE
        {
            // Same axis mapping as the shift: easting comes from Y, northing from X.
            get { return this.rotationOrigin.Y; }
        }
        /// <summary>
        /// Gets the northing of the rotation origin.
        /// </summary>
        public double OriginN
        {
            get { return this.rotationOrigin.X; }
        }
        /// <summary>
        /// Gets the model kind of the transformation.
        /// </summary>
        public string ModelKind
        {
            // The translation is resolved only when first read, so building many rows costs no
            // lookups until a grid shows this column.
            get { return this.modelKind.Value; }
        }
        /// <summary>
        /// Gets the value of the parameter dxa.
        /// </summary>
        public double Rotation
        {
            get
            {
                return this.dxa;
            }

            private set
            {
                this.dxa = value;
            }
        }
        /// <summary>
        /// Gets the value of the parameter dxb.
        /// </summary>
        public double Scale
        {
            get
            {
                return this.dxb;
            }

            private set
            {
                this.dxb = value;
            }
        }

        /// <summary>
        /// Sets the transformation provided to this view model.
        /// </summary>
        /// <param name="newTransformation">The transformation to set</param>
        protected override void SetTransformation(
            Dom.CoordinateSystems.Transformations.ITransformation newTransformation)
        {
            base.SetTransformation(newTransformation);

            // A null transformation is a valid state rather than an error; every displayed value
            // is reset so nothing stale from an earlier transformation remains.
            if (this.Transformation == null)
            {
                // Set to NaN so that views can show their 
                // "wait" or "no value" representations.
                this.Rotation = double.NaN;
                this.Scale = double.NaN;
                // An empty lazy value stands in for the model kind, so ModelKind can still be read
                // without a null check.
                this.modelKind = Alrinor.Sprout.Utility.FastLazy.Empty;
                this.shift = Math.Vector2D.NaN;
                this.rotationOrigin = Math.Vector2D.NaN;
            }
            else
            {
                // Only the parameters are type-checked, not the transformation itself; any
                // transformation whose parameters are not Helmert 2D is rejected below.
                var helmert2d = this.Transformation.TransformationParam as Dom.CoordinateSystems.Transformations.IHelmert2D;

                if (helmert2d == null)
                {
                    // The base state has already been replaced before this throw, so a failing
                    // call leaves the new transformation set and the old parameter values in the
                    // fields.
                    throw new System.ArgumentException(
                        Properties.Resources.UnsupportedTransformationGridViewModelMessage,
                        Properties.Resources.GridViewModelCreationErrorCaption);
                }

                this.Rotation = helmert2d.Rotation;
                this.Scale = helmert2d.Scale;
                this.modelKind = Alrinor.Sprout.Utility.EnumTranslationProvider.GetLazyTranslation(helmert2d.ModelKind);
                this.shift = helmert2d.Shift;
                this.rotationOrigin = helmert2d.RotationOrigin;
            }
        }
    }
}
