using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.ComponentModel.ViewModels;
using ComponentModelResources = Alrinor.Sprout.ComponentModel.Properties.Resources;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(Helmert3DMetadata))]
    public class Helmert3DViewModel : TransformationParamViewModel, IValidationRuleProvider, IHelmert3D
    {
        private Lazy<EnumViewModel> modelKindViewModel;
        private TransformationModelKind modelKind;
        private Lazy<EnumViewModel> heightKindViewModel;
        private HeightKind heightKind;
        private Vector3D rotationOrigin;
        private Vector3D rotation;
        private Vector3D shift;
        private double scale;
        private Vector3D standardDeviationRotationOrigin;
        private Vector3D standardDeviationRotation;
        private Vector3D standardDeviationShift;
        private double standardDeviationScale;

        public bool HasRotationOrigin
        {
            get { return modelKind == TransformationModelKind.RotationOrigin3DHelmert; }
        }

        public double RotationOriginX
        {
            get { return rotationOrigin.X; }
            set
            {
                rotationOrigin.X = value;
            }
        }

        public double RotationOriginY
        {
            get { return rotationOrigin.Y; }
            set
            {
                rotationOrigin.Y = value;
            }
        }

        public double RotationOriginZ
        {
            get { return rotationOrigin.Z; }
            set
            {
                rotationOrigin.Z = value;
            }
        }

        public double RotationX
        {
            get { return rotation.X; }
            set
            {
                rotation.X = value;
            }
        }

        public double RotationY
        {
            get { return rotation.Y; }
            set
            {
                rotation.Y = value;
            }
        }

        public double RotationZ
        {
            get { return rotation.Z; }
            set
            {
                rotation.Z = value;
            }
        }

        public double ShiftX
        {
            get { return shift.X; }
            set
            {
                shift.X = value;
            }
        }

        public double ShiftY
        {
            get { return shift.Y; }
            set
            {
                shift.Y = value;
            }
        }

        public double ShiftZ
        {
            get { return shift.Z; }
            set
            {
                shift.Z = value;
            }
        }

        public double StandardDeviationRotationOriginX { get { return StandardDeviationRotationOrigin.X; } }
        public double StandardDeviationRotationOriginY { get { return StandardDeviationRotationOrigin.Y; } }
        public double StandardDeviationRotationOriginZ { get { return StandardDeviationRotationOrigin.Z; } }
        public double StandardDeviationRotationX { get { return StandardDeviationRotation.X; } }
        public double StandardDeviationRotationY { get { return StandardDeviationRotation.Y; } }
        public double StandardDeviationRotationZ { get { return StandardDeviationRotation.Z; } }
        public double StandardDeviationShiftX { get { return StandardDeviationShift.X; } }
        public double StandardDeviationShiftY { get { return StandardDeviationShift.Y; } }
        public double StandardDeviationShiftZ { get { return StandardDeviationShift.Z; } }

        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            yield return ValidationRuleContainer.NotNaN(this, () => RotationOriginX);
            yield return ValidationRuleContainer.NotNaN(this, () => RotationOriginY);
            yield return ValidationRuleContainer.NotNaN(this, () => RotationOriginZ);
            yield return ValidationRuleContainer.NotNaN(this, () => RotationX);
            yield return ValidationRuleContainer.NotNaN(this, () => RotationY);
            yield return ValidationRuleContainer.NotNaN(this, () => RotationZ);
            yield return ValidationRuleContainer.NotNaN(this, () => ShiftX);
            yield return ValidationRuleContainer.NotNaN(this, () => ShiftY);
            yield return ValidationRuleContainer.NotNaN(this, () => ShiftZ);
            yield return ValidationRuleContainer.NotNaN(this, () => Scale);
            yield return ValidationRuleContainer.Simple(this, () => ModelKind, ValidateModelKind);
            yield return ValidationRuleContainer.Simple(this, () => HeightKind, ValidateHeightKind);
        }

        private string ValidateHeightKind()
        {
            if (HeightKind == HeightKind.Undefined)
            {
                return ComponentModelResources.ValidationRule_Must_Be_Set;
            }

            return null;
        }

        private string ValidateModelKind()
        {
            if (ModelKind == TransformationModelKind.Undefined)
            {
                return ComponentModelResources.ValidationRule_Must_Be_Set;
            }

            return null;
        }

        public Helmert3DViewModel(Helmert3D boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }
            BoxedObject = boxedObject;
        }

        protected Helmert3DViewModel()
        {
            modelKind = TransformationModelKind.RotationOrigin3DHelmert;
            scale = 1;
            standardDeviationRotationOrigin = Vector3D.NaN;
            standardDeviationRotation = Vector3D.NaN;
            standardDeviationShift = Vector3D.NaN;
            standardDeviationScale = double.NaN;
            modelKindViewModel = new Lazy<EnumViewModel>(CreateModelKindViewModel);
            heightKindViewModel = new Lazy<EnumViewModel>(CreateHeightKindViewModel);
        }

        public EnumViewModel ModelKindViewModel
        {
            get { return modelKindViewModel.Value; }
        }

        public TransformationModelKind ModelKind
        {
            get
            {
                return modelKind;
            }
            set
            {
                modelKind = value;
                RaisePropertyChangedEvent("ModelKind");
                RaisePropertyChangedEvent("HasRotationOrigin");

                if (modelKindViewModel.IsValueCreated)
                {
                    modelKindViewModel.Value.Value = modelKind;
                }
            }
        }

        public EnumViewModel HeightKindViewModel
        {
            get { return heightKindViewModel.Value; }
        }

        public HeightKind HeightKind
        {
            get
            {
                return heightKind;
            }
            set
            {
                heightKind = value;
                RaisePropertyChangedEvent("HeightKind");

                if (heightKindViewModel.IsValueCreated)
                {
                    heightKindViewModel.Value.Value = heightKind;
                }
            }
        }

        public Vector3D RotationOrigin
        {
            get
            {
                return rotationOrigin;
            }
            set
            {
                if (Equals(value, rotationOrigin))
                {
                    return;
                }
                rotationOrigin = value;
                RaisePropertyChangedEvent("RotationOrigin");
            }
        }

        public Vector3D Rotation
        {
            get
            {
                return rotation;
            }
            set
            {
                if (Equals(value, rotation))
                {
                    return;
                }
                rotation = value;
                RaisePropertyChangedEvent("Rotation");
            }
        }

        public Vector3D Shift
        {
            get
            {
                return shift;
            }
            set
            {
                if (Equals(value, shift))
                {
                    return;
                }
                shift = value;
                RaisePropertyChangedEvent("Shift");
            }
        }

        public double Scale
        {
            get
            {
                return scale;
            }
            set
            {
                if (Equals(value, scale))
                {
                    return;
                }
                scale = value;
                RaisePropertyChangedEvent("Scale");
            }
        }

        public Vector3D StandardDeviationRotationOrigin
        {
            get
            {
                return standardDeviationRotationOrigin;
            }
            set
            {
                if (Equals(value, standardDeviationRotationOrigin))
                {
                    return;
                }
                standardDeviationRotationOrigin = value;
                RaisePropertyChangedEvent("StandardDeviationRotationOrigin");
            }
        }

        public Vector3D StandardDeviationRotation
        {
            get
            {
                return standardDeviationRotation;
            }
            set
            {
                if (Equals(value, standardDeviationRotation))
                {
                    return;
                }
                standardDeviationRotation = value;
                RaisePropertyChangedEvent("StandardDeviationRotation");
            }
        }

        public Vector3D StandardDeviationShift
        {
            get
            {
                return standardDeviationShift;
            }
            set
            {
                if (Equals(value, standardDeviationShift))
                {
                    return;
                }
                standardDeviationShift = value;
                RaisePropertyChangedEvent("StandardDeviationShift");
            }
        }

        public double StandardDeviationScale
        {
            get
            {
                return standardDeviationScale;
            }
            set
            {
                if (object.Equals(value, standardDeviationScale))
                {
                    return;
                }
                standardDeviationScale = value;
                RaisePropertyChangedEvent("StandardDeviationScale");
            }
        }

        public bool Equals(IHelmert3D other)
        {
            return Helmert3DMetadata.AreEqual(this, other);
        }

        private void UpdateModelKind(object sender, PropertyChangedEventArgs e)
        {
            modelKind = (TransformationModelKind)modelKindViewModel.Value.Value;
            RaisePropertyChangedEvent("ModelKind");
            RaisePropertyChangedEvent("HasRotationOrigin");
        }

        private EnumViewModel CreateModelKindViewModel()
        {
            EnumViewModel viewModel = new EnumViewModel(typeof(TransformationModelKind), modelKind);
            viewModel.PropertyChanged += UpdateModelKind;
            return viewModel;
        }

        private void UpdateHeightKind(object sender, PropertyChangedEventArgs e)
        {
            heightKind = (HeightKind)heightKindViewModel.Value.Value;
            RaisePropertyChangedEvent("HeightKind");
        }

        private EnumViewModel CreateHeightKindViewModel()
        {
            EnumViewModel viewModel = new EnumViewModel(typeof(HeightKind), heightKind);
            viewModel.PropertyChanged += UpdateHeightKind;
            return viewModel;
        }
    }
}
