namespace Alrinor.Sprout.Dom.Windows {
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    
    
    /// <summary>
    /// Represents SetupStyle. Contains styling information for a Setup (for example the color to display this Setup
    /// in reports and on screen). &lt;br&gt;Inherits all the members from Alrinor.Sprout.Model.Windows.SproutDomainViewModel
    /// </summary>
    [MetadataTypeAttribute(typeof(SetupStyleMetadata))]
    [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class SetupStyleViewModel : SproutDomainViewModel, ISetupStyle, IMetadataProvider, System.IEquatable<ISetupStyle> {
        
        #region Class Members
        private Alrinor.Sprout.ComponentModel.ViewModels.ColorViewModel strokeColorViewModel;
        
        private Alrinor.Sprout.Media.Color strokeColor;
        
        #endregion


        #region Constructors and Methods ***DO NOT EDIT OR DELETE***
        public SetupStyleViewModel(SetupStyle boxedObject) : this() {
            if ((boxedObject == null)) {
                throw new System.ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }
        
        /// <summary>
        /// SetupStyleViewModel default constructor
        /// </summary>
        protected SetupStyleViewModel() {
            this.strokeColorViewModel = new Alrinor.Sprout.ComponentModel.ViewModels.ColorViewModel(this.strokeColor, false);
            this.strokeColorViewModel.PropertyChanged += this.UpdateStrokeColor;
        }
        #endregion

        #region Properties
        
        /// <summary>
        /// Gets the StrokeColorViewModel
        /// Description: Color for drawing this setup in the 3d view, in report.
        /// </summary>
        public Alrinor.Sprout.ComponentModel.ViewModels.ColorViewModel StrokeColorViewModel {
            get {
                return strokeColorViewModel;
            }
        }

        /// <summary>
        /// Gets or sets the field StrokeColor
        /// Description: Color for drawing this setup in the 3d view, in report.
        /// </summary>
        public Alrinor.Sprout.Media.Color StrokeColor {
            get {
                return strokeColor;
            }
            set {
                strokeColor = value;
                this.RaisePropertyChangedEvent("StrokeColor");
                this.StrokeColorViewModel.Value = this.strokeColor;
            }
        }
        #endregion

        /// <summary>
        /// Determines whether the specified Alrinor.Sprout.Dom.ISetupStyle 
        /// other is equal to the current instance.
        /// </summary>
        /// <param name="other">Alrinor.Sprout.Dom.ISetupStyle to compare with the current instance.</param>
        public bool Equals(ISetupStyle other) {
            return SetupStyleMetadata.AreEqual(this, other);
        }

        #region Event Handler
        private void UpdateStrokeColor(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            this.strokeColor = this.strokeColorViewModel.Value;
            this.RaisePropertyChangedEvent("StrokeColor");
        }
        #endregion
    }
}
