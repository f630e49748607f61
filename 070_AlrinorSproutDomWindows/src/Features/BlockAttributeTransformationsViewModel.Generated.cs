namespace Alrinor.Sprout.Dom.Windows.Features {
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    
    
    [MetadataType(typeof(BlockAttributeTransformationsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class BlockAttributeTransformationsViewModel : SproutDomainViewModel, IBlockAttributeTransformations, IMetadataProvider, IEquatable<IBlockAttributeTransformations> {
        
        private Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> distanceUnitViewModel;
        
        private LinearUnit distanceUnit;
        
        private Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> angularUnitViewModel;
        
        private AngularUnit angularUnit;
        
        private string scalingAttributeX;
        
        private string scalingAttributeY;
        
        private string scalingAttributeZ;
        
        private Vector3D defaultScaling;
        
        private Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> scalingModeViewModel;
        
        private BlockScalingMode scalingMode;
        
        private Vector3D scalingReferenceLength;
        
        private string shiftAttributeX;
        
        private string shiftAttributeY;
        
        private string shiftAttributeZ;
        
        private string rotationAttributeX;
        
        private string rotationAttributeY;
        
        private string rotationAttributeZ;
        
        public BlockAttributeTransformationsViewModel(BlockAttributeTransformations boxedObject) : 
                this() {
            if ((boxedObject == null)) {
                throw new System.ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }
        
        protected BlockAttributeTransformationsViewModel() {
            this.defaultScaling = Vector3D.NaN;
            this.scalingModeViewModel = new Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel>(this.CreateScalingModeViewModel);
            this.angularUnitViewModel = new Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel>(this.CreateAngularUnitViewModel);
            this.distanceUnitViewModel = new Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel>(this.CreateDistanceUnitViewModel);
        }
        
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel DistanceUnitViewModel {
            get {
                return this.distanceUnitViewModel.Value;
            }
        }
        
        public LinearUnit DistanceUnit {
            get {
                return this.distanceUnit;
            }
            set {
                this.distanceUnit = value;
                this.RaisePropertyChangedEvent("DistanceUnit");
                if (this.distanceUnitViewModel.IsValueCreated) {
                    this.distanceUnitViewModel.Value.Value = this.distanceUnit;
                }
            }
        }
        
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel AngularUnitViewModel {
            get {
                return this.angularUnitViewModel.Value;
            }
        }
        
        public AngularUnit AngularUnit {
            get {
                return this.angularUnit;
            }
            set {
                this.angularUnit = value;
                this.RaisePropertyChangedEvent("AngularUnit");
                if (this.angularUnitViewModel.IsValueCreated) {
                    this.angularUnitViewModel.Value.Value = this.angularUnit;
                }
            }
        }
        
        public string ScalingAttributeX {
            get {
                return this.scalingAttributeX;
            }
            set {
                if ((object.Equals(value, this.scalingAttributeX) != true)) {
                    this.scalingAttributeX = value;
                    this.RaisePropertyChangedEvent("ScalingAttributeX");
                }
            }
        }
        
        public string ScalingAttributeY {
            get {
                return this.scalingAttributeY;
            }
            set {
                if ((object.Equals(value, this.scalingAttributeY) != true)) {
                    this.scalingAttributeY = value;
                    this.RaisePropertyChangedEvent("ScalingAttributeY");
                }
            }
        }
        
        public string ScalingAttributeZ {
            get {
                return this.scalingAttributeZ;
            }
            set {
                if ((object.Equals(value, this.scalingAttributeZ) != true)) {
                    this.scalingAttributeZ = value;
                    this.RaisePropertyChangedEvent("ScalingAttributeZ");
                }
            }
        }
        
        public Vector3D DefaultScaling {
            get {
                return this.defaultScaling;
            }
            set {
                if ((object.Equals(value, this.defaultScaling) != true)) {
                    this.defaultScaling = value;
                    this.RaisePropertyChangedEvent("DefaultScaling");
                }
            }
        }
        
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel ScalingModeViewModel {
            get {
                return this.scalingModeViewModel.Value;
            }
        }
        
        public BlockScalingMode ScalingMode {
            get {
                return this.scalingMode;
            }
            set {
                this.scalingMode = value;
                this.RaisePropertyChangedEvent("ScalingMode");
                if (this.scalingModeViewModel.IsValueCreated) {
                    this.scalingModeViewModel.Value.Value = this.scalingMode;
                }
            }
        }
        
        public Vector3D ScalingReferenceLength {
            get {
                return this.scalingReferenceLength;
            }
            set {
                if ((object.Equals(value, this.scalingReferenceLength) != true)) {
                    this.scalingReferenceLength = value;
                    this.RaisePropertyChangedEvent("ScalingReferenceLength");
                }
            }
        }
        
        public string ShiftAttributeX {
            get {
                return this.shiftAttributeX;
            }
            set {
                if ((object.Equals(value, this.shiftAttributeX) != true)) {
                    this.shiftAttributeX = value;
                    this.RaisePropertyChangedEvent("ShiftAttributeX");
                }
            }
        }
        
        public string ShiftAttributeY {
            get {
                return this.shiftAttributeY;
            }
            set {
                if ((object.Equals(value, this.shiftAttributeY) != true)) {
                    this.shiftAttributeY = value;
                    this.RaisePropertyChangedEvent("ShiftAttributeY");
                }
            }
        }
        
        public string ShiftAttributeZ {
            get {
                return this.shiftAttributeZ;
            }
            set {
                if ((object.Equals(value, this.shiftAttributeZ) != true)) {
                    this.shiftAttributeZ = value;
                    this.RaisePropertyChangedEvent("ShiftAttributeZ");
                }
            }
        }
        
        public string RotationAttributeX {
            get {
                return this.rotationAttributeX;
            }
            set {
                if ((object.Equals(value, this.rotationAttributeX) != true)) {
                    this.rotationAttributeX = value;
                    this.RaisePropertyChangedEvent("RotationAttributeX");
                }
            }
        }
        
        public string RotationAttributeY {
            get {
                return this.rotationAttributeY;
            }
            set {
                if ((object.Equals(value, this.rotationAttributeY) != true)) {
                    this.rotationAttributeY = value;
                    this.RaisePropertyChangedEvent("RotationAttributeY");
                }
            }
        }
        
        public string RotationAttributeZ {
            get {
                return this.rotationAttributeZ;
            }
            set {
                if ((object.Equals(value, this.rotationAttributeZ) != true)) {
                    this.rotationAttributeZ = value;
                    this.RaisePropertyChangedEvent("RotationAttributeZ");
                }
            }
        }
        
        public bool Equals(IBlockAttributeTransformations other) {
            return BlockAttributeTransformationsMetadata.AreEqual(this, other);
        }
        
        private void UpdateDistanceUnit(object sender, PropertyChangedEventArgs e) {
            this.distanceUnit = ((LinearUnit)(this.distanceUnitViewModel.Value.Value));
            this.RaisePropertyChangedEvent("DistanceUnit");
        }
        
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreateDistanceUnitViewModel() {
            Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel result = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof(LinearUnit), Value = this.distanceUnit };
            result.PropertyChanged += this.UpdateDistanceUnit;
            return result;
        }
        
        private void UpdateAngularUnit(object sender, PropertyChangedEventArgs e) {
            this.angularUnit = ((AngularUnit)(this.angularUnitViewModel.Value.Value));
            this.RaisePropertyChangedEvent("AngularUnit");
        }
        
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreateAngularUnitViewModel() {
            Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel result = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof(AngularUnit), Value = this.angularUnit };
            result.PropertyChanged += this.UpdateAngularUnit;
            return result;
        }
        
        private void UpdateScalingMode(object sender, PropertyChangedEventArgs e) {
            this.scalingMode = ((BlockScalingMode)(this.scalingModeViewModel.Value.Value));
            this.RaisePropertyChangedEvent("ScalingMode");
        }
        
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreateScalingModeViewModel() {
            Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel result = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof(BlockScalingMode), Value = this.scalingMode };
            result.PropertyChanged += this.UpdateScalingMode;
            return result;
        }
    }
}
