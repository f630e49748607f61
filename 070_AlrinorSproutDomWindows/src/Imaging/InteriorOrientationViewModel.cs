using System;
using System.Diagnostics.CodeAnalysis;

using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Dom.Windows.Imaging
{
    [MetadataType(typeof(Alrinor.Sprout.Dom.Imaging.InteriorOrientationMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class InteriorOrientationViewModel
        : SproutDomainViewModel
        , Alrinor.Sprout.Dom.Imaging.IInteriorOrientation
    {
        #region Constructors

        public InteriorOrientationViewModel(Alrinor.Sprout.Dom.Imaging.InteriorOrientation boxedObject) : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException("boxedObject");

            BoxedObject = boxedObject;
        }

        protected InteriorOrientationViewModel()
        {
            this.focalLength = Double.NaN;
        }
        #endregion

        #region Properties

        public double CameraConstantX
        {
            get
            {
                return FocalLength;
            }
        }

        public double CameraConstantY
        {
            get
            {
                if (CameraCalibration == null || Double.IsNaN(CameraCalibration.YPixelScale))
                {
                    return FocalLength;
                }
                else
                {
                    return FocalLength * CameraCalibration.YPixelScale;
                }
            }
        }

        public double PrincipalPointX
        {
            get
            {
                return PrincipalPoint.X;
            }
        }

        public double PrincipalPointY
        {
            get
            {
                return PrincipalPoint.Y;
            }
        }
        public Alrinor.Sprout.Math.Vector2D PrincipalPoint
        {
            get
            {
                return principalPoint;
            }

            set
            {
                if (Equals(value, principalPoint))
                {
                    return;
                }

                principalPoint = value;

                RaisePropertyChangedEvent(nameof(PrincipalPoint));
            }
        }

        public Alrinor.Sprout.Math.Vector2D CrossHair
        {
            get
            {
                return crossHair;
            }

            set
            {
                if (Equals(value, crossHair))
                {
                    return;
                }

                crossHair = value;

                RaisePropertyChangedEvent(nameof(CrossHair));
            }
        }

        public double FocalLength
        {
            get
            {
                return focalLength;
            }

            set
            {
                if (value.Equals(focalLength))
                {
                    return;
                }

                focalLength = value;

                RaisePropertyChangedEvent(nameof(FocalLength));
            }
        }

        public Alrinor.Sprout.Dom.Imaging.ICameraCalibration CameraCalibration
        {
            get
            {
                return cameraCalibration;
            }

            set
            {
                if (value == cameraCalibration)
                {
                    return;
                }

                cameraCalibration = value;

                RaisePropertyChangedEvent(nameof(CameraCalibration));
            }
        }
        #endregion

        #region IEquatable<T> Methods

        public bool Equals(Alrinor.Sprout.Dom.Imaging.IInteriorOrientation other)
        {
            return InteriorOrientationMetadata.AreEqual(this, other);
        }
        #endregion

        #region Fields
        private Alrinor.Sprout.Math.Vector2D principalPoint;
        private Alrinor.Sprout.Math.Vector2D crossHair;
        private double focalLength;
        private Alrinor.Sprout.Dom.Imaging.ICameraCalibration cameraCalibration;
        #endregion
    }
}
