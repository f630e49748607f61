using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.Windows.Infrastructure
{
    [MetadataType(typeof(HorizontalAlignmentMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class HorizontalAlignmentViewModel : SproutDomainViewModel, IValidationRuleProvider, IHorizontalAlignment
    {
        private string name;
        private string description;
        private System.DateTime dateTime;
        private System.Lazy<EnumViewModel> stateViewModel;
        private AlignmentState state;
        private ICurve shape;
        private Matrix4D transform;
        private List<IHorizontalAlignmentSegment> segments;

        /// <summary>
        /// Initializes a new instance of the <see cref="HorizontalAlignmentViewModel" /> class.
        /// </summary>
        /// <param name="boxedObject">The boxed object.</param>
        public HorizontalAlignmentViewModel(HorizontalAlignment boxedObject) : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException(nameof(boxedObject));

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="HorizontalAlignmentViewModel" /> class from being created.
        /// </summary>
        protected HorizontalAlignmentViewModel()
        {
            this.transform = Matrix4D.Identity;
            this.segments = new List<IHorizontalAlignmentSegment>();
            stateViewModel = new Lazy<EnumViewModel>(CreateStateViewModel);
        }

        /// <summary>
        /// Validates the rules.
        /// </summary>
        /// <returns>IEnumerable&lt;ValidationRuleContainer&gt;.</returns>
        System.Collections.Generic.IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple<string>(this, () => Name, ValidateName);
        }

        /// <summary>
        /// Validates the name.
        /// </summary>
        /// <returns>System.String.</returns>
        private System.String ValidateName()
        {
            if (String.IsNullOrEmpty(Name))
                return Alrinor.Sprout.Dom.Windows.Properties.Resources.ToolTip_Field_Name_Is_Empty;

            return String.Empty;
        }
        /// <summary>
        /// Gets or sets Name.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                if (!object.Equals(value, this.name))
                {
                    this.name = value;
                    this.RaisePropertyChangedEvent(nameof(Name));
                }
            }
        }

        /// <summary>
        /// Gets or sets Description.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                if (!object.Equals(value, this.description))
                {
                    this.description = value;
                    this.RaisePropertyChangedEvent(nameof(Description));
                }
            }
        }

        /// <summary>
        /// Gets or sets DateTime.
        /// </summary>
        public System.DateTime DateTime
        {
            get
            {
                return this.dateTime;
            }
            set
            {
                if (!object.Equals(value, this.dateTime))
                {
                    this.dateTime = value;
                    this.RaisePropertyChangedEvent(nameof(DateTime));
                }
            }
        }

        /// <summary>
        /// Gets StateViewModel.
        /// </summary>
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel StateViewModel
        {
            get
            {
                return this.stateViewModel.Value;
            }
        }

        /// <summary>
        /// Updates the state.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void UpdateState(object sender, PropertyChangedEventArgs e)
        {
            state = (AlignmentState)stateViewModel.Value.Value;
            RaisePropertyChangedEvent(nameof(State));
        }

        /// <summary>
        /// Creates the type view model.
        /// </summary>
        /// <returns>EnumViewModel.</returns>
        private EnumViewModel CreateStateViewModel()
        {
            var viewModel = new EnumViewModel(typeof(AlignmentState), state);
            viewModel.PropertyChanged += UpdateState;

            return viewModel;
        }
        /// <summary>
        /// Gets or sets State.
        /// </summary>
        public Alrinor.Sprout.Dom.Infrastructure.AlignmentState State
        {
            get
            {
                return this.state;
            }
            set
            {
                this.state = value;
                this.RaisePropertyChangedEvent(nameof(State));

                if (stateViewModel.IsValueCreated)
                    stateViewModel.Value.Value = this.State;
            }
        }

        /// <summary>
        /// Gets or sets Shape.
        /// </summary>
        public Alrinor.Sprout.Geometry.Contracts.ICurve Shape
        {
            get
            {
                return this.shape;
            }
            set
            {
                if (!object.Equals(value, this.shape))
                {
                    this.shape = value;
                    this.RaisePropertyChangedEvent(nameof(Shape));
                }
            }
        }

        /// <summary>
        /// Gets or sets Transform.
        /// </summary>
        public Alrinor.Sprout.Math.Matrix4D Transform
        {
            get
            {
                return this.transform;
            }
            set
            {
                if (!object.Equals(value, this.transform))
                {
                    this.transform = value;
                    this.RaisePropertyChangedEvent(nameof(Transform));
                }
            }
        }

        /// <summary>
        /// Gets or sets Segments.
        /// </summary>
        public System.Collections.Generic.List<Alrinor.Sprout.Dom.Infrastructure.IHorizontalAlignmentSegment> Segments
        {
            get
            {
                return this.segments;
            }
            private set
            {
                if (!object.Equals(value, this.segments))
                {
                    this.segments = value;
                    this.RaisePropertyChangedEvent(nameof(Segments));
                }
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Determines whether the specified <see cref="T:Alrinor.Sprout.Dom.Infrastructure.IHorizontalAlignment" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="T:Alrinor.Sprout.Dom.Infrastructure.IHorizontalAlignment" /> instance to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="T:Alrinor.Sprout.Dom.Infrastructure.IHorizontalAlignment" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(Alrinor.Sprout.Dom.Infrastructure.IHorizontalAlignment other)
        {
            return Alrinor.Sprout.Dom.Infrastructure.HorizontalAlignmentMetadata.AreEqual(this, other);
        }
    }
}
