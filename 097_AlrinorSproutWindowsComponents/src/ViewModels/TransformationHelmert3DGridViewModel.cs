#pragma warning disable

namespace Alrinor.Sprout.Windows.Components.ViewModels {
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;
    using System;
    using Alrinor.Sprout.Dom.Features;

    /// <summary>
    /// Represents a Detail view model that displays the Helmert3D transformation as a grid.
    /// </summary>
    public sealed class TransformationHelmert3DGridViewModel : TransformationBaseGridViewModel {

        #region Fields

        private FastLazy<string> heightKind;
        private Vector3D rotation;
        private Vector3D rotationOrigin;
        private Vector3D shift;
        private FastLazy<string> transformationModelKind;
        private double numberOfCommonPoints;
        private double scale;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TransformationHelmert3DGridViewModel"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="transformation">The transformation.</param>
        public TransformationHelmert3DGridViewModel(
            DomainItemViewModelContext context, ITransformation transformation) : base(context, transformation) {

            // This runs after the base constructor, so the base already holds the transformation
            // when the fields are filled.
            this.SetTransformation(transformation);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransformationHelmert3DGridViewModel"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="transformation">The transformation.</param>
        /// <param name="entityRepresentation">The entity representation.</param>
        /// <exception cref="ArgumentNullException"><paramref name="context"/> is <c>null</c>.</exception>
        public TransformationHelmert3DGridViewModel(
            DomainItemViewModelContext context,
            ITransformation transformation,
            EntityRepresentation entityRepresentation) : base(context, transformation, entityRepresentation) {


            this.SetTransformation(transformation);

        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the kind of height define.
        /// </summary>
        public string HeightKind {
            get {
                return this.heightKind.Value;
            }
        }

        /// <summary>
        /// Gets the ModelKind.
        /// </summary>
        public string ModelKind {
            get {
                return this.transformationModelKind.Value;
            }
        }

        /// <summary>
        /// Gets the number of common points.
        /// </summary>
        public double NumberOfCommonPoints {
            get {
                return this.numberOfCommonPoints;
            }
            private set {
                this.numberOfCommonPoints = value;
            }
        }

        /// <summary>
        /// Gets the RotationOriginX (RotationOriginX).
        /// </summary>
        public double RotationOriginX {
            get {
                return this.rotationOrigin.X;
            }
        }

        /// <summary>
        /// Gets the RotationOriginY (RotationOriginY).
        /// </summary>
        public double RotationOriginY {
            get {
                return this.rotationOrigin.Y;
            }
        }

        /// <summary>
        /// Gets the RotationOriginZ (RotationOriginZ).
        /// </summary>
        public double RotationOriginZ {
            get {
                return this.rotationOrigin.Z;
            }
        }

        /// <summary>
        /// Gets the RotationX (Rotation, X).
        /// </summary>
        public double RotationX {
            get {
                return this.rotation.X;
            }
        }

        /// <summary>
        /// Gets the RotationY (Rotation, Y).
        /// </summary>
        public double RotationY {
            get {
                return this.rotation.Y;
            }
        }

        /// <summary>
        /// Gets the RotationZ (Rotation, Z).
        /// </summary>
        public double RotationZ {
            get {
                return this.rotation.Z;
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
        /// Gets the ShiftX (Shift, X).
        /// </summary>
        public double ShiftX {
            get {
                return this.shift.X;
            }
        }

        /// <summary>
        /// Gets the ShiftY (Shift, Y).
        /// </summary>
        public double ShiftY {
            get {
                return this.shift.Y;
            }
        }

        /// <summary>
        /// Gets the ShiftZ (Shift, Z).
        /// </summary>
        public double ShiftZ {
            get {
                return this.shift.Z;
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

            // The base class stores the transformation first, because the checks below read
            // this.Transformation rather than the argument.
            base.SetTransformation(newTransformation);

            // With no transformation, vectors and scalars become NaN and texts become
            // FastLazy.Empty, which clears every grid row instead of keeping values from an
            // earlier transformation.
            if (this.Transformation == null) {
                this.rotation = Vector3D.NaN;
                this.shift = Vector3D.NaN;
                this.rotationOrigin = Vector3D.NaN;
                this.Scale = double.NaN;
                this.heightKind = FastLazy.Empty;
                this.transformationModelKind = FastLazy.Empty;
                this.NumberOfCommonPoints = double.NaN;
                return;
            }

            // Only Helmert3D parameters are accepted; another parameter type, or none, raises an
            // ArgumentException carrying the translation key.
            var transformationParam = this.Transformation.TransformationParam as IHelmert3D;

            if (transformationParam == null) {
                throw new ArgumentException(Properties.Resources.Key_TypeArgumentException, "transformation");
            }

            // The rotation origin is shown only for the two-step rotation around the barycentre
            // model; for any other model kind it is NaN, so the origin cells stay blank.
            this.rotationOrigin = transformationParam.ModelKind == TransformationModelKind.TwoStepsRotationAroundMarycentre ?
                transformationParam.RotationOrigin : Vector3D.NaN;
            this.rotation = transformationParam.Rotation;
            this.shift = transformationParam.Shift;
            this.Scale = transformationParam.Scale;
            // Both texts are lazy translations, resolved only when HeightKind or ModelKind is
            // first read.
            this.heightKind = EnumTranslationProvider.GetLazyTranslation(transformationParam.HeightKind);
            this.transformationModelKind = EnumTranslationProvider.GetLazyTranslation(transformationParam.ModelKind);

            // The count is stored as a double so NaN can mark "none": a null or empty list gives
            // NaN, while 4 pairs gives 4.0.
            this.NumberOfCommonPoints = this.Transformation.ControlPointPairs != null
                                       && this.Transformation.ControlPointPairs.Count > 0
                                       ? this.Transformation.ControlPointPairs.Count
                                       : double.NaN;

        }

        #endregion
    }
}
