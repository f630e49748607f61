using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Windows.Imaging.Applications
{
    [MetadataType(typeof(MvsApplicationMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class MvsApplicationViewModel : ApplicationViewModel, IMvsApplication
    {
        private string orientationResult;
        private double orientationQuality;
        private IScan sparsePointCloud;
        private IScan densePointCloud;
        private IGeoreferencedImage orthophoto;
        private ISurface dSM;
        private List<IStereoPair> groundControlPoints;
        private List<IStereoPair> groundControlPointsResult;
        private List<IStereoPair> verificationGroundControlPoints;
        private List<IStereoPair> verificationGroundControlPointsResult;

        public MvsApplicationViewModel(MvsApplication boxedObject) : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException("boxedObject");
            BoxedObject = boxedObject;
        }
        protected MvsApplicationViewModel() { }

        public string OrientationResult
        {
            get => orientationResult;
            set
            {
                if (!Object.Equals(value, orientationResult))
                {
                    orientationResult = value;
                    RaisePropertyChangedEvent(nameof(OrientationResult));
                }
            }
        }
        public double OrientationQuality
        {
            get => orientationQuality;
            set
            {
                if (!Object.Equals(value, orientationQuality))
                {
                    orientationQuality = value;
                    RaisePropertyChangedEvent(nameof(OrientationQuality));
                }
            }
        }
        public IScan SparsePointCloud
        {
            get => sparsePointCloud;
            set
            {
                if (value == sparsePointCloud)
                    return;
                sparsePointCloud = value;
                RaisePropertyChangedEvent(nameof(SparsePointCloud));
            }
        }
        public IScan DensePointCloud
        {
            get => densePointCloud;
            set
            {
                if (value == densePointCloud)
                    return;
                densePointCloud = value;
                RaisePropertyChangedEvent(nameof(DensePointCloud));
            }
        }
        public IGeoreferencedImage Orthophoto
        {
            get => orthophoto;
            set
            {
                if (value == orthophoto)
                    return;
                orthophoto = value;
                RaisePropertyChangedEvent(nameof(Orthophoto));
            }
        }
        public ISurface DSM
        {
            get => dSM;
            set
            {
                if (value == dSM)
                    return;
                dSM = value;
                RaisePropertyChangedEvent(nameof(DSM));
            }
        }
        public List<IStereoPair> GroundControlPoints
        {
            get => groundControlPoints;
            set
            {
                if (!Object.Equals(value, groundControlPoints))
                {
                    groundControlPoints = value;
                    RaisePropertyChangedEvent(nameof(GroundControlPoints));
                }
            }
        }
        public List<IStereoPair> GroundControlPointsResult
        {
            get => groundControlPointsResult;
            set
            {
                if (!Object.Equals(value, groundControlPointsResult))
                {
                    groundControlPointsResult = value;
                    RaisePropertyChangedEvent(nameof(GroundControlPointsResult));
                }
            }
        }
        public List<IStereoPair> VerificationGroundControlPoints
        {
            get => verificationGroundControlPoints;
            set
            {
                if (!Object.Equals(value, verificationGroundControlPoints))
                {
                    verificationGroundControlPoints = value;
                    RaisePropertyChangedEvent(nameof(VerificationGroundControlPoints));
                }
            }
        }
        public List<IStereoPair> VerificationGroundControlPointsResult
        {
            get => verificationGroundControlPointsResult;
            set
            {
                if (!Object.Equals(value, verificationGroundControlPointsResult))
                {
                    verificationGroundControlPointsResult = value;
                    RaisePropertyChangedEvent(nameof(VerificationGroundControlPointsResult));
                }
            }
        }
        public bool Equals(IMvsApplication other)
        {
            return MvsApplicationMetadata.AreEqual(this, other);
        }
    }
}
