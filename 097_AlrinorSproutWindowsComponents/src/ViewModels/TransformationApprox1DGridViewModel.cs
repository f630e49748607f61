namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Provides a grid view model class which further simplifies the data binding
    /// to an approx 1D transformation. 
    /// </summary>
    public sealed class TransformationApprox1DGridViewModel : TransformationBaseGridViewModel
    {
        private double a;
        private double b;
        private Alrinor.Sprout.Math.Vector2D barycentre;
        private double c;
        private Alrinor.Sprout.Utility.FastLazy<string> heightKind;

        /// <summary>
        /// Initializes a new instance of the TransformationApprox1DGridViewModel class.
        /// </summary>
        /// <param name="context">The context of the item view model</param>
        /// <param name="transformation">The approx 1D transformation displayed to the user.
        /// </param>
        public TransformationApprox1DGridViewModel(
            DomainItemViewModelContext context,
            Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformation transformation)
            : base(context, transformation)
        {
            // Runs after the base constructor; parameters that are not approx 1D make construction
            // fail with an ArgumentException.
            this.SetTransformation(transformation);
        }

        /// <summary>
        /// Initializes a new instance of the TransformationApprox1DGridViewModel class.
        /// </summary>
        /// <param name="context">The context of the item view model</param>
        /// <param name="transformation">The approx 1D transformation 
        /// displayed to the user.</param>
        /// <param name="entityRepresentation">The entity representation.</param>
        public TransformationApprox1DGridViewModel(
            DomainItemViewModelContext context,
            Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformation transformation,
            Alrinor.Sprout.Dom.Features.EntityRepresentation entityRepresentation)
            : base(context, transformation, entityRepresentation)
        {
            this.SetTransformation(transformation);
        }

        /// <summary>
        /// Gets the A parameter.
        /// </summary>
        public double A
        {
            get { return this.a; }
        }

        /// <summary>
        /// Gets the B parameter.
        /// </summary>
        public double B
        {
            get { return this.b; }
        }

        /// <summary>
        /// Gets the C parameter.
        /// </summary>
        public double C
        {
            get { return this.c; }
        }

        /// <summary>
        /// Gets the barycentre X
        /// </summary>
        public double BarycentreX
        {
            // X and Y are exposed as they are stored, without the east/north swap used by the
            // Helmert 2D view model.
            get { return this.barycentre.X; }
        }

        /// <summary>
        /// Gets the barycentre Y
        /// </summary>
        public double BarycentreY
        {
            get { return this.barycentre.Y; }
        }

        /// <summary>
        /// Gets the translated height kind.
        /// </summary>
        public string HeightKind
        {
            // The translation is deferred until the property is read.
            get { return this.heightKind.Value; }
        }

        /// <summary>
        /// Sets the transformation provided to this view model.
        /// </summary>
        /// <param name="newTransformation">The transformation to set</param>
        protected override sealed void SetTransformation(
            Dom.CoordinateSystems.Transformations.ITransformation newTransformation)
        {
            base.SetTransformation(newTransformation);

            // A missing transformation is shown as "no value" rather than rejected, and every
            // field is reset.
            if (this.Transformation == null)
            {
                // Set to NaN so that views can show their 
                // "wait" or "no value" representations.
                this.a = double.NaN;
                this.b = double.NaN;
                this.c = double.NaN;
                this.barycentre = Sprout.Math.Vector2D.NaN;
                // An empty lazy value keeps HeightKind readable with no null check while nothing
                // is set.
                this.heightKind = Alrinor.Sprout.Utility.FastLazy.Empty;
            }
            else
            {
                var transformationParameters = this.Transformation.TransformationParam;
                var gcih1d = transformationParameters as Dom.CoordinateSystems.Transformations.IApprox1D;

                if (gcih1d == null)
                {
                    // Base state is already updated when this throws, so the view model is left
                    // holding a transformation whose values were not copied.
                    throw new System.ArgumentException(
                        Properties.Resources.UnsupportedTransformationGridViewModelMessage,
                        Properties.Resources.GridViewModelCreationErrorCaption);
                }

                this.a = gcih1d.A;
                this.b = gcih1d.B;
                this.c = gcih1d.C;
                this.barycentre = gcih1d.Barycentre;
                this.heightKind = Alrinor.Sprout.Utility.EnumTranslationProvider.GetLazyTranslation(gcih1d.HeightKind);
            }
        }
    }
}
