#pragma warning disable

namespace Alrinor.Sprout.Windows.Components.ViewModels {
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;
    using System;
    using Alrinor.Sprout.Dom.Features;

    /// <summary>
    /// Represents a Detail view model that displays the Hybrid3D transformation as a grid.
    /// </summary>
    public sealed class TransformationHybrid3DGridViewModel : TransformationBaseGridViewModel {

        #region Fields

        private Vector2D barycentre;
        private FastLazy<string> heightKind;
        private Vector2D rotationOrigin;
        private Vector2D shift;
        private FastLazy<string> transformationModelKind;
        private double rotation;
        private double scale;
        private double a;
        private double b;
        private double c;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TransformationHybrid3DGridViewModel"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="transformation">The transformation.</param>
        public TransformationHybrid3DGridViewModel(
            DomainItemViewModelContext context, ITransformation transformation) : base(context, transformation) {

            // SetTransformation runs after the base constructor, so the base already holds the
            // transformation when the fields are filled.
            this.SetTransformation(transformation);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransformationHybrid3DGridViewModel" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="transformation">The transformation.</param>
        /// <param name="entityRepresentation">The entity representation.</param>
        /// <exception cref="ArgumentNullException"><paramref name="context"/> is <c>null</c>.</exception>
        public TransformationHybrid3DGridViewModel(
            DomainItemViewModelContext context,
            ITransformation transformation,
            EntityRepresentation entityRepresentation) : base(context, transformation, entityRepresentation) {

            this.SetTransformation(transformation);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the ShiftE (Shift, E).
        /// </summary>
        public double ShiftE {
            // North/East naming maps N to the vector's X and E to its Y, so ShiftE reads Y and
            // ShiftN reads X; swapping them transposes the displayed shift.
            get {
                return this.shift.Y;
            }
        }

        /// <summary>
        /// Gets the ShiftN (Shift, N).
        /// </summary>
        public double ShiftN {
            get {
                return this.shift.X;
            }
        }

        /// <summary>
        /// Gets the RotationOriginE.
        /// </summary>
        public double OriginE {
            get {
                return this.rotationOrigin.Y;
            }
        }

        /// <summary>
        /// Gets the RotationOriginN.
        /// </summary>
        public double OriginN {
            // Same mapping as the shift: N is X and E is Y of the rotation origin.
            get {
                return this.rotationOrigin.X;
            }
        }

        /// <summary>
        /// Gets the Model kind.
        /// </summary>
        public string ModelKind {
            get {
                return this.transformationModelKind.Value;
            }
        }

        /// <summary>
        /// Gets the rotation.
        /// </summary>
        public double Rotation {
            get {
                return this.rotation;
            }
            private set {
                this.rotation = value;
            }
        }

        /// <summary>
        /// Gets the scale.
        /// </summary>
        public double Scale {
            get {
                return this.scale;
            }
            private set {
                this.scale = value;
            }
        }

        /// <summary>
        /// Gets the approximation constant a.
        /// </summary>
        public double A {
            get {
                return this.a;
            }
            private set {
                this.a = value;
            }
        }

        /// <summary>
        /// Gets the approximation constant b.
        /// </summary>
        public double B {
            get {
                return this.b;
            }
            private set {
                this.b = value;
            }
        }

        /// <summary>
        /// Gets the approximation constant c.
        /// </summary>
        public double C {
            get {
                return this.c;
            }
            private set {
                this.c = value;
            }
        }

        /// <summary>
        /// Gets the barycentre.
        /// </summary>
        public double BarycentreX {
            get {
                return this.barycentre.X;
            }
        }

        /// <summary>
        /// Gets the barycentre Y.
        /// </summary>
        public double BarycentreY {
            get {
                return this.barycentre.Y;
            }
        }

        /// <summary>
        /// Gets the kind of height define.
        /// </summary>
        public string HeightKind {
            get {
                return this.heightKind.Value;
            }
        } 

        #endregion

        #region Methods

        /// <summary>
        /// Sets the current transformation.
        /// </summary>
        /// <param name="newTransformation">The new transformation.</param>
        /// <exception cref="ArgumentException">Non-supported transformation type exception replaced with TypeArgumentException.</exception>
        protected override void SetTransformation(ITransformation newTransformation) {

            // The base class must store the transformation first, because every check below reads
            // this.Transformation rather than the parameter.
            base.SetTransformation(newTransformation);

            // With no transformation, every numeric field becomes NaN and every text becomes
            // FastLazy.Empty, so the grid can show blank cells instead of stale values from an
            // earlier transformation.
            if (this.Transformation == null) {
                this.rotationOrigin = Vector2D.NaN;
                this.shift = Vector2D.NaN;
                this.Rotation = double.NaN;
                this.Scale = double.NaN;
                this.transformationModelKind = FastLazy.Empty;
                this.A = double.NaN;
                this.B = double.NaN;
                this.C = double.NaN;
                this.barycentre = Vector2D.NaN;
                this.heightKind = FastLazy.Empty;
                return;
            }

            // Only Hybrid3D parameters are accepted; any other parameter type, including a missing
            // one, raises an ArgumentException rather than showing an empty grid.
            var transformationParam = this.Transformation.TransformationParam as IHybrid3D;

            if (transformationParam == null) {
                throw new ArgumentException(Properties.Resources.Key_TypeArgumentException, "transformation");
            }

            // The hybrid model is displayed only when its position part is a 2D Helmert and its
            // height part is a 1D approximation.
            var helmert2D = transformationParam.PositionTransformation as IHelmert2D;
            var approx1D = transformationParam.HeightTransformation as IApprox1D;

            // If either part has another type, the whole transformation is rejected, because no
            // field below could be filled consistently.
            if (helmert2D == null || approx1D == null) {
                throw new ArgumentException(Properties.Resources.Key_TypeArgumentException, "transformation");
            }

            // The translation is lazy, so the enum is turned into text only when HeightKind is
            // first read by the grid.
            this.heightKind = EnumTranslationProvider.GetLazyTranslation(transformationParam.HeightKind);

            this.rotationOrigin = helmert2D.RotationOrigin;
            this.Rotation = helmert2D.Rotation;
            this.shift = helmert2D.Shift;
            this.Scale = helmert2D.Scale;
            this.transformationModelKind = EnumTranslationProvider.GetLazyTranslation(helmert2D.ModelKind);

            // The height part supplies the constants a, b and c together with the barycentre they
            // are referred to; all four come from the same approx1D instance.
            this.A = approx1D.A;
            this.B = approx1D.B;
            this.C = approx1D.C;
            this.barycentre = approx1D.Barycentre;
        }

        #endregion
    }
}
