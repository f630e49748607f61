namespace Alrinor.Sprout.Dom.Windows {
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    
    
    /// <summary>
    /// Represents ShiftAndRotateSetup. Element that defines a shift, a scale and a rotation from one coordinate system
    /// to another. &lt;br&gt;Inherits all the members from
    /// Alrinor.Sprout.Model.Windows.SproutDomainViewModel
    /// </summary>
    [MetadataTypeAttribute(typeof(ShiftAndRotateSetupMetadata))]
    [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class ShiftAndRotateSetupViewModel : SproutDomainViewModel, IShiftAndRotateSetup, IMetadataProvider, System.IEquatable<IShiftAndRotateSetup> {
        #region Class Members
        private ISetup rotationOrigin;
        
        private System.Double rotation;
        
        private System.Double scale;
        
        private IPositionDifference shift;
        
        private IPositionDifference stationDifference;
        
        private System.Double deltaInstrumentHeight;
        #endregion


        #region Constructors and Methods ***DO NOT EDIT OR DELETE***
        public ShiftAndRotateSetupViewModel(ShiftAndRotateSetup boxedObject) : this() {
            if ((boxedObject == null)) {
                throw new System.ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }
        
        /// <summary>
        /// ShiftAndRotateSetupViewModel default constructor
        /// </summary>
        protected ShiftAndRotateSetupViewModel() {
            this.rotation = Double.NaN;
            this.scale = Double.NaN;
            this.deltaInstrumentHeight = Double.NaN;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the associated domain object RotationOrigin
        /// </summary>
        public ISetup RotationOrigin {
            get {
                return rotationOrigin;
            }
            set {
                if ((value == this.rotationOrigin)) {
                    return;
                }
                this.rotationOrigin = value;
                this.RaisePropertyChangedEvent("RotationOrigin");
            }
        }
        
        /// <summary>
        /// Gets or sets the field Rotation
        /// </summary>
        public System.Double Rotation {
            get {
                return rotation;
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
        /// Gets or sets the field Scale
        /// </summary>
        public System.Double Scale {
            get {
                return scale;
            }
            set {
                if (object.Equals(value, this.scale)) {
                    return;
                }
                this.scale = value;
                this.RaisePropertyChangedEvent("Scale");
            }
        }
        
        /// <summary>
        /// Gets or sets the associated domain object Shift
        /// </summary>
        public IPositionDifference Shift {
            get {
                return shift;
            }
            set {
                if ((value == this.shift)) {
                    return;
                }
                this.shift = value;
                this.RaisePropertyChangedEvent("Shift");
            }
        }
        
        /// <summary>
        /// Gets or sets the associated domain object StationDifference
        /// </summary>
        public IPositionDifference StationDifference {
            get {
                return stationDifference;
            }
            set {
                if ((value == this.stationDifference)) {
                    return;
                }
                this.stationDifference = value;
                this.RaisePropertyChangedEvent("StationDifference");
            }
        }
        
        /// <summary>
        /// Gets or sets the field DeltaInstrumentHeight
        /// </summary>
        public System.Double DeltaInstrumentHeight {
            get {
                return deltaInstrumentHeight;
            }
            set {
                if (object.Equals(value, this.deltaInstrumentHeight)) {
                    return;
                }
                this.deltaInstrumentHeight = value;
                this.RaisePropertyChangedEvent("DeltaInstrumentHeight");
            }
        }
        #endregion
        
        /// <summary>
        /// Determines whether the specified
        /// Alrinor.Sprout.Dom.IShiftAndRotateSetup other is equal to the current instance.
        /// </summary>
        /// <param name="other">
        /// Alrinor.Sprout.Dom.IShiftAndRotateSetup to compare with the current instance.
        /// </param>
        public bool Equals(IShiftAndRotateSetup other) {
            return ShiftAndRotateSetupMetadata.AreEqual(this, other);
        }
    }
}
