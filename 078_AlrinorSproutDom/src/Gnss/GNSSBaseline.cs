namespace Alrinor.Sprout.Dom.Gnss
{
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    
    [MetadataType(typeof(GNSSBaselineMetadata))]
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class GNSSBaseline : GNSSMeasurementEntity, IGNSSBaseline, IGNSSMeasurement, IMeasurement, IMetadataProvider, IEquatable<IMeasurement>, IEquatable<IGNSSMeasurement>, IEquatable<IGNSSBaseline>, IEquatable<GNSSBaseline>
    {
        private static EqualsBuilder<GNSSBaseline> EqualsBuilder;
        private static HashCodeBuilder<GNSSBaseline> HashCodeBuilder;
        [DataMember(Name="ot")]
        private TimeSpan occupationTime;
        [DataMember(Name="DOP")]
        private IGNSSDOP dOP;
        [DataMember(Name="I")]
        private IGNSSDOP minDOP;
        [DataMember(Name="A")]
        private IGNSSDOP maxDOP;
        [DataMember(Name="V")]
        private IGNSSVelocity velocity;
        [DataMember(Name="gpssvi")]
        private IGNSSSvInfo gpsSvInfo;
        [DataMember(Name="glosvi")]
        private IGNSSSvInfo glonassSvInfo;
        [DataMember(Name="galsvi")]
        private IGNSSSvInfo galileoSvInfo;
        [DataMember(Name="beisvi")]
        private IGNSSSvInfo beidouSvInfo;
        [DataMember(Name="qzsvi")]
        private IGNSSSvInfo qzssSvInfo;
        
        public GNSSBaseline(IGNSSBaseline other)
        {
            if ((other == null))
            {
                throw new ArgumentNullException("other");
            }
            Copy(other, this);
        }
        
        public GNSSBaseline(IGNSSMeasurement other)
        {
            if ((other == null))
            {
                throw new ArgumentNullException("other");
            }
            Copy(other, this);
        }
        
        public static void Copy(IGNSSBaseline src, IGNSSBaseline dst)
        {
            if ((src == null))
            {
                throw new ArgumentNullException("src");
            }
            if ((dst == null))
            {
                throw new ArgumentNullException("dst");
            }
            dst.DateTime = src.DateTime;
            dst.MeasurementFlags = src.MeasurementFlags;
            dst.AdjustedResult = src.AdjustedResult;
            dst.GNSSProcessingResult = src.GNSSProcessingResult;
            dst.StartOfOccupation = (GPSTime) src.StartOfOccupation;
            dst.DX = src.DX;
            dst.DY = src.DY;
            dst.DZ = src.DZ;
            dst.Quality = src.Quality;
            dst.BaselineFlags = src.BaselineFlags;
            dst.SystemUsed = src.SystemUsed;
            dst.SystemUsedToFix = src.SystemUsedToFix;
            dst.PositionKind = src.PositionKind;
            dst.FrequencyBand = src.FrequencyBand;
            dst.OccupationTime = src.OccupationTime;
            dst.DOP = src.DOP;
            dst.MinDOP = src.MinDOP;
            dst.MaxDOP = src.MaxDOP;
            dst.Velocity = src.Velocity;
            dst.GpsSvInfo = src.GpsSvInfo;
            dst.GlonassSvInfo = src.GlonassSvInfo;
            dst.GalileoSvInfo = src.GalileoSvInfo;
            dst.BeidouSvInfo = src.BeidouSvInfo;
            dst.QzssSvInfo = src.QzssSvInfo;
        }
        
        public static void Copy(IGNSSMeasurement src, IGNSSBaseline dst)
        {
            if ((src == null))
            {
                throw new ArgumentNullException("src");
            }
            if ((dst == null))
            {
                throw new ArgumentNullException("dst");
            }
            dst.DateTime = src.DateTime;
            dst.MeasurementFlags = src.MeasurementFlags;
            dst.AdjustedResult = src.AdjustedResult;
            dst.GNSSProcessingResult = src.GNSSProcessingResult;
            dst.StartOfOccupation = (GPSTime) src.StartOfOccupation;
            dst.DX = src.DX;
            dst.DY = src.DY;
            dst.DZ = src.DZ;
            dst.Quality = src.Quality;
            dst.BaselineFlags = src.BaselineFlags;
            dst.SystemUsed = src.SystemUsed;
            dst.SystemUsedToFix = src.SystemUsedToFix;
            dst.PositionKind = src.PositionKind;
            dst.FrequencyBand = src.FrequencyBand;
        }
        
        public GNSSBaseline()
        {
        }
        
        public TimeSpan OccupationTime
        {
            get
            {
                return this.occupationTime;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.occupationTime = value;
            }
        }
        
        public IGNSSDOP DOP
        {
            get
            {
                return this.dOP;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.dOP = value;
            }
        }
        
        public IGNSSDOP MinDOP
        {
            get
            {
                return this.minDOP;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.minDOP = value;
            }
        }
        
        public IGNSSDOP MaxDOP
        {
            get
            {
                return this.maxDOP;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.maxDOP = value;
            }
        }
        
        public IGNSSVelocity Velocity
        {
            get
            {
                return this.velocity;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.velocity = value;
            }
        }
        
        public IGNSSSvInfo GpsSvInfo
        {
            get
            {
                return this.gpsSvInfo;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.gpsSvInfo = value;
            }
        }
        
        public IGNSSSvInfo GlonassSvInfo
        {
            get
            {
                return this.glonassSvInfo;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.glonassSvInfo = value;
            }
        }
        
        public IGNSSSvInfo GalileoSvInfo
        {
            get
            {
                return this.galileoSvInfo;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.galileoSvInfo = value;
            }
        }
        
        public IGNSSSvInfo BeidouSvInfo
        {
            get
            {
                return this.beidouSvInfo;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.beidouSvInfo = value;
            }
        }
        
        public IGNSSSvInfo QzssSvInfo
        {
            get
            {
                return this.qzssSvInfo;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.qzssSvInfo = value;
            }
        }
        
        public bool Equals(GNSSBaseline other)
        {
            if (base.Equals(other))
            {
                return EqualsBuilder.AreEqual(this, other);
            }
            return false;
        }
        
        public override bool Equals(object obj)
        {
            return this.Equals(obj as GNSSBaseline);
        }
        
        public bool Equals(IGNSSBaseline other)
        {
            return GNSSBaselineMetadata.AreEqual(this, other);
        }
        
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        
        public GNSSBaseline AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }
        
        public GNSSBaseline AsConstant()
        {
            this.MakeConstant();
            return this;
        }
    }
}
