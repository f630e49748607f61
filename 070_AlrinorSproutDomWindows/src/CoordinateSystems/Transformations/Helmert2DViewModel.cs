#region Using Directives

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

#endregion

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations {
    /// <summary>
    ///   This class defines the view model for the
    ///   <see cref="T:Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Helmert2D"/> domain object.
    /// </summary>
    /// <seealso cref="T:Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Helmert2D"/>
    [MetadataType(typeof(Helmert2DMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class Helmert2DViewModel : TransformationParamViewModel, IHelmert2D, IValidationRuleProvider {
        private Lazy<EnumViewModel> modelKindViewModel;
        private TransformationModelKind modelKind;
        private Vector2D rotationOrigin;
        private Double rotation;
        private Vector2D shift;
        private Double scale;
        private Vector2D standardDeviationRotationOrigin;
        private Double standardDeviationRotation;
        private Vector2D standardDeviationShift;
        private Double standardDeviationScale;

        public Double OriginE {
            get => this.rotationOrigin.Y;
            set => this.rotationOrigin.Y = value;
        }

        public Double OriginN {
            get => this.rotationOrigin.X;
            set => this.rotationOrigin.X = value;
        }

        public Double ShiftE {
            get => this.shift.Y;
            set => this.shift.Y = value;
        }

        public Double ShiftN {
            get => this.shift.X;
            set => this.shift.X = value;
        }

        public Double StandardDeviationOriginE {
            get => this.StandardDeviationRotationOrigin.Y;
        }

        public Double StandardDeviationOriginN {
            get => this.StandardDeviationRotationOrigin.X;
        }

        public Double StandardDeviationShiftE {
            get => this.standardDeviationShift.Y;
        }

        public Double StandardDeviationShiftN {
            get => this.StandardDeviationShift.X;
        }

        #region Implements  IValidationRuleProvider

        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules() {
            yield return ValidationRuleContainer.NotNaN(this, () => this.Rotation);
            yield return ValidationRuleContainer.NotNaN(this, () => this.OriginE);
            yield return ValidationRuleContainer.NotNaN(this, () => this.OriginN);
            yield return ValidationRuleContainer.NotNaN(this, () => this.ShiftE);
            yield return ValidationRuleContainer.NotNaN(this, () => this.ShiftN);
            yield return ValidationRuleContainer.Simple<TransformationModelKind>(this, () => this.ModelKind, this.ValidateModelKind);
        }

        private string ValidateModelKind() {
            if (this.ModelKind == default) {
                return Alrinor.Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Set;
            }
            return null;
        }
        #endregion Implements  IValidationRuleProvider

        /// <summary>
        ///   Initializes a new instance of this view model with the
        ///   specified metadata/domain object.
        /// </summary>
        /// <param name="boxedObject">
        ///   The transformation param domain object for which to create
        ///   a new view model.
        /// </param>
        public Helmert2DViewModel(Helmert2D boxedObject) : this() {
            if (boxedObject == null) {
                throw new ArgumentNullException(Properties.Resources.Exception_Cannot_Initialize_Parameter);
            }
            base.BoxedObject = boxedObject;
        }

        /// <summary>
        ///   Prevents a default instance of the <see cref="T:Helmert2DViewModel"/> class from
        ///   being created.
        /// </summary>
        protected Helmert2DViewModel() {
            this.modelKind = TransformationModelKind.Helmert2D;
            this.scale = 1;
            this.standardDeviationRotationOrigin = Vector2D.NaN;
            this.standardDeviationRotation = Double.NaN;
            this.standardDeviationShift = Vector2D.NaN;
            this.standardDeviationScale = Double.NaN;

            this.modelKindViewModel = new Lazy<EnumViewModel>(this.CreateModelKindViewModel);
        }

        /// <summary>
        ///   Gets the view model for <see cref="P:ModelKind"/>.
        /// </summary>
        /// <value>The view model for <see cref="P:ModelKind"/></value>
        public EnumViewModel ModelKindViewModel {
            get {
                return this.modelKindViewModel.Value;
            }
        }

        /// <summary>
        ///   Gets or sets the transformation's model kind.
        /// </summary>
        /// <value>The model kind.</value>
        public TransformationModelKind ModelKind {
            get {
                return this.modelKind;
            }
            set {
                this.modelKind = value;
                this.RaisePropertyChangedEvent("ModelKind");
                if (this.modelKindViewModel.IsValueCreated) {
                    this.modelKindViewModel.Value.Value = this.modelKind;
                }
            }
        }

        /// <summary>
        ///   Gets or sets the rotation origin. The origin of the coordinate system of the shift.
        /// </summary>
        /// <value>The rotation origin.</value>
        public Vector2D RotationOrigin {
            get {
                return this.rotationOrigin;
            }
            set {
                if (!object.Equals(value, this.rotationOrigin)) {
                    this.rotationOrigin = value;
                    this.RaisePropertyChangedEvent("RotationOrigin");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the rotation angle. The rotation angle of the transformation. Clockwise or counter clockwise.
        /// </summary>
        /// <value>The rotation in radians.</value>
        public Double Rotation {
            get {
                return this.rotation;
            }
            set {
                if (object.Equals(value, this.rotation)) {
                    return;
                }

                this.rotation = value;
                this.RaisePropertyChangedEvent("Rotation");
            }
        }

        /// <summary>
        ///   Gets or sets the shift. The 2D translation of the transformation.
        /// </summary>
        /// <value>The shift.</value>
        public Vector2D Shift {
            get {
                return this.shift;
            }
            set {
                if (!object.Equals(value, this.shift)) {
                    this.shift = value;
                    this.RaisePropertyChangedEvent("Shift");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the scale. The scale factor of the transformation.
        /// </summary>
        /// <value>The scale factor.</value>
        public Double Scale {
            get {
                return this.scale;
            }
            set {
                if (!object.Equals(value, this.scale)) {
                    this.scale = value;
                    this.RaisePropertyChangedEvent("Scale");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the rotation origin std dev. The standard deviation of the rotation origin.
        /// </summary>
        /// <value>The standard deviation in meters.</value>
        public Vector2D StandardDeviationRotationOrigin {
            get {
                return this.standardDeviationRotationOrigin;
            }
            set {
                if (!object.Equals(value, this.standardDeviationRotationOrigin)) {
                    this.standardDeviationRotationOrigin = value;
                    this.RaisePropertyChangedEvent("StandardDeviationRotationOrigin");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the rotation std dev. The standard deviation of the rotation angle.
        /// </summary>
        /// <value>The standard deviation in radians.</value>
        public Double StandardDeviationRotation {
            get {
                return this.standardDeviationRotation;
            }
            set {
                if (object.Equals(value, this.standardDeviationRotation)) {
                    return;
                }

                this.standardDeviationRotation = value;
                this.RaisePropertyChangedEvent("StandardDeviationRotation");
            }
        }

        /// <summary>
        ///   Gets or sets the shift std dev. The standard deviation of the shift.
        /// </summary>
        /// <value>The standard deviation in meters.</value>
        public Vector2D StandardDeviationShift {
            get {
                return this.standardDeviationShift;
            }
            set {
                if (!object.Equals(value, this.standardDeviationShift)) {
                    this.standardDeviationShift = value;
                    this.RaisePropertyChangedEvent("StandardDeviationShift");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the scale std dev. The standard deviation of the scale factor.
        /// </summary>
        /// <value>The standard deviation of the scale factor.</value>
        public Double StandardDeviationScale {
            get {
                return this.standardDeviationScale;
            }
            set {
                if (object.Equals(value, this.standardDeviationScale)) {
                    return;
                }

                this.standardDeviationScale = value;
                this.RaisePropertyChangedEvent("StandardDeviationScale");
            }
        }

        #region Implements  IEquatable<IHelmert2D>

        public Boolean Equals(IHelmert2D other) {
            return Helmert2DMetadata.AreEqual(this, other);
        }
        #endregion Implements  IEquatable<IHelmert2D>

        private void UpdateModelKind(Object sender, PropertyChangedEventArgs e) {
            this.modelKind = (TransformationModelKind)this.modelKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent("ModelKind");
        }

        private EnumViewModel CreateModelKindViewModel() {
            var result = new EnumViewModel(typeof(TransformationModelKind), this.modelKind);
            result.PropertyChanged += this.UpdateModelKind;
            return result;
        }
    }
}
