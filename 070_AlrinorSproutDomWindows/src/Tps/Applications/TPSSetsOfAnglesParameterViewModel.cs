using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Tps.Applications
{
    [MetadataType(typeof(TPSSetsOfAnglesParameterMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class TPSSetsOfAnglesParameterViewModel : SproutDomainViewModel, ITPSSetsOfAnglesParameter, IMetadataProvider, IEquatable<ITPSSetsOfAnglesParameter>
    {
        private Lazy<EnumViewModel> methodViewModel;
        private TPSSetsOfAnglesMethod method;
        private bool useHorizontalAngleResidual;
        private double horizontalAngleResidual;
        private bool useVerticalAngleResidual;
        private double verticalAngleResidual;
        private bool useSlopeDistanceResidual;
        private double slopeDistanceResidual;
        private bool useHorizontalAngleFaceDifference;
        private double horizontalAngleFaceDifference;
        private bool useVerticalAngleFaceDifference;
        private double verticalAngleFaceDifference;
        private bool useSlopeDistanceFaceDifference;
        private double slopeDistanceFaceDifference;

        public TPSSetsOfAnglesParameterViewModel(TPSSetsOfAnglesParameter boxedObject)
            : this()
        {
            if (boxedObject == null) throw new ArgumentNullException("boxedObject");
            BoxedObject = boxedObject;
        }

        protected TPSSetsOfAnglesParameterViewModel()
        {
            horizontalAngleResidual = double.NaN;
            verticalAngleResidual = double.NaN;
            slopeDistanceResidual = double.NaN;
            horizontalAngleFaceDifference = double.NaN;
            verticalAngleFaceDifference = double.NaN;
            slopeDistanceFaceDifference = double.NaN;
            methodViewModel = new Lazy<EnumViewModel>(this.CreateMethodViewModel);
        }

        /// <summary> Gets the method view model.</summary>
        /// <value> The method view model.</value>
        public EnumViewModel MethodViewModel { get { return methodViewModel.Value; } }

        /// <summary> Gets or sets Method.</summary>
        /// <value> The method.</value>
        public TPSSetsOfAnglesMethod Method
        {
            get { return method; }
            set
            {
                method = value;
                RaisePropertyChangedEvent("Method");
                if (methodViewModel.IsValueCreated)
                    methodViewModel.Value.Value = method;
            }
        }

        /// <summary> Gets or sets a value indicating whether to use horizontal angle residual.</summary>
        /// <value> true if use horizontal angle residual, false if not.</value>
        public bool UseHorizontalAngleResidual
        {
            get { return useHorizontalAngleResidual; }
            set
            {
                if (!Equals(value, useHorizontalAngleResidual))
                {
                    useHorizontalAngleResidual = value;
                    RaisePropertyChangedEvent("UseHorizontalAngleResidual");
                }
            }
        }

        /// <summary> Gets or sets the horizontal angle residual.</summary>
        /// <value> The horizontal angle residual.</value>
        public double HorizontalAngleResidual
        {
            get { return horizontalAngleResidual; }
            set
            {
                if (!Equals(value, horizontalAngleResidual))
                {
                    horizontalAngleResidual = value;
                    RaisePropertyChangedEvent("HorizontalAngleResidual");
                }
            }
        }

        /// <summary> Gets or sets a value indicating whether to use vertical angle residual.</summary>
        /// <value> true if use vertical angle residual, false if not.</value>
        public bool UseVerticalAngleResidual
        {
            get { return useVerticalAngleResidual; }
            set
            {
                if (!Equals(value, useVerticalAngleResidual))
                {
                    useVerticalAngleResidual = value;
                    RaisePropertyChangedEvent("UseVerticalAngleResidual");
                }
            }
        }

        /// <summary> Gets or sets the vertical angle residual.</summary>
        /// <value> The vertical angle residual.</value>
        public double VerticalAngleResidual
        {
            get { return verticalAngleResidual; }
            set
            {
                if (!Equals(value, verticalAngleResidual))
                {
                    verticalAngleResidual = value;
                    RaisePropertyChangedEvent("VerticalAngleResidual");
                }
            }
        }

        /// <summary> Gets or sets a value indicating whether to use slope distance residual.</summary>
        /// <value> true if use slope distance residual, false if not.</value>
        public bool UseSlopeDistanceResidual
        {
            get { return useSlopeDistanceResidual; }
            set
            {
                if (!Equals(value, useSlopeDistanceResidual))
                {
                    useSlopeDistanceResidual = value;
                    RaisePropertyChangedEvent("UseSlopeDistanceResidual");
                }
            }
        }

        /// <summary> Gets or sets the slope distance residual.</summary>
        /// <value> The slope distance residual.</value>
        public double SlopeDistanceResidual
        {
            get { return slopeDistanceResidual; }
            set
            {
                if (!Equals(value, slopeDistanceResidual))
                {
                    slopeDistanceResidual = value;
                    RaisePropertyChangedEvent("SlopeDistanceResidual");
                }
            }
        }

        /// <summary> Gets or sets a value indicating whether to use horizontal angle face difference.</summary>
        /// <value> true if use horizontal angle face difference, false if not.</value>
        public bool UseHorizontalAngleFaceDifference
        {
            get { return useHorizontalAngleFaceDifference; }
            set
            {
                if (!Equals(value, useHorizontalAngleFaceDifference))
                {
                    useHorizontalAngleFaceDifference = value;
                    RaisePropertyChangedEvent("UseHorizontalAngleFaceDifference");
                }
            }
        }

        /// <summary> Gets or sets the horizontal angle face difference.</summary>
        /// <value> The horizontal angle face difference.</value>
        public double HorizontalAngleFaceDifference
        {
            get { return horizontalAngleFaceDifference; }
            set
            {
                if (!Equals(value, horizontalAngleFaceDifference))
                {
                    horizontalAngleFaceDifference = value;
                    RaisePropertyChangedEvent("HorizontalAngleFaceDifference");
                }
            }
        }

        /// <summary> Gets or sets a value indicating whether to use vertical angle face difference.</summary>
        /// <value> true if use vertical angle face difference, false if not.</value>
        public bool UseVerticalAngleFaceDifference
        {
            get { return useVerticalAngleFaceDifference; }
            set
            {
                if (!Equals(value, useVerticalAngleFaceDifference))
                {
                    useVerticalAngleFaceDifference = value;
                    RaisePropertyChangedEvent("UseVerticalAngleFaceDifference");
                }
            }
        }

        /// <summary> Gets or sets the vertical angle face difference.</summary>
        /// <value> The vertical angle face difference.</value>
        public double VerticalAngleFaceDifference
        {
            get { return verticalAngleFaceDifference; }
            set
            {
                if (!Equals(value, verticalAngleFaceDifference))
                {
                    verticalAngleFaceDifference = value;
                    RaisePropertyChangedEvent("VerticalAngleFaceDifference");
                }
            }
        }

        /// <summary> Gets or sets a value indicating whether to use slope distance face difference.</summary>
        /// <value> true if use slope distance face difference, false if not.</value>
        public bool UseSlopeDistanceFaceDifference
        {
            get { return useSlopeDistanceFaceDifference; }
            set
            {
                if (!Equals(value, useSlopeDistanceFaceDifference))
                {
                    useSlopeDistanceFaceDifference = value;
                    RaisePropertyChangedEvent("UseSlopeDistanceFaceDifference");
                }
            }
        }

        /// <summary> Gets or sets the slope distance face difference.</summary>
        /// <value> The slope distance face difference.</value>
        public double SlopeDistanceFaceDifference
        {
            get { return slopeDistanceFaceDifference; }
            set
            {
                if (!Equals(value, slopeDistanceFaceDifference))
                {
                    slopeDistanceFaceDifference = value;
                    RaisePropertyChangedEvent("SlopeDistanceFaceDifference");
                }
            }
        }

        /// <summary> Determines whether the specified  is equal to this instance.</summary>
        /// <param name="other">The  to compare with this instance.</param>
        /// <returns> true if the specified  is equal to this instance, false if not.</returns>
        public bool Equals(ITPSSetsOfAnglesParameter other)
        {
            return TPSSetsOfAnglesParameterMetadata.AreEqual(this, other);
        }

        /// <summary> Updates the method when the method view model changes.</summary>
        /// <param name="sender"> Source of the event.</param>
        /// <param name="e">      Property changed event information.</param>
        private void UpdateMethod(object sender, PropertyChangedEventArgs e)
        {
            method = (TPSSetsOfAnglesMethod)methodViewModel.Value.Value;
            RaisePropertyChangedEvent("Method");
        }

        /// <summary> Creates method view model.</summary>
        /// <returns> The new method view model.</returns>
        private EnumViewModel CreateMethodViewModel()
        {
            var viewModel = new EnumViewModel(typeof(TPSSetsOfAnglesMethod), method);
            viewModel.PropertyChanged += UpdateMethod;
            return viewModel;
        }
    }
}
