using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;

namespace Alrinor.Sprout.Dom.Windows.Tps.Applications
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(TPSMeasureForesightParameterMetadata))]
    public class TPSMeasureForesightParameterViewModel : SproutDomainViewModel, ITPSMeasureForesightParameter
    {
        public TPSMeasureForesightParameterViewModel(TPSMeasureForesightParameter boxedObject) : this()
        {
            if (boxedObject == null) throw new ArgumentNullException("boxedObject");
            BoxedObject = boxedObject;
        }

        protected TPSMeasureForesightParameterViewModel()
            : base()
        {
            horizontalAngleResidual = Double.NaN;
            verticalAngleResidual = Double.NaN;
            slopeDistanceResidual = Double.NaN;
            horizontalAngleFaceDifference = Double.NaN;
            verticalAngleFaceDifference = Double.NaN;
            slopeDistanceFaceDifference = Double.NaN;
            faceKindViewModel = new Lazy<EnumViewModel>(CreateFaceKindViewModel);
        }


        public EnumViewModel FaceKindViewModel
        {
            get
            {
                return faceKindViewModel.Value;
            }
        }

        private Lazy<EnumViewModel> faceKindViewModel;



        public FaceKind FaceKind
        {
            get
            {
                return faceKind;
            }

            set
            {
                {
                    faceKind = value;
                    RaisePropertyChangedEvent("FaceKind");

                    if (faceKindViewModel.IsValueCreated)
                    {
                        faceKindViewModel.Value.Value = faceKind;
                    }
                }
            }
        }

        private FaceKind faceKind;


        public bool UseHorizontalAngleResidual
        {
            get
            {
                return useHorizontalAngleResidual;
            }

            set
            {
                if (!Equals(value, useHorizontalAngleResidual))
                {
                    useHorizontalAngleResidual = value;
                    RaisePropertyChangedEvent("UseHorizontalAngleResidual");
                }
            }
        }

        private bool useHorizontalAngleResidual;


        public double HorizontalAngleResidual
        {
            get
            {
                return horizontalAngleResidual;
            }

            set
            {
                if (!Equals(value, horizontalAngleResidual))
                {
                    horizontalAngleResidual = value;
                    RaisePropertyChangedEvent("HorizontalAngleResidual");
                }
            }
        }

        private double horizontalAngleResidual;


        public bool UseVerticalAngleResidual
        {
            get
            {
                return useVerticalAngleResidual;
            }

            set
            {
                if (!Equals(value, useVerticalAngleResidual))
                {
                    useVerticalAngleResidual = value;
                    RaisePropertyChangedEvent("UseVerticalAngleResidual");
                }
            }
        }

        private bool useVerticalAngleResidual;


        public double VerticalAngleResidual
        {
            get
            {
                return verticalAngleResidual;
            }

            set
            {
                if (!Equals(value, verticalAngleResidual))
                {
                    verticalAngleResidual = value;
                    RaisePropertyChangedEvent("VerticalAngleResidual");
                }
            }
        }

        private double verticalAngleResidual;


        public bool UseSlopeDistanceResidual
        {
            get
            {
                return useSlopeDistanceResidual;
            }

            set
            {
                if (!Equals(value, useSlopeDistanceResidual))
                {
                    useSlopeDistanceResidual = value;
                    RaisePropertyChangedEvent("UseSlopeDistanceResidual");
                }
            }
        }

        private bool useSlopeDistanceResidual;


        public double SlopeDistanceResidual
        {
            get
            {
                return slopeDistanceResidual;
            }

            set
            {
                if (!Equals(value, slopeDistanceResidual))
                {
                    slopeDistanceResidual = value;
                    RaisePropertyChangedEvent("SlopeDistanceResidual");
                }
            }
        }

        private double slopeDistanceResidual;


        public bool UseHorizontalAngleFaceDifference
        {
            get
            {
                return useHorizontalAngleFaceDifference;
            }

            set
            {
                if (!Equals(value, useHorizontalAngleFaceDifference))
                {
                    useHorizontalAngleFaceDifference = value;
                    RaisePropertyChangedEvent("UseHorizontalAngleFaceDifference");
                }
            }
        }

        private bool useHorizontalAngleFaceDifference;


        public double HorizontalAngleFaceDifference
        {
            get
            {
                return horizontalAngleFaceDifference;
            }

            set
            {
                if (!Equals(value, horizontalAngleFaceDifference))
                {
                    horizontalAngleFaceDifference = value;
                    RaisePropertyChangedEvent("HorizontalAngleFaceDifference");
                }
            }
        }

        private double horizontalAngleFaceDifference;


        public bool UseVerticalAngleFaceDifference
        {
            get
            {
                return useVerticalAngleFaceDifference;
            }

            set
            {
                if (!Equals(value, useVerticalAngleFaceDifference))
                {
                    useVerticalAngleFaceDifference = value;
                    RaisePropertyChangedEvent("UseVerticalAngleFaceDifference");
                }
            }
        }

        private bool useVerticalAngleFaceDifference;


        public double VerticalAngleFaceDifference
        {
            get
            {
                return verticalAngleFaceDifference;
            }

            set
            {
                if (!Equals(value, verticalAngleFaceDifference))
                {
                    verticalAngleFaceDifference = value;
                    RaisePropertyChangedEvent("VerticalAngleFaceDifference");
                }
            }
        }

        private double verticalAngleFaceDifference;


        public bool UseSlopeDistanceFaceDifference
        {
            get
            {
                return useSlopeDistanceFaceDifference;
            }

            set
            {
                if (!Equals(value, useSlopeDistanceFaceDifference))
                {
                    useSlopeDistanceFaceDifference = value;
                    RaisePropertyChangedEvent("UseSlopeDistanceFaceDifference");
                }
            }
        }

        private bool useSlopeDistanceFaceDifference;


        public double SlopeDistanceFaceDifference
        {
            get
            {
                return slopeDistanceFaceDifference;
            }

            set
            {
                if (!Equals(value, slopeDistanceFaceDifference))
                {
                    slopeDistanceFaceDifference = value;
                    RaisePropertyChangedEvent("SlopeDistanceFaceDifference");
                }
            }
        }

        private double slopeDistanceFaceDifference;

        public bool Equals(ITPSMeasureForesightParameter other)
        {
            return TPSMeasureForesightParameterMetadata.AreEqual(this, other);
        }

        private void UpdateFaceKind(object sender, PropertyChangedEventArgs e)
        {
            faceKind = (FaceKind)faceKindViewModel.Value.Value;
            RaisePropertyChangedEvent("FaceKind");
        }

        private EnumViewModel CreateFaceKindViewModel()
        {
            var viewModel = new EnumViewModel(typeof(FaceKind), faceKind);
            viewModel.PropertyChanged += UpdateFaceKind;
            return viewModel;
        }
    }
}
