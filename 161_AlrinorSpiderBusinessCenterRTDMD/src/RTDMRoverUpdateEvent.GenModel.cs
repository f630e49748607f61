using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    [Serializable()]
    [MetadataType(typeof(RTDMRoverUpdateEventMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class RTDMRoverUpdateEvent : RTDMRoverRtkEvent, IRTDMRoverUpdateEvent, IEquatable<IRTDMRoverUpdateEvent>, IEquatable<RTDMRoverUpdateEvent>
    {
        [DataMember(Name = "nusr")]
        private byte numUsedSatRover;

        [DataMember(Name = "nfsr")]
        private byte numFixedSatRef;

        [DataMember(Name = "l")]
        private float latency;

        [DataMember(Name = "rsn")]
        private string referenceStationName;

        [DataMember(Name = "hdop")]
        private float hDOP;

        [DataMember(Name = "lng")]
        private double roverLongitude;

        [DataMember(Name = "lat")]
        private double roverLatitude;

        [DataMember(Name = "hgt")]
        private double roverHeight;

        [DataMember(Name = "dtrs")]
        private float distanceToReferenceStation;

        [DataMember(Name = "pq")]
        private RTDMRoverPositionQuality positionQuality;

        [DataMember(Name = "rid")]
        private int referenceStationId;

        [DataMember(Name = "vrid")]
        private int virtualReferenceStationId;

        [DataMember(Name = "srid")]
        private int siteReferenceStationId;

        [DataMember(Name = "rud")]
        private string roverUserDetail;

        [DataMember(Name = "soc")]
        private DateTime startOfConnection;

        [DataMember(Name = "pn")]
        private string productName;

        [DataMember(Name = "s")]
        private RTDMProductType productType;

        [DataMember(Name = "ch")]
        private string clientHost;

        [DataMember(Name = "ua")]
        private string userAgent;

        [DataMember(Name = "fct")]
        private DateTime firstCorrectionTime;

        [DataMember(Name = "cid")]
        private int clusterId;

        [DataMember(Name = "us")]
        private string[] usedSites;

        public RTDMRoverUpdateEvent()
        {
        }

        public RTDMRoverUpdateEvent(RTDMRoverUpdateEvent other)
        {
            CloneFrom(other);
        }

        public byte NumUsedSatRover
        {
            get { return numUsedSatRover; }

            set
            {
                ThrowIfReadOnly();
                numUsedSatRover = value;
            }
        }

        public byte NumFixedSatRef
        {
            get { return numFixedSatRef; }

            set
            {
                ThrowIfReadOnly();
                numFixedSatRef = value;
            }
        }

        public float Latency
        {
            get { return latency; }

            set
            {
                ThrowIfReadOnly();
                latency = value;
            }
        }

        public string ReferenceStationName
        {
            get { return referenceStationName; }

            set
            {
                ThrowIfReadOnly();
                referenceStationName = value;
            }
        }

        public float HDOP
        {
            get { return hDOP; }

            set
            {
                ThrowIfReadOnly();
                hDOP = value;
            }
        }

        public double RoverLongitude
        {
            get { return roverLongitude; }

            set
            {
                ThrowIfReadOnly();
                roverLongitude = value;
            }
        }

        public double RoverLatitude
        {
            get { return roverLatitude; }

            set
            {
                ThrowIfReadOnly();
                roverLatitude = value;
            }
        }

        public double RoverHeight
        {
            get { return roverHeight; }

            set
            {
                ThrowIfReadOnly();
                roverHeight = value;
            }
        }

        public float DistanceToReferenceStation
        {
            get { return distanceToReferenceStation; }

            set
            {
                ThrowIfReadOnly();
                distanceToReferenceStation = value;
            }
        }

        public RTDMRoverPositionQuality PositionQuality
        {
            get { return positionQuality; }

            set
            {
                ThrowIfReadOnly();
                positionQuality = value;
            }
        }

        public int ReferenceStationId
        {
            get { return referenceStationId; }

            set
            {
                ThrowIfReadOnly();
                referenceStationId = value;
            }
        }

        public int VirtualReferenceStationId
        {
            get { return virtualReferenceStationId; }

            set
            {
                ThrowIfReadOnly();
                virtualReferenceStationId = value;
            }
        }

        public int SiteReferenceStationId
        {
            get { return siteReferenceStationId; }

            set
            {
                ThrowIfReadOnly();
                siteReferenceStationId = value;
            }
        }

        public string RoverUserDetail
        {
            get { return roverUserDetail; }

            set
            {
                ThrowIfReadOnly();
                roverUserDetail = value;
            }
        }

        public DateTime StartOfConnection
        {
            get { return startOfConnection; }

            set
            {
                ThrowIfReadOnly();
                startOfConnection = value;
            }
        }

        public string ProductName
        {
            get { return productName; }

            set
            {
                ThrowIfReadOnly();
                productName = value;
            }
        }

        public RTDMProductType ProductType
        {
            get { return productType; }

            set
            {
                ThrowIfReadOnly();
                productType = value;
            }
        }

        public string ClientHost
        {
            get { return clientHost; }

            set
            {
                ThrowIfReadOnly();
                clientHost = value;
            }
        }

        public string UserAgent
        {
            get { return userAgent; }

            set
            {
                ThrowIfReadOnly();
                userAgent = value;
            }
        }

        public DateTime FirstCorrectionTime
        {
            get { return firstCorrectionTime; }

            set
            {
                ThrowIfReadOnly();
                firstCorrectionTime = value;
            }
        }

        public int ClusterId
        {
            get { return clusterId; }

            set
            {
                ThrowIfReadOnly();
                clusterId = value;
            }
        }

        public string[] UsedSites
        {
            get { return usedSites; }

            set
            {
                ThrowIfReadOnly();
                usedSites = value;
            }
        }

        private static readonly EqualsBuilder<RTDMRoverUpdateEvent> EqualsBuilder = new EqualsBuilder<RTDMRoverUpdateEvent>()
                .Include(e => e.NumUsedSatRover)
                .Include(e => e.NumFixedSatRef)
                .Include(e => e.Latency)
                .Include(e => e.ReferenceStationName)
                .Include(e => e.HDOP)
                .Include(e => e.RoverLongitude)
                .Include(e => e.RoverLatitude)
                .Include(e => e.RoverHeight)
                .Include(e => e.DistanceToReferenceStation)
                .Include(e => e.PositionQuality)
                .Include(e => e.ReferenceStationId)
                .Include(e => e.VirtualReferenceStationId)
                .Include(e => e.SiteReferenceStationId)
                .Include(e => e.RoverUserDetail)
                .Include(e => e.StartOfConnection)
                .Include(e => e.ProductName)
                .Include(e => e.ProductType)
                .Include(e => e.ClientHost)
                .Include(e => e.UserAgent)
                .Include(e => e.FirstCorrectionTime)
                .Include(e => e.ClusterId)
                .Include(e => e.UsedSites)
                .Compile();

        public bool Equals(RTDMRoverUpdateEvent other)
        {
            return base.Equals(other) &&
                EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as RTDMRoverUpdateEvent);
        }

        public bool Equals(IRTDMRoverUpdateEvent other)
        {
            return RTDMRoverUpdateEventMetadata.AreEqual(this, other);
        }

        private static readonly HashCodeBuilder<RTDMRoverUpdateEvent> HashCodeBuilder = new HashCodeBuilder<RTDMRoverUpdateEvent>()
                .Include(e => e.NumUsedSatRover)
                .Include(e => e.NumFixedSatRef)
                .Include(e => e.Latency)
                .Include(e => e.ReferenceStationName)
                .Include(e => e.HDOP)
                .Include(e => e.RoverLongitude)
                .Include(e => e.RoverLatitude)
                .Include(e => e.RoverHeight)
                .Include(e => e.DistanceToReferenceStation)
                .Include(e => e.PositionQuality)
                .Include(e => e.ReferenceStationId)
                .Include(e => e.VirtualReferenceStationId)
                .Include(e => e.SiteReferenceStationId)
                .Include(e => e.RoverUserDetail)
                .Include(e => e.StartOfConnection)
                .Include(e => e.ProductName)
                .Include(e => e.ProductType)
                .Include(e => e.ClientHost)
                .Include(e => e.UserAgent)
                .Include(e => e.FirstCorrectionTime)
                .Include(e => e.ClusterId)
                .Include(e => e.UsedSites)
                .Compile();

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public new RTDMRoverUpdateEvent AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public new RTDMRoverUpdateEvent AsConstant()
        {
            MakeConstant();
            return this;
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RTDMRoverUpdateEventMetadata : MetadataObject
    {
        private static readonly EqualsBuilder<IRTDMRoverUpdateEvent> EqualsBuilder = new EqualsBuilder<IRTDMRoverUpdateEvent>()
                .Include(e => e.NumUsedSatRover)
                .Include(e => e.NumFixedSatRef)
                .Include(e => e.Latency)
                .Include(e => e.ReferenceStationName)
                .Include(e => e.HDOP)
                .Include(e => e.RoverLongitude)
                .Include(e => e.RoverLatitude)
                .Include(e => e.RoverHeight)
                .Include(e => e.DistanceToReferenceStation)
                .Include(e => e.PositionQuality)
                .Include(e => e.ReferenceStationId)
                .Include(e => e.VirtualReferenceStationId)
                .Include(e => e.SiteReferenceStationId)
                .Include(e => e.RoverUserDetail)
                .Include(e => e.StartOfConnection)
                .Include(e => e.ProductName)
                .Include(e => e.ProductType)
                .Include(e => e.ClientHost)
                .Include(e => e.UserAgent)
                .Include(e => e.FirstCorrectionTime)
                .Include(e => e.ClusterId)
                .Include(e => e.UsedSites)
                .Compile();

        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(RTDMRoverUpdateEvent); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IRTDMRoverUpdateEvent); }
        }

        public static bool AreEqual(IRTDMRoverUpdateEvent a, IRTDMRoverUpdateEvent b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IRTDMRoverUpdateEvent, b as IRTDMRoverUpdateEvent);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>();
            properties.Add("NumUsedSatRover", new PropertyMetadata<IRTDMRoverUpdateEvent, byte>(nameof(IRTDMRoverUpdateEvent.NumUsedSatRover), null, CheckedConstraints<byte>.Empty, EnforcedConstraints<byte>.Empty, false));
            properties.Add("NumFixedSatRef", new PropertyMetadata<IRTDMRoverUpdateEvent, byte>(nameof(IRTDMRoverUpdateEvent.NumFixedSatRef), null, CheckedConstraints<byte>.Empty, EnforcedConstraints<byte>.Empty, false));
            properties.Add("Latency", new PropertyMetadata<IRTDMRoverUpdateEvent, float>(nameof(IRTDMRoverUpdateEvent.Latency), null, CheckedConstraints<float>.Empty, EnforcedConstraints<float>.Empty, false));
            properties.Add("ReferenceStationName", new PropertyMetadata<IRTDMRoverUpdateEvent, string>(nameof(IRTDMRoverUpdateEvent.ReferenceStationName), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
            properties.Add("HDOP", new PropertyMetadata<IRTDMRoverUpdateEvent, float>(nameof(IRTDMRoverUpdateEvent.HDOP), null, CheckedConstraints<float>.Empty, EnforcedConstraints<float>.Empty, false));
            properties.Add("RoverLongitude", new PropertyMetadata<IRTDMRoverUpdateEvent, double>(nameof(IRTDMRoverUpdateEvent.RoverLongitude), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add("RoverLatitude", new PropertyMetadata<IRTDMRoverUpdateEvent, double>(nameof(IRTDMRoverUpdateEvent.RoverLatitude), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add("RoverHeight", new PropertyMetadata<IRTDMRoverUpdateEvent, double>(nameof(IRTDMRoverUpdateEvent.RoverHeight), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add("DistanceToReferenceStation", new PropertyMetadata<IRTDMRoverUpdateEvent, float>(nameof(IRTDMRoverUpdateEvent.DistanceToReferenceStation), null, CheckedConstraints<float>.Empty, EnforcedConstraints<float>.Empty, false));
            properties.Add("PositionQuality", new PropertyMetadata<IRTDMRoverUpdateEvent, RTDMRoverPositionQuality>(nameof(IRTDMRoverUpdateEvent.PositionQuality), null, CheckedConstraints<RTDMRoverPositionQuality>.Empty, EnforcedConstraints<RTDMRoverPositionQuality>.Empty, false));
            properties.Add("ReferenceStationId", new PropertyMetadata<IRTDMRoverUpdateEvent, int>(nameof(IRTDMRoverUpdateEvent.ReferenceStationId), null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
            properties.Add("VirtualReferenceStationId", new PropertyMetadata<IRTDMRoverUpdateEvent, int>(nameof(IRTDMRoverUpdateEvent.VirtualReferenceStationId), null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
            properties.Add("SiteReferenceStationId", new PropertyMetadata<IRTDMRoverUpdateEvent, int>(nameof(IRTDMRoverUpdateEvent.SiteReferenceStationId), null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
            properties.Add("RoverUserDetail", new PropertyMetadata<IRTDMRoverUpdateEvent, string>(nameof(IRTDMRoverUpdateEvent.RoverUserDetail), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
            properties.Add("StartOfConnection", new PropertyMetadata<IRTDMRoverUpdateEvent, DateTime>(nameof(IRTDMRoverUpdateEvent.StartOfConnection), new Alrinor.Sprout.Model.Measures.DateTime(default(Alrinor.Sprout.Model.Measures.DateTimeFormat)), CheckedConstraints<DateTime>.Empty, EnforcedConstraints<DateTime>.Empty, false));
            properties.Add("ProductName", new PropertyMetadata<IRTDMRoverUpdateEvent, string>(nameof(IRTDMRoverUpdateEvent.ProductName), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
            properties.Add("ProductType", new PropertyMetadata<IRTDMRoverUpdateEvent, RTDMProductType>(nameof(IRTDMRoverUpdateEvent.ProductType), null, CheckedConstraints<RTDMProductType>.Empty, EnforcedConstraints<RTDMProductType>.Empty, false));
            properties.Add("ClientHost", new PropertyMetadata<IRTDMRoverUpdateEvent, string>(nameof(IRTDMRoverUpdateEvent.ClientHost), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
            properties.Add("UserAgent", new PropertyMetadata<IRTDMRoverUpdateEvent, string>(nameof(IRTDMRoverUpdateEvent.UserAgent), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
            properties.Add("FirstCorrectionTime", new PropertyMetadata<IRTDMRoverUpdateEvent, DateTime>(nameof(IRTDMRoverUpdateEvent.FirstCorrectionTime), new Alrinor.Sprout.Model.Measures.DateTime(default(Alrinor.Sprout.Model.Measures.DateTimeFormat)), CheckedConstraints<DateTime>.Empty, EnforcedConstraints<DateTime>.Empty, false));
            properties.Add("ClusterId", new PropertyMetadata<IRTDMRoverUpdateEvent, int>(nameof(IRTDMRoverUpdateEvent.ClusterId), null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
            properties.Add("UsedSites", new PropertyMetadata<IRTDMRoverUpdateEvent, string[]>(nameof(IRTDMRoverUpdateEvent.UsedSites), null, CheckedConstraints<string[]>.Empty, EnforcedConstraints<string[]>.Empty, false));
            return properties;
        }
    }
}
