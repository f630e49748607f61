namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Provides a grid view model class which further simplifies the data binding
    /// to an affine collocation 3D transformation. 
    /// </summary>
    public sealed class TransformationAffineCollocation3DGridViewModel : TransformationBaseGridViewModel
    {
        private Alrinor.Sprout.Math.Matrix3D a;
        private Alrinor.Sprout.Math.Vector3D b;
        private double characteristicDistance;
        private string heightKind;
        private double lambda0;
        private int observationCount;
        private double phi0;
        private int positionCount;
        private double sigHeight;
        private double sigPosition;
        private Alrinor.Sprout.Math.Vector3D translation;

        /// <summary>
        /// Initializes a new instance of the TransformationAffineCollocation3DGridViewModel class.
        /// </summary>
        /// <param name="context">The context of the item view model</param>
        /// <param name="transformation">The 3d affine transformation displayed by this 
        /// view model</param>
        /// <param name="entityRepresentation">The entity representation</param>
        public TransformationAffineCollocation3DGridViewModel(
            DomainItemViewModelContext context,
            Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformation transformation,
            Alrinor.Sprout.Dom.Features.EntityRepresentation entityRepresentation)
            : base(context, transformation, entityRepresentation)
        {
            // This view model has only the constructor with an entity representation; wrong
            // parameter types make it throw here.
            this.SetTransformation(transformation);
        }

        /// <summary>
        /// Gets the element A11 of the matrix A.
        /// </summary>
        public double A11
        {
            // Only the first two columns of each row of A are exposed; M13, M23 and M33 are not
            // bound.
            get { return this.a.M11; }
        }

        /// <summary>
        /// Gets the element A12 of the matrix A.
        /// </summary>
        public double A12
        {
            get { return this.a.M12; }
        }

        /// <summary>
        /// Gets the element A21 of the matrix A.
        /// </summary>
        public double A21
        {
            get { return this.a.M21; }
        }

        /// <summary>
        /// Gets the element A22 of the matrix A.
        /// </summary>
        public double A22
        {
            get { return this.a.M22; }
        }

        /// <summary>
        /// Gets the element A31 of the matrix A.
        /// </summary>
        public double A31
        {
            get { return this.a.M31; }
        }

        /// <summary>
        /// Gets the element A32 of the matrix A.
        /// </summary>
        public double A32
        {
            get { return this.a.M32; }
        }

        /// <summary>
        /// Gets the X component of the vector B.
        /// </summary>
        public double B0
        {
            // B0, B1 and B2 take their zero-based suffixes from the X, Y and Z components.
            get { return this.b.X; }
        }

        /// <summary>
        /// Gets the Y component of the vector B.
        /// </summary>
        public double B1
        {
            get { return this.b.Y; }
        }

        /// <summary>
        /// Gets the Z component of the vector B.
        /// </summary>
        public double B2
        {
            get { return this.b.Z; }
        }


        /// <summary>
        /// Gets the translation along the x axis.
        /// </summary>
        public double TranslationX
        {
            get { return this.translation.X; }
        }

        /// <summary>
        /// Gets the translation along the y axis.
        /// </summary>
        public double TranslationY
        {
            get { return this.translation.Y; }
        }

        /// <summary>
        /// Gets the translation in z axis.
        /// </summary>
        public double TranslationZ
        {
            get { return this.translation.Z; }
        }

        /// <summary>
        /// Gets the translated height kind.
        /// </summary>
        public string HeightKind
        {
            // Unlike the other grid view models, the height kind is translated eagerly when the
            // transformation is set and stored as a plain string.
            get { return this.heightKind; }
        }

        /// <summary>
        /// Gets the latitude of origin.
        /// </summary>
        public double LatitudeOfOrigin
        {
            // Phi0 is shown as latitude and Lambda0 as longitude, in whatever unit the parameters
            // carry.
            get { return this.phi0; }
        }

        /// <summary>
        /// Gets the longitude of origin.
        /// </summary>
        public double LongitudeOfOrigin
        {
            get { return this.lambda0; }
        }

        /// <summary>
        /// Gets the sigma of the position.
        /// </summary>
        public double SigPosition
        {
            get { return this.sigPosition; }
        }

        /// <summary>
        /// Gets the sigma of the height.
        /// </summary>
        public double SigHeight
        {
            get { return this.sigHeight; }
        }

        /// <summary>
        /// Gets the characteristic distance.
        /// </summary>
        public double CharacteristicDistance
        {
            get { return this.characteristicDistance; }
        }

        /// <summary>
        /// Gets the number of observations.
        /// </summary>
        public int ObservationCount
        {
            // Counts have no NaN, so the no-value state shows them as zero and a view cannot tell
            // "none" from an actual count of zero.
            get { return this.observationCount; }
        }

        /// <summary>
        /// Gets the number of positions.
        /// </summary>
        public int PositionCount
        {
            get { return this.positionCount; }
        }

        /// <summary>
        /// Sets the transformation provided to this view model.
        /// </summary>
        /// <param name="newTransformation">The transformation to set</param>
        protected override void SetTransformation(
            Dom.CoordinateSystems.Transformations.ITransformation newTransformation)
        {
            base.SetTransformation(newTransformation);

            // A null transformation resets every value so a view can show its waiting or empty
            // state instead of old numbers.
            if (this.Transformation == null)
            {
                // Set to NaN so that views can show their 
                // "wait" or "no value" representations.
                this.a = Alrinor.Sprout.Math.Matrix3D.NaN;
                this.b = Alrinor.Sprout.Math.Vector3D.NaN;
                this.characteristicDistance = double.NaN;
                // The height kind is an empty string instead of a lazy value, since this class
                // stores the translated text directly.
                this.heightKind = string.Empty;
                this.lambda0 = double.NaN;
                // Integer counts fall back to zero because NaN only exists for floating-point
                // types.
                this.observationCount = 0;
                this.phi0 = double.NaN;
                this.positionCount = 0;
                this.sigHeight = double.NaN;
                this.sigPosition = double.NaN;
                this.translation = Sprout.Math.Vector3D.NaN;
            }
            else
            {
                var transformationParameters = this.Transformation.TransformationParam;
                var affine3d = transformationParameters
                    as Dom.CoordinateSystems.Transformations.IAffineCollocation3D;

                // Parameters of any other kind are rejected; the base has already accepted the new
                // transformation by the time this throws.
                if (affine3d == null)
                {
                    throw new System.ArgumentException(
                        Properties.Resources.UnsupportedTransformationGridViewModelMessage,
                        Properties.Resources.GridViewModelCreationErrorCaption);
                }

                this.a = affine3d.A;
                this.b = affine3d.B;
                this.characteristicDistance = affine3d.CharacteristicDistance;
                // The translation is looked up once here, so a later change of UI language is not
                // reflected until the transformation is set again.
                this.heightKind = Alrinor.Sprout.Utility.EnumTranslationProvider.GetTranslation(affine3d.HeightKind);
                this.lambda0 = affine3d.Lambda0;
                this.observationCount = affine3d.ObservationCount;
                this.phi0 = affine3d.Phi0;
                this.positionCount = affine3d.PositionCount;
                this.sigHeight = affine3d.SigHeight;
                this.sigPosition = affine3d.SigPosition;
                this.translation = affine3d.Translation;
            }
        }
    }
}
