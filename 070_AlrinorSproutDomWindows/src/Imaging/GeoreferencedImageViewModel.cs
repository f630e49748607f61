using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Windows.Imaging {
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Utility;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(GeoreferencedImageMetadata))]
    public class GeoreferencedImageViewModel : ImageViewModel, Alrinor.Sprout.Dom.Imaging.IGeoreferencedImage, Alrinor.Sprout.Dom.Imaging.IImage, IGroupable, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IGroupable>, System.IEquatable<Alrinor.Sprout.Dom.Imaging.IImage>, System.IEquatable<Alrinor.Sprout.Dom.Imaging.IGeoreferencedImage>, Alrinor.Sprout.ComponentModel.Validation.IValidationRuleProvider {
        
        private Alrinor.Sprout.Dom.Imaging.IImageTransformation transformation;
        
        private int displayWidth;

        private int displayHeight;

        private string displayBlobKey;

        private object displayLayer;

        private bool isGeoreferenced;

        private bool isTransformationInfoComputed;

        private double pixelSizeX;

        private double pixelSizeY;

        private double rotationX;

        private double rotationY;

        private double shiftX;

        private double shiftY;

        public GeoreferencedImageViewModel(Alrinor.Sprout.Dom.Imaging.GeoreferencedImage boxedObject) : 
                this() {
            if ((boxedObject == null)) {
                throw new System.ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }
        
        protected GeoreferencedImageViewModel() {
        }
        
        public Alrinor.Sprout.Dom.Imaging.IImageTransformation Transformation {
            get {
                return this.transformation;
            }
            set {
                if ((value == this.transformation)) {
                    return;
                }
                this.transformation = value;
                this.isTransformationInfoComputed = false;
                this.RaisePropertyChangedEvent("Transformation");
            }
        }
        
        public int DisplayWidth {
            get {
                return this.displayWidth;
            }
            set {
                if ((value == this.displayWidth)) {
                    return;
                }
                this.displayWidth = value;
                this.RaisePropertyChangedEvent("DisplayWidth");
            }
        }
        
        public int DisplayHeight {
            get {
                return this.displayHeight;
            }
            set {
                if ((value == this.displayHeight)) {
                    return;
                }
                this.displayHeight = value;
                this.RaisePropertyChangedEvent("DisplayHeight");
            }
        }
        
        public string DisplayBlobKey {
            get {
                return this.displayBlobKey;
            }
            set {
                if ((value == this.displayBlobKey)) {
                    return;
                }
                this.displayBlobKey = value;
                this.RaisePropertyChangedEvent("DisplayBlobKey");
            }
        }
        
        public bool Equals(Alrinor.Sprout.Dom.Imaging.IGeoreferencedImage other) {
            return Alrinor.Sprout.Dom.Imaging.GeoreferencedImageMetadata.AreEqual(this, other);
        }
        
        public object DisplayLayer {
            get {
                return this.displayLayer;
            }
            set {
                if (object.Equals(this.displayLayer, value)) {
                    return;
                }
                this.displayLayer = value;
                this.RaisePropertyChangedEvent("DisplayLayer");
            }
        }
        
        public bool IsGeoreferenced {
            get {
                if (this.isTransformationInfoComputed) {
                    return this.isGeoreferenced;
                }
                this.ComputeTransformationInfo();
                return this.isGeoreferenced;
            }
        }
        
        public double PixelSizeX {
            get {
                if (this.isTransformationInfoComputed) {
                    return this.pixelSizeX;
                }
                this.ComputeTransformationInfo();
                return this.pixelSizeX;
            }
        }
        
        public double PixelSizeY {
            get {
                if (this.isTransformationInfoComputed) {
                    return this.pixelSizeY;
                }
                this.ComputeTransformationInfo();
                return this.pixelSizeY;
            }
        }
        
        public double RotationX {
            get {
                if (this.isTransformationInfoComputed) {
                    return this.rotationX;
                }
                this.ComputeTransformationInfo();
                return this.rotationX;
            }
        }
        
        public double RotationY {
            get {
                if (this.isTransformationInfoComputed) {
                    return this.rotationY;
                }
                this.ComputeTransformationInfo();
                return this.rotationY;
            }
        }
        
        public double ShiftX {
            get {
                if (this.isTransformationInfoComputed) {
                    return this.shiftX;
                }
                this.ComputeTransformationInfo();
                return this.shiftX;
            }
        }
        
        public double ShiftY {
            get {
                if (this.isTransformationInfoComputed) {
                    return this.shiftY;
                }
                this.ComputeTransformationInfo();
                return this.shiftY;
            }
        }
        
        public virtual System.Collections.Generic.IEnumerable<Alrinor.Sprout.ComponentModel.Validation.ValidationRuleContainer> GetValidationRules() {
            yield return Alrinor.Sprout.ComponentModel.Validation.ValidationRuleContainer.Simple<System.String>(this, ((System.Linq.Expressions.Expression<System.Func<System.String>>)(() => this.Name)), this.ValidateName);
        }

        private void ComputeTransformationInfo() {
            this.isTransformationInfoComputed = true;
            this.isGeoreferenced = this.GetTransformationInfo(out this.shiftX, out this.shiftY, out this.rotationX, out this.rotationY, out this.pixelSizeX, out this.pixelSizeY);
        }

        private string ValidateName() {
            if (string.IsNullOrEmpty(this.Name)) {
                return Alrinor.Sprout.Dom.Windows.Properties.Resources.Error_Invalid_Image_Name;
            }
            return string.Empty;
        }
    }
}
#pragma warning restore 1591
