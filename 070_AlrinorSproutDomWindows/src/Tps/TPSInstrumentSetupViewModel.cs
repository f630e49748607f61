using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Properties;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.Imaging;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Windows.Tps
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(TPSInstrumentSetupMetadata))]
	public partial class TPSInstrumentSetupViewModel : SetupEntityViewModel, IValidationRuleProvider, ITPSInstrumentSetup, IEquatable<ITPSInstrumentSetup>
	{
        private bool applyScale;
        private IImage currentImage;
        private List<IImage> images = new List<IImage>();
        private Lazy<EnumViewModel> orientationAzimuthSourceViewModel;
        private OrientationAzimuthSource orientationAzimuthSource = OrientationAzimuthSource.Calculated;
        private double orientationAzimuth = double.NaN;
        private double deltaAngleRight = double.NaN;
        private double sdOrientationAzimuth = double.NaN;
        private double instrumentHeight = double.NaN;
        private double centeringPositionAccuracy = double.NaN;
        private double centeringHeightAccuracy = double.NaN;
        private ITPSInstrumentInfo instrumentInfo;
        private double appliedHorizontalDistanceScale = 1f;
        private double sourceOrientationAzimuth = double.NaN;
        private Lazy<EnumViewModel> sourceOrientationAzimuthSourceViewModel;
        private OrientationAzimuthSource sourceOrientationAzimuthSource;
        private ITPSSetupApplication setupApplication;
        private ITPSSetsOfAnglesApplication setsOfAnglesApplication;
        private List<ITPSMeasureForesightApplication> measureForesightApplications;
        private Matrix4D? transform;
        
		public bool ApplyScale
        {
            get
            {
                if (this.SetupApplication != null)
                {
                    return this.applyScale;
                }

                return false;
            }

            set
            {
                if (this.applyScale != value && this.SetupApplication != null)
                {
                    this.applyScale = value;
                    this.RaisePropertyChangedEvent("ApplyScale");
                }
            }
        }
        
		public bool CanRemoveImages => false;

        public IImage CurrentImage
        {
            get
            {
                if (this.currentImage == null)
                {
                    this.currentImage = this.Images.FirstOrDefault();
                }

                return this.currentImage;
            }

            set
            {
                this.currentImage = value;
                this.RaisePropertyChangedEvent(nameof(this.CurrentImage));
            }
        }

        public bool HasImages => this.images.Count > 0;

        public bool HasTechnicalPoint => this.TechnicalPoint != null;

        public bool HasTransformationParam => TPSInstrumentSetupExtensions.HasTransformationParam(this);

		public List<IImage> Images
        {
            get
            {
                return this.images;
            }

            set
            {
                if (value != null && !Equals(value, this.images))
                {
                    this.images = value;
                    this.currentImage = null;
                    this.RaisePropertyChangedEvent(nameof(this.Images));
                    this.RaisePropertyChangedEvent(nameof(this.CurrentImage));
                    this.RaisePropertyChangedEvent(nameof(this.HasImages));
                }
            }
        }

        public bool IsOrientationReadOnly
        {
            get
            {
                var tpsSetupMethod = this.SetupApplicationMethod();
                return tpsSetupMethod == TPSSetupMethod.OrientateByHzAndHeight || tpsSetupMethod == TPSSetupMethod.OrientateByCoordinates || tpsSetupMethod == TPSSetupMethod.OrientateByAngle ||
                       tpsSetupMethod == TPSSetupMethod.FreeStation || tpsSetupMethod == TPSSetupMethod.OrientateBySolar || tpsSetupMethod == TPSSetupMethod.Shot ||
                       tpsSetupMethod == TPSSetupMethod.FullyAutomatic || tpsSetupMethod == TPSSetupMethod.Unknown;
            }
        }

        public bool IsPositionReadOnly
        {
            get
            {
                var tpsSetupMethod = this.SetupApplicationMethod();
                return this.Position() == null || tpsSetupMethod == TPSSetupMethod.OrientateByHz || tpsSetupMethod == TPSSetupMethod.OrientateByHzAndHeight ||
                       tpsSetupMethod == TPSSetupMethod.OrientateByCoordinates ||
                       (tpsSetupMethod == TPSSetupMethod.FreeStation && this.Position().IsLocalGrid()) || tpsSetupMethod == TPSSetupMethod.Shot;
            }
        }

        public bool IsStationHeightReadOnly
        {
            get
            {
                var tpsSetupMethod = this.SetupApplicationMethod();
                if (tpsSetupMethod == TPSSetupMethod.FreeStation || tpsSetupMethod == TPSSetupMethod.OrientateByAngle || tpsSetupMethod == TPSSetupMethod.OrientateByCoordinates ||
                    tpsSetupMethod == TPSSetupMethod.Shot || tpsSetupMethod == TPSSetupMethod.FullyAutomatic)
                {
                    return true;
                }
                
                return tpsSetupMethod == TPSSetupMethod.OrientateByHzAndHeight;
            }
        }

        public bool IsStationIdReadOnly
        {
            get
            {
                var tpsSetupMethod = SetupExtensions.SetupApplicationMethod(this);
                return tpsSetupMethod == TPSSetupMethod.Unknown || tpsSetupMethod == TPSSetupMethod.OrientateByHz || tpsSetupMethod == TPSSetupMethod.OrientateBySolar ||
                       tpsSetupMethod == TPSSetupMethod.OrientateByCoordinates || tpsSetupMethod == TPSSetupMethod.Shot;
            }
        }

        public bool IsStationSourceReadOnly
        {
            get
            {
                var setupPositionSource = this.SetupApplicationMethod();
                return setupPositionSource == TPSSetupMethod.OrientateByHzAndHeight || setupPositionSource == TPSSetupMethod.FreeStation ||
                       setupPositionSource == TPSSetupMethod.OrientateByAngle ||
                       setupPositionSource == TPSSetupMethod.OrientateByCoordinates ||
                       setupPositionSource == TPSSetupMethod.FullyAutomatic;
            }
        }

        public bool IsTargetHeightReadOnly 
        {
            get
            {
                var tpsSetupMethod = this.SetupApplicationMethod();
                return tpsSetupMethod == TPSSetupMethod.Unknown || tpsSetupMethod == TPSSetupMethod.OrientateByCoordinates || tpsSetupMethod == TPSSetupMethod.Shot ||
                       tpsSetupMethod == TPSSetupMethod.OrientateByHzAndHeight || tpsSetupMethod == TPSSetupMethod.FreeStation ||
                       tpsSetupMethod == TPSSetupMethod.OrientateByAngle || tpsSetupMethod == TPSSetupMethod.FullyAutomatic;
            }
        }

        public bool IsTargetSourceReadOnly
        {
            get
            {
                var tpsSetupMethod = this.SetupApplicationMethod();
                return tpsSetupMethod == TPSSetupMethod.Unknown ||
                       tpsSetupMethod == TPSSetupMethod.OrientateByHz ||
                       tpsSetupMethod == TPSSetupMethod.OrientateByCoordinates ||
                       tpsSetupMethod == TPSSetupMethod.Shot ||
                       tpsSetupMethod == TPSSetupMethod.OrientateByHzAndHeight ||
                       tpsSetupMethod == TPSSetupMethod.FreeStation ||
                       tpsSetupMethod == TPSSetupMethod.OrientateByAngle ||
                       tpsSetupMethod == TPSSetupMethod.FullyAutomatic;
            }
        }

        public override bool IsValid
        {
            get
            {
                if (!base.IsValid)
                {
                    return false;
                }

                if (this.SetupApplication == null)
                {
                    return true;
                }

                if (this.IsPositionReadOnly)
                {
                    return true;
                }

                var dimension = TPSSetupApplicationMetadata.GetMinimumTargetDimension(this.SetupApplication.SetupMethod);
                switch (dimension)
                {
                    case DimensionKind.Undefined:
                        return true;
                    case DimensionKind.Z:
                        return this.TechnicalPoint.Position.HasZ();
                    case DimensionKind.XY:
                        return this.TechnicalPoint.Position.HasXY();
                    case DimensionKind.XYZ:
                        return this.TechnicalPoint.Position.HasXYZ();
                    case DimensionKind.OneOrTwo:
                        return this.TechnicalPoint.Position.HasXYZ();
                }

                return true;
            }
        }

        public double Orientation
        {
            get
            {
                if (SetupExtensions.SetupApplicationMethod(this) == TPSSetupMethod.OrientateByHz && !double.IsNaN(this.setupApplication.UserEnteredAzimuth))
                {
                    return this.setupApplication.UserEnteredAzimuth;
                }

                ITPSSetupObservation tpsSetupMeasurement = null;
                if (this.setupApplication != null)
                {
                    tpsSetupMeasurement = this.setupApplication.SetupObservations.FirstOrDefault();
                }

                if (tpsSetupMeasurement?.Measurement != null)
                {
                    var horizontalAngle = tpsSetupMeasurement.Measurement.HorizontalAngle;
                    if (!double.IsNaN(horizontalAngle))
                    {
                        if (tpsSetupMeasurement.Measurement.IsFace2())
                        {
                            horizontalAngle = Alrinor.Sprout.Math.Units.Angle.Add(horizontalAngle, System.Math.PI);
                        }

                        return Alrinor.Sprout.Math.Units.Angle.Add(this.orientationAzimuth, horizontalAngle);
                    }
                }

                return this.orientationAzimuth;
            }

            set
            {
                if (this.IsOrientationReadOnly)
                {
                    throw new InvalidOperationException("Orientation is defined by used orientation method and should not be set manually.");
                }

                if (this.SetupApplicationMethod() == TPSSetupMethod.OrientateByHz)
                {
                    var tpsSetsOfAnglesMeasurement = this.SetupApplication.SetupObservations.FirstOrDefault();
                    if (tpsSetsOfAnglesMeasurement?.Measurement == null)
                    {
                        return;
                    }

                    double tpsSetsOfAnglesMeasurementOrientation = tpsSetsOfAnglesMeasurement.HorizontalAngle();
                    if (double.IsNaN(tpsSetsOfAnglesMeasurementOrientation))
                    {
                        tpsSetsOfAnglesMeasurementOrientation = 0;
                    }

                    this.orientationAzimuth = double.IsNaN(value) ? 0.0 : Alrinor.Sprout.Math.Units.Angle.Subtract(value, tpsSetsOfAnglesMeasurementOrientation);
                    this.SetupApplication.UserEnteredAzimuth = value;
                }
                else
                {
                    this.orientationAzimuth = value;
                }
                
                this.RaisePropertyChangedEvent(nameof(this.Orientation));
                this.RaisePropertyChangedEvent(nameof(this.OrientationAzimuth));
            }
        }

		public string PointId 
        {
            get
            {
                if (this.TechnicalPoint == null)
                {
                    return null;
                }

                return this.TechnicalPoint.PointId();
            }

            set
            {
                if (this.TechnicalPoint?.AbstractPoint != null)
                {
                    this.TechnicalPoint.AbstractPoint.PointId = value;
                }

                this.RaisePropertyChangedEvent(nameof(this.PointId));
            }
        }

        public double SetupOrientationAzimuth
        {
            get
            {
                if (this.BoxedObject == null)
                {
                    return double.NaN;
                }

                return ((ITPSInstrumentSetup)this.BoxedObject).SetupOrientationAzimuth;
            }

            protected set { }
        }

        public string SetupOrientationMethodDisplayName
        {
            get
            {
                if (this.orientationAzimuthSource == OrientationAzimuthSource.Calculated)
                {
                    if (this.setupApplication is TPSSetupApplicationViewModel tpsSetupApplication)
                    {
                        return tpsSetupApplication.SetupMethodViewModel.Name;
                    }
                    return Resources.TPSSetupMethod_Unknown;
                }

                return this.OrientationAzimuthSourceViewModel.Name;
            }
        }
        
        public IPosition SetupPosition { get => this.TryBoxAdditional<IPosition>(((ITPSInstrumentSetup)this.BoxedObject).SetupPosition); protected set { } }

        public ITechnicalPoint SetupTechnicalPoint { get => this.TryBoxAdditional<ITechnicalPoint>(((ITPSInstrumentSetup)this.BoxedObject).SetupTechnicalPoint); protected set { } }

        public IPosition SourcePosition { get => this.TryBoxAdditional<IPosition>(((ITPSInstrumentSetup)this.BoxedObject).SourcePosition); protected set { } }

        public ITechnicalPoint SourceTechnicalPoint { get => this.TryBoxAdditional<ITechnicalPoint>(((ITPSInstrumentSetup)this.BoxedObject).SourceTechnicalPoint); protected set { } }

        public override void Commit()
        {
            if (this.ApplyScale)
            {
                this.AppliedHorizontalDistanceScale *= this.Scale();
                this.ApplyScale = false;
            }

            base.Commit();
        }

        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            yield return ValidationRuleContainer.NotNaN(this, () => this.Orientation);

            yield return ValidationRuleContainer.NotNaN(this, () => this.InstrumentHeight);

            yield return new ValidationRuleContainer(this, this.ValidateTechnicalPoint, new ValidationTargetPath(ObjectPath.Self));
        }

        private string ValidateTechnicalPoint()
        {
            if (this.TechnicalPoint == null)
            {
                return "Point1 should be set";
            }
            
            return null;
        }
    }
}
