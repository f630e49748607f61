namespace Alrinor.Sprout.Dom.Windows.Gnss {
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Windows;
    
    
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataTypeAttribute(typeof(GNSSNetworkConnectionMetadata))]
    public class GNSSNetworkConnectionViewModel : SproutDomainViewModel, IGNSSNetworkConnection {
        
        private Lazy<EnumViewModel> networkCorrectionViewModel;
        
        private NetworkCorrectionKind networkCorrection;
        
        private string iPAddress;
        
        private int port;
        
        private string mountPoint;
        
        private string @operator;
        
        private string gPUID;
        
        public GNSSNetworkConnectionViewModel(GNSSNetworkConnection boxedObject) : 
                this() {
            if ((boxedObject == null)) {
                throw new ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }
        
        protected GNSSNetworkConnectionViewModel() : 
                base() {
            this.networkCorrectionViewModel = new Lazy<EnumViewModel>(this.CreateNetworkCorrectionViewModel);
        }
        
        public EnumViewModel NetworkCorrectionViewModel {
            get {
                return this.networkCorrectionViewModel.Value;
            }
        }
        
        public NetworkCorrectionKind NetworkCorrection {
            get {
                return this.networkCorrection;
            }
            set {
                if (this.networkCorrectionViewModel.IsValueCreated) {
                    this.networkCorrectionViewModel.Value.Value = value;
                }
                else {
                    this.networkCorrection = value;
                    this.RaisePropertyChangedEvent("NetworkCorrection");
                }
            }
        }
        
        public string IPAddress {
            get {
                return this.iPAddress;
            }
            set {
                if (object.Equals(value, this.iPAddress)) {
                    return;
                }
                this.iPAddress = value;
                this.RaisePropertyChangedEvent("IPAddress");
            }
        }
        
        public int Port {
            get {
                return this.port;
            }
            set {
                if ((value == this.port)) {
                    return;
                }
                this.port = value;
                this.RaisePropertyChangedEvent("Port");
            }
        }
        
        public string MountPoint {
            get {
                return this.mountPoint;
            }
            set {
                if (object.Equals(value, this.mountPoint)) {
                    return;
                }
                this.mountPoint = value;
                this.RaisePropertyChangedEvent("MountPoint");
            }
        }
        
        public string Operator {
            get {
                return this.@operator;
            }
            set {
                if (object.Equals(value, this.@operator)) {
                    return;
                }
                this.@operator = value;
                this.RaisePropertyChangedEvent("Operator");
            }
        }
        
        public string GPUID {
            get {
                return this.gPUID;
            }
            set {
                if (object.Equals(value, this.gPUID)) {
                    return;
                }
                this.gPUID = value;
                this.RaisePropertyChangedEvent("GPUID");
            }
        }
        
        public bool Equals(IGNSSNetworkConnection other) {
            return GNSSNetworkConnectionMetadata.AreEqual(this, other);
        }
        
        private void UpdateNetworkCorrection(object sender, PropertyChangedEventArgs e) {
            this.networkCorrection = (NetworkCorrectionKind)this.networkCorrectionViewModel.Value.Value;
            this.RaisePropertyChangedEvent("NetworkCorrection");
        }
        
        private EnumViewModel CreateNetworkCorrectionViewModel() {
            var vm = new EnumViewModel(typeof(NetworkCorrectionKind), this.networkCorrection);
            vm.PropertyChanged += this.UpdateNetworkCorrection; return vm;
        }
    }
}
