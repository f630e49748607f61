using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;

namespace Alrinor.Sprout.Dom.Tps
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(TPSInstrumentSetupMetadata))]
    public class TPSInstrumentSetup : SetupEntity, ITPSInstrumentSetup, IEquatable<TPSInstrumentSetup>
    {
        #region Fields
        [DataMember(Name = "oria")]
        private double orientationAzimuth;

        [DataMember(Name = "soria")]
        private double setupOrientationAzimuth;

        [DataMember(Name = "SP")]
        private IPosition setupPosition;

        [DataMember(Name = "STP")]
        private ITechnicalPoint setupTechnicalPoint;

        [DataMember(Name = "SRCP")]
        private IPosition sourcePosition;

        [DataMember(Name = "SRCTP")]
        private ITechnicalPoint sourceTechnicalPoint;

        private static EqualsBuilder<TPSInstrumentSetup> EqualsBuilder;

        private static HashCodeBuilder<TPSInstrumentSetup> HashCodeBuilder;

        [DataMember(Name = "orias")]
        private OrientationAzimuthSource orientationAzimuthSource;

        [DataMember(Name = "dar")]
        private double deltaAngleRight;

        [DataMember(Name = "sdoria")]
        private double sdOrientationAzimuth;

        [DataMember(Name = "ih")]
        private double instrumentHeight;

        [DataMember(Name = "cpa")]
        private double centeringPositionAccuracy;

        [DataMember(Name = "cha")]
        private double centeringHeightAccuracy;

        [DataMember(Name = "II")]
        private ITPSInstrumentInfo instrumentInfo;

        [DataMember(Name = "ahds")]
        private double appliedHorizontalDistanceScale;

        [DataMember(Name = "srcoria")]
        private double sourceOrientationAzimuth;

        [DataMember(Name = "srcorias")]
        private OrientationAzimuthSource sourceOrientationAzimuthSource;

        [DataMember(Name = "SA")]
        private ITPSSetupApplication setupApplication;

        [DataMember(Name = "SOA")]
        private ITPSSetsOfAnglesApplication setsOfAnglesApplication;

        [DataMember(Name = "MFA")]
        private List<ITPSMeasureForesightApplication> measureForesightApplications;

        [DataMember(Name = "t")]
        private Matrix4D? transform;
        #endregion

        #region Properties
        public double OrientationAzimuth
        {
            get
            {
                return this.orientationAzimuth;
            }

            set
            {
                this.ThrowIfReadOnly();
                DoubleWrapConstraint.Ensure(ref value, -2 * System.Math.PI, 2 * System.Math.PI);
                if (this.TechnicalPoint.IsSetup())
                {
                    this.setupOrientationAzimuth = value;
                }

                this.orientationAzimuth = value;
            }
        }

        public double SetupOrientationAzimuth
        {
            get
            {
                return this.setupOrientationAzimuth;
            }
        }

        public IPosition SetupPosition
        {
            get
            {
                var v = this.SetupTechnicalPoint;
                if (v != null && v.Position != null && v.Position != setupPosition)
                {
                    setupPosition = (IPosition)v.Position;
                }

                return setupPosition;
            }
        }

        public ITechnicalPoint SetupTechnicalPoint
        {
            get
            {
                RefreshConsistency();
                return this.setupTechnicalPoint;
            }
        }

        public IPosition SourcePosition
        {
            get
            {
                return this.sourcePosition;
            }
        }

        public ITechnicalPoint SourceTechnicalPoint
        {
            get
            {
                RefreshConsistency();
                return this.sourceTechnicalPoint;
            }
        }

        public override ITechnicalPoint TechnicalPoint
        {
            get
            {
                return base.TechnicalPoint;
            }

            set
            {
                this.ThrowIfReadOnly();
                var prev = TechnicalPoint;

                if (value != null && value.Position != null)
                {
                    if (value.IsSetup())
                    {
                        this.setupTechnicalPoint = value;
                        this.setupPosition = (IPosition)this.setupTechnicalPoint.Position;
                        this.setupOrientationAzimuth = this.orientationAzimuth;
                    }

                    if (prev == null)
                    {
                        this.sourceTechnicalPoint = null;
                        this.sourcePosition = null;
                    }
                    else if ((Alrinor.Sprout.Model.MetadataProviderExtensions.IsTransient(this) || !Alrinor.Sprout.Model.MetadataProviderExtensions.IsTransient(prev))
                        && value.PointRole != prev.PointRole
                        && !value.IsIdentical(sourceTechnicalPoint))
                    {
                        this.sourceTechnicalPoint = prev;
                        this.sourcePosition = (IPosition)sourceTechnicalPoint.Position.Clone();
                    }
                }

                base.TechnicalPoint = value;
            }
        }

        public void ResetSetupTechnicalPoint()
        {
            setupTechnicalPoint = null;
        }

        public void ResetSourceTechnicalPoint()
        {
            sourceTechnicalPoint = null;
        }

        [OnSerializing]
        private void RefreshConsistency(StreamingContext context = default(StreamingContext))
        {
            var v = TechnicalPoint;
            if (!(v is IEntity))
            {
                return;
            }

            if (Alrinor.Sprout.Model.MetadataProviderExtensions.IsTransient(v))
            {
                return;
            }

            if (this.setupTechnicalPoint != v && v.IsSetup())
            {
                this.setupTechnicalPoint = v;
                this.setupPosition = (IPosition)v.Position;
            }

            if (this.sourceTechnicalPoint != v && v.IsIdentical(this.sourceTechnicalPoint))
            {
                this.sourceTechnicalPoint = v;
                this.sourcePosition = v.Position;
            }
        }
        #endregion

        #region Constructors
        public TPSInstrumentSetup()
        {
            this.orientationAzimuth = double.NaN;
            this.setupOrientationAzimuth = double.NaN;
            this.orientationAzimuthSource = OrientationAzimuthSource.Setup;
            this.deltaAngleRight = double.NaN;
            this.sdOrientationAzimuth = double.NaN;
            this.instrumentHeight = double.NaN;
            this.centeringPositionAccuracy = double.NaN;
            this.centeringHeightAccuracy = double.NaN;
            this.appliedHorizontalDistanceScale = 1.0;
            this.sourceOrientationAzimuth = double.NaN;
        }

        public TPSInstrumentSetup(TPSInstrumentSetup other)
            : this()
        {
            this.CloneFrom(other);
        }
        #endregion

        #region Properties
        public OrientationAzimuthSource OrientationAzimuthSource
        {
            get
            {
                return this.orientationAzimuthSource;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.orientationAzimuthSource = value;
            }
        }

        public double DeltaAngleRight
        {
            get
            {
                return this.deltaAngleRight;
            }

            set
            {
                this.ThrowIfReadOnly();
                DoubleWrapConstraint.Ensure(ref value, -2 * System.Math.PI, 2 * System.Math.PI);
                this.deltaAngleRight = value;
            }
        }

        public double SdOrientationAzimuth
        {
            get
            {
                return this.sdOrientationAzimuth;
            }

            set
            {
                ThrowIfReadOnly();
                this.sdOrientationAzimuth = value;
            }
        }

        public double InstrumentHeight
        {
            get
            {
                return this.instrumentHeight;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.instrumentHeight = value;
            }
        }

        public double CenteringPositionAccuracy
        {
            get
            {
                return this.centeringPositionAccuracy;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.centeringPositionAccuracy = value;
            }
        }

        public double CenteringHeightAccuracy
        {
            get
            {
                return this.centeringHeightAccuracy;
            }

            set
            {
                ThrowIfReadOnly();
                this.centeringHeightAccuracy = value;
            }
        }

        public ITPSInstrumentInfo InstrumentInfo
        {
            get
            {
                return this.instrumentInfo;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.instrumentInfo = value;
            }
        }

        public double AppliedHorizontalDistanceScale
        {
            get
            {
                return this.appliedHorizontalDistanceScale;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.appliedHorizontalDistanceScale = value;
            }
        }

        public double SourceOrientationAzimuth
        {
            get
            {
                return this.sourceOrientationAzimuth;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.sourceOrientationAzimuth = value;
            }
        }

        public OrientationAzimuthSource SourceOrientationAzimuthSource
        {
            get
            {
                return this.sourceOrientationAzimuthSource;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.sourceOrientationAzimuthSource = value;
            }
        }

        public ITPSSetupApplication SetupApplication
        {
            get
            {
                return this.setupApplication;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.setupApplication = value;
            }
        }

        public ITPSSetsOfAnglesApplication SetsOfAnglesApplication
        {
            get
            {
                return this.setsOfAnglesApplication;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.setsOfAnglesApplication = value;
            }
        }

        public List<ITPSMeasureForesightApplication> MeasureForesightApplications
        {
            get
            {
                return this.measureForesightApplications;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.measureForesightApplications = value;
            }
        }

        public Matrix4D? Transform
        {
            get
            {
                return this.transform;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.transform = value;
            }
        }
        #endregion

        #region IEquatable<TPSInstrumentSetup> Members
        public bool Equals(TPSInstrumentSetup other)
        {
            if (base.Equals((SetupEntity)other))
            {
                return EqualsBuilder.AreEqual(this, other);
            }

            return false;
        }
        #endregion

        #region object Overrides
        public override bool Equals(object obj)
        {
            return this.Equals(obj as TPSInstrumentSetup);
        }
        #endregion

        #region IEquatable<ITPSInstrumentSetup> Members
        public bool Equals(ITPSInstrumentSetup other)
        {
            return TPSInstrumentSetupMetadata.AreEqual(this, other);
        }
        #endregion

        #region object Overrides
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        #endregion

        #region IReadOnlyDomainObject Members
        public TPSInstrumentSetup AsReadOnly()
        {
            base.MakeReadOnly();
            return this;
        }
        #endregion

        #region IConstant Members
        public TPSInstrumentSetup AsConstant()
        {
            base.MakeConstant();
            return this;
        }
        #endregion

        static TPSInstrumentSetup()
        {
            EqualsBuilder = new EqualsBuilder<TPSInstrumentSetup>()
                .Include(x => x.OrientationAzimuthSource)
                .Include(x => x.OrientationAzimuth)
                .Include(x => x.DeltaAngleRight)
                .Include(x => x.SdOrientationAzimuth)
                .Include(x => x.InstrumentHeight)
                .Include(x => x.CenteringPositionAccuracy)
                .Include(x => x.CenteringHeightAccuracy)
                .Include(x => x.InstrumentInfo)
                .Include(x => x.AppliedHorizontalDistanceScale)
                .Include(x => x.SetupApplication)
                .Include(x => x.SetsOfAnglesApplication)
                .Include(x => x.MeasureForesightApplications)
                .Include(x => x.Transform)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<TPSInstrumentSetup>()
                .Include(x => x.OrientationAzimuthSource)
                .Include(x => x.OrientationAzimuth)
                .Include(x => x.DeltaAngleRight)
                .Include(x => x.SdOrientationAzimuth)
                .Include(x => x.InstrumentHeight)
                .Include(x => x.CenteringPositionAccuracy)
                .Include(x => x.CenteringHeightAccuracy)
                .Include(x => x.InstrumentInfo)
                .Include(x => x.AppliedHorizontalDistanceScale)
                .Include(x => x.SetupApplication)
                .Include(x => x.SetsOfAnglesApplication)
                .Include(x => x.MeasureForesightApplications)
                .Include(x => x.Transform)
                .Compile();
        }
    }
}
