namespace Alrinor.Sprout.Dom.Windows.Infrastructure
{
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Alrinor.Sprout.Dom.Windows.Properties;
    
    /// <summary>
    /// View model for the domain object <see cref="IVerticalAlignment"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(VerticalAlignmentMetadata))]
    public class VerticalAlignmentViewModel : SproutDomainViewModel, IValidationRuleProvider, IVerticalAlignment, IMetadataProvider, IEquatable<IVerticalAlignment>
    {
        private string name;
        private string description;
        private System.DateTime dateTime;
        private Lazy<EnumViewModel> stateViewModel;
        private AlignmentState state;
        private double alignmentOffset;
        private IHorizontalAlignment measuredAlong;
        private ICurve shape;
        private List<IVerticalAlignmentSegment> segments;
        
        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple<String>(
                this,
                // Expression for checking the value is needed to later on report the property name in the result.
                () => this.Name,
                this.ValidateName);
        }
        
        private string ValidateName()
        {
            if (String.IsNullOrEmpty(this.Name))
            {
                return Alrinor.Sprout.Dom.Windows.Properties.Resources.ToolTip_Field_Name_Is_Empty;
            }
            return string.Empty;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="VerticalAlignmentViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">
        /// <see cref="IVerticalAlignment"/> to box in a view model.
        /// </param>
        public VerticalAlignmentViewModel(VerticalAlignment boxedObject) : 
                this()
        {
            if ((boxedObject == null))
            {
                throw new ArgumentNullException("boxedObject");
            }
            base.BoxedObject = boxedObject;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="VerticalAlignmentViewModel"/> class.
        /// </summary>
        protected VerticalAlignmentViewModel()
        {
            this.segments = new List<IVerticalAlignmentSegment>();
            this.stateViewModel = new Lazy<EnumViewModel>(this.CreateStateViewModel);
        }
        
        /// <summary>
        /// Implementation of <see cref="IVerticalAlignment.Name"/>.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                if ((value == this.name))
                {
                    return;
                }
                this.name = value;
                this.RaisePropertyChangedEvent("Name");
            }
        }
        
        /// <summary>
        /// Implementation of <see cref="IVerticalAlignment.Description"/>.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                if ((value == this.description))
                {
                    return;
                }
                this.description = value;
                this.RaisePropertyChangedEvent("Description");
            }
        }
        
        /// <summary>
        /// Implementation of <see cref="IVerticalAlignment.DateTime"/>.
        /// </summary>
        public System.DateTime DateTime
        {
            get
            {
                return this.dateTime;
            }
            set
            {
                if (object.Equals(value, this.dateTime))
                {
                    return;
                }
                this.dateTime = value;
                this.RaisePropertyChangedEvent("DateTime");
            }
        }
        
        /// <inheritdoc/>
        public EnumViewModel StateViewModel
        {
            get
            {
                return this.stateViewModel.Value;
            }
        }
        
        /// <summary>
        /// Implementation of <see cref="IVerticalAlignment.State"/>.
        /// </summary>
        public AlignmentState State
        {
            get
            {
                return this.state;
            }
            set
            {
                this.state = value;
                this.RaisePropertyChangedEvent("State");
                if (this.stateViewModel.IsValueCreated)
                {
                    this.stateViewModel.Value.Value = this.state;
                }
            }
        }
        
        /// <summary>
        /// Implementation of <see cref="IVerticalAlignment.AlignmentOffset"/>.
        /// </summary>
        public double AlignmentOffset
        {
            get
            {
                return this.alignmentOffset;
            }
            set
            {
                if (object.Equals(value, this.alignmentOffset))
                {
                    return;
                }
                this.alignmentOffset = value;
                this.RaisePropertyChangedEvent("AlignmentOffset");
            }
        }
        
        /// <summary>
        /// Implementation of <see cref="IVerticalAlignment.MeasuredAlong"/>.
        /// </summary>
        public IHorizontalAlignment MeasuredAlong
        {
            get
            {
                return this.measuredAlong;
            }
            set
            {
                if ((object.ReferenceEquals(value, this.measuredAlong) != true))
                {
                    this.measuredAlong = value;
                    this.RaisePropertyChangedEvent("MeasuredAlong");
                }
            }
        }
        
        /// <summary>
        /// Implementation of <see cref="IVerticalAlignment.Shape"/>.
        /// </summary>
        public ICurve Shape
        {
            get
            {
                return this.shape;
            }
            set
            {
                if (object.Equals(value, this.shape))
                {
                    return;
                }
                this.shape = value;
                this.RaisePropertyChangedEvent("Shape");
            }
        }
        
        /// <summary>
        /// Implementation of <see cref="IVerticalAlignment.Segments"/>.
        /// </summary>
        public List<IVerticalAlignmentSegment> Segments
        {
            get
            {
                return this.segments;
            }
            private set
            {
                if (object.Equals(value, this.segments) != true)
                {
                    this.segments = value;
                    this.RaisePropertyChangedEvent("Segments");
                }
            }
        }
        
        /// <inheritdoc/>
        public bool Equals(IVerticalAlignment other)
        {
            return VerticalAlignmentMetadata.AreEqual(this, other);
        }
        
        private void UpdateState(object sender, PropertyChangedEventArgs e)
        {
            this.state = ((AlignmentState)(this.stateViewModel.Value.Value));
            this.RaisePropertyChangedEvent("State");
        }
        
        private EnumViewModel CreateStateViewModel()
        {
            var viewModel = new EnumViewModel(typeof(AlignmentState), this.state);
            viewModel.PropertyChanged += UpdateState;
            return viewModel;
        }
    }
}
