namespace Alrinor.Sprout.Dom.Windows.Gnss {
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Windows;
    
    
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataTypeAttribute(typeof(GNSSRtkReferenceInfoMetadata))]
    public class GNSSRtkReferenceInfoViewModel : SproutDomainViewModel, IGNSSRtkReferenceInfo {
        
        private Lazy<EnumViewModel> positionReferenceKindViewModel;
        
        private PositionReferenceKind positionReferenceKind;
        
        private IPosition position;
        
        public GNSSRtkReferenceInfoViewModel(GNSSRtkReferenceInfo boxedObject) : 
                this() {
            if ((boxedObject == null)) {
                throw new ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }
        
        protected GNSSRtkReferenceInfoViewModel() : 
                base() {
            this.positionReferenceKindViewModel = new Lazy<EnumViewModel>(this.CreatePositionReferenceKindViewModel);
        }
        
        public EnumViewModel PositionReferenceKindViewModel {
            get {
                return this.positionReferenceKindViewModel.Value;
            }
        }
        
        public PositionReferenceKind PositionReferenceKind {
            get {
                return this.positionReferenceKind;
            }
            set {
                if (this.positionReferenceKindViewModel.IsValueCreated) {
                    this.positionReferenceKindViewModel.Value.Value = value;
                }
                else {
                    this.positionReferenceKind = value;
                    this.RaisePropertyChangedEvent("PositionReferenceKind");
                }
            }
        }
        
        public IPosition Position {
            get {
                return this.position;
            }
            set {
                if ((value == this.position)) {
                    return;
                }
                this.position = value;
                this.RaisePropertyChangedEvent("Position");
            }
        }
        
        public bool Equals(IGNSSRtkReferenceInfo other) {
            return GNSSRtkReferenceInfoMetadata.AreEqual(this, other);
        }
        
        private void UpdatePositionReferenceKind(object sender, PropertyChangedEventArgs e) {
            this.positionReferenceKind = (PositionReferenceKind)this.positionReferenceKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent("PositionReferenceKind");
        }
        
        private EnumViewModel CreatePositionReferenceKindViewModel() {
            var vm = new EnumViewModel(typeof(PositionReferenceKind), this.positionReferenceKind);
            vm.PropertyChanged += this.UpdatePositionReferenceKind;; return vm;
        }
    }
}
