/*
 * Exposes the coefficients and barycentre of a 2D affine transformation as flat read-only numbers
 * for a grid row. The constructor passes the transformation to the base and then calls
 * SetTransformation. SetTransformation lets the base store the transformation and update its name
 * and date, then copies the A and B vectors and the barycentre from the parameter object. A null
 * transformation sets all three to NaN vectors, and any other parameter type throws an
 * ArgumentException.
 */
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Math;
    using System;

    public sealed class TransformationAffine2DGridViewModel : TransformationBaseGridViewModel
    {
        #region member fields

        private Vector3D a;

        private Vector3D b;

        private Vector2D barycentre;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="TransformationAffine2DGridViewModel"/> class.
        /// </summary>
        public TransformationAffine2DGridViewModel(DomainItemViewModelContext context, ITransformation transformation)
            : base(context, transformation)
        {
            SetTransformation(transformation);
        }

        #region properties

        /// <summary>
        /// A0, A1 and A2 read the X, Y and Z components of A in that order; B0 to B2 do the same
        /// for B.
        /// </summary>
        public double A0
        {
            get { return this.a.X; }
        }

        public double A1
        {
            get { return this.a.Y; }
        }

        public double A2
        {
            get { return this.a.Z; }
        }

        public double B0
        {
            get { return this.b.X; }
        }

        public double B1
        {
            get { return this.b.Y; }
        }

        public double B2
        {
            get { return this.b.Z; }
        }

        public double BarycentreX
        {
            get { return this.barycentre.X; }
        }

        public double BarycentreY
        {
            get { return this.barycentre.Y; }
        }

        #endregion

        protected override void SetTransformation(ITransformation newTransformation)
        {
            base.SetTransformation(newTransformation);

            if (this.Transformation == null)
            {
                this.a = Vector3D.NaN;
                this.b = Vector3D.NaN;
                this.barycentre = Vector2D.NaN;
                return;
            }

            // Reads the stored Transformation rather than the argument; a parameter object that is
            // not IAffine2D becomes null here, and the exception then leaves the earlier vectors
            // in place.
            var affine2DTransformationParam = Transformation.TransformationParam as IAffine2D;
            if (affine2DTransformationParam != null)
            {
                a = affine2DTransformationParam.A;
                b = affine2DTransformationParam.B;
                barycentre = affine2DTransformationParam.Barycentre;
            }
            else
            {
                throw new ArgumentException(Properties.Resources.DomainStrings.ViewModel_Transformation_InvalidType, "Transformation");
            }
        }
    }
}
