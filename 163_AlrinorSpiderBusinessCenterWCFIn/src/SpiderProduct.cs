/*
 * Describes one Spider correction product as a flat record of connection, format, fallback and
 * distance settings, plus an optional coordinate reference system. Every member has an explicit
 * Order, so the serializer writes and expects elements in the sequence 0 through 25. Renumbering a
 * member or inserting a new one changes the wire layout that existing clients read.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class SpiderProduct
    {
        [DataMember(Order = 0)]
        public string Authentication { get; set; }

        [DataMember(Order = 1)]
        public bool AutoSelectCell { get; set; }

        [DataMember(Order = 2)]
        public int CodeSmoothing { get; set; }

        [DataMember(Order = 3)]
        public string ColorCode { get; set; }

        [DataMember(Order = 4)]
        public string CoordinateSystem { get; set; }

        [DataMember(Order = 5)]
        public string DataChannel { get; set; }

        [DataMember(Order = 6)]
        public int DistanceForChanging { get; set; }

        [DataMember(Order = 7)]
        public int FallbackDistance { get; set; }

        [DataMember(Order = 8)]
        public bool FallbackOnDistance { get; set; }

        [DataMember(Order = 9)]
        public bool FallbackOnNetworkOff { get; set; }

        [DataMember(Order = 10)]
        public string Format { get; set; }

        [DataMember(Order = 11)]
        public string HostName { get; set; }

        [DataMember(Order = 12)]
        public bool IsActive { get; set; }

        [DataMember(Order = 13)]
        public int MaxDistProvidingCorrections { get; set; } // (in km)

        /// <summary>
        /// The limit and its enabled flag are separate members, so a disabled limit still carries
        /// its int value, which is 0 if it was never set.
        /// </summary>
        [DataMember(Order = 14)]
        public bool MaxDistProvidingCorrectionsEnabled { get; set; }

        [DataMember(Order = 15)]
        public string NavigationSystem { get; set; }

        [DataMember(Order = 16)]
        public string NetName { get; set; }

        [DataMember(Order = 17)]
        public string NtripMountPoint { get; set; } // used if product is NTRIP

        [DataMember(Order = 18)]
        public int ProductId { get; set; }

        [DataMember(Order = 19)]
        public string ProductName { get; set; }

        [DataMember(Order = 20)]
        public string RTKHostName { get; set; }

        [DataMember(Order = 21)]
        public bool SendNullAntenna { get; set; }

        [DataMember(Order = 22)]
        public string SiteName { get; set; }

        [DataMember(Order = 23)]
        public int TcpPort { get; set; }

        [DataMember(Order = 24)]
        public string Type { get; set; }

        /// <summary>
        /// This nested contract comes last with Order 25 and is null when not sent, because the
        /// DataMember does not require it.
        /// </summary>
        [DataMember(Order = 25)]
        public SpiderCoordinateReferenceSystem CoordinateReferenceSystem { get; set; }
    }
}
