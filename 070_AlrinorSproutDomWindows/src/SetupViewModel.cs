namespace Alrinor.Sprout.Dom.Windows {
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    
    
    /// <summary>
    /// Represents Setup. [Translated]Defines a set of objects that describe one measurement related to instruments. &lt;br&gt;Inherits all the members from Alrinor.Sprout.Dom.VirtualGroupableViewModel
    /// </summary>
    [MetadataTypeAttribute(typeof(SetupMetadata))]
    [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class SetupViewModel : VirtualGroupableViewModel, ISetup, IGroupable, IMetadataProvider, System.IEquatable<IGroupable>, System.IEquatable<ISetup> {
        #region Class Members
        private System.DateTime dateTime;
        
        private SetupFlags setupFlags;
        
        private ITechnicalPoint technicalPoint;
        
        private ISetupStyle setupStyle;
        #endregion


        #region Constructors and Methods ***DO NOT EDIT OR DELETE***
        public SetupViewModel(Setup boxedObject) : this() {
            if ((boxedObject == null)) {
                throw new System.ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }
        
        /// <summary>
        /// SetupViewModel default constructor
        /// </summary>
        protected SetupViewModel() {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the field DateTime
        /// </summary>
        public System.DateTime DateTime {
            get {
                return dateTime;
            }
            set {
                if (object.Equals(value, this.dateTime)) {
                    return;
                }
                this.dateTime = value;
                this.RaisePropertyChangedEvent("DateTime");
            }
        }
        
        /// <summary>
        /// Gets or sets the field SetupFlags
        /// </summary>
        public SetupFlags SetupFlags {
            get {
                return setupFlags;
            }
            set {
                if (object.Equals(value, this.setupFlags)) {
                    return;
                }
                this.setupFlags = value;
                this.RaisePropertyChangedEvent("SetupFlags");
            }
        }
        
        /// <summary>
        /// Gets or sets the associated domain object TechnicalPoint
        /// </summary>
        public virtual ITechnicalPoint TechnicalPoint {
            get {
                return technicalPoint;
            }
            set {
                if ((value == this.technicalPoint)) {
                    return;
                }
                this.technicalPoint = value;
                this.RaisePropertyChangedEvent("TechnicalPoint");
            }
        }
        
        /// <summary>
        /// Gets or sets the associated domain object SetupStyle
        /// </summary>
        public ISetupStyle SetupStyle {
            get {
                return setupStyle;
            }
            set {
                if ((value == this.setupStyle)) {
                    return;
                }
                this.setupStyle = value;
                this.RaisePropertyChangedEvent("SetupStyle");
            }
        }
        #endregion
        
        /// <summary>
        /// Determines whether the specified Alrinor.Sprout.Dom.ISetup 
        /// other is equal to the current instance.
        /// </summary>
        /// <param name="other">Alrinor.Sprout.Dom.ISetup to compare with the current instance.</param>
        public bool Equals(ISetup other) {
            return SetupMetadata.AreEqual(this, other);
        }
    }
}
