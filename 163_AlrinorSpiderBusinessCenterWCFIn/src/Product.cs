/*
 * Full product definition: identity, type and status enums sent as ints, naming and connection
 * strings, correction and fallback settings, linked service package ids, and optional network
 * server and region links.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class Product
    {
        /// <summary>
        /// Plain string constants that are not part of the serialized data.
        /// </summary>
        public const string CannotDeleteProduct = "CannotDeleteProduct";
        public const string EmptyArticlesError = "EmptyArticlesError";

        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// A nullable Guid, so a product may have no unique id.
        /// </summary>
        [DataMember]
        public Guid? ProductUniqueID { get; set; }

        /// <summary>
        /// This is how ProductType is sent. Reading casts the enum to int and writing casts the int
        /// back with no check, so 5 becomes the member valued 5 or an undefined value.
        /// </summary>
        [DataMember]
        public int ProductTypeNumeric
        {
            get
            {
                return (int)ProductType;
            }

            set
            {
                ProductType = (ProductType)value;
            }
        }

        [IgnoreDataMember]
        public ProductType ProductType { get; set; }

        [DataMember]
        public string NetName { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string HostName { get; set; }

        [DataMember]
        public string RTKProxy { get; set; }

        [DataMember]
        public string RTProductName { get; set; }

        [DataMember]
        public string RTProductType { get; set; }

        [DataMember]
        public string SiteName { get; set; }

        [DataMember]
        public string DataChannel { get; set; }

        [DataMember]
        public string Authentication { get; set; }

        [DataMember]
        public string Format { get; set; }

        [DataMember]
        public string GNSS { get; set; }

        [DataMember]
        public int TCPPort { get; set; }

        [DataMember]
        public string MountPoint { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Metadata { get; set; }

        /// <summary>
        /// Uses the same int-for-enum scheme for ProductStatus.
        /// </summary>
        [DataMember]
        public int StatusNumeric
        {
            get
            {
                return (int)Status;
            }
            set
            {
                Status = (ProductStatus)value;
            }
        }

        [IgnoreDataMember]
        public ProductStatus Status { get; set; }

        /// <summary>
        /// A nullable distance paired with the Enabled flag below. The two are independent members,
        /// and nothing here keeps them consistent.
        /// </summary>
        [DataMember]
        public int? MaxDistProvidingCorrections { get; set; }

        [DataMember]
        public bool MaxDistProvidingCorrectionsEnabled { get; set; }

        [DataMember]
        public bool FallbackOnNetworkOff { get; set; }

        [DataMember]
        public bool FallbackOnDistance { get; set; }

        [DataMember]
        public bool SendNullAntenna { get; set; }

        [DataMember]
        public string CoordinateSystem { get; set; }

        [DataMember]
        public int FallbackDistance { get; set; }

        [DataMember]
        public int CodeSmoothing { get; set; }

        /// <summary>
        /// A nullable bool, so it has three states: true, false or not set.
        /// </summary>
        [DataMember]
        public bool? AutoSelectCell { get; set; }

        [DataMember]
        public int DistanceForChanging { get; set; }

        /// <summary>
        /// Array of service package ids, which may be null or empty.
        /// </summary>
        [DataMember]
        public int[] ServicePackagesIds { get; set; }

        [DataMember]
        public string ColorCode { get; set; }

        /// <summary>
        /// NetworkServerId and RegionId are nullable, so a product may have no link to either.
        /// </summary>
        [DataMember]
        public int? NetworkServerId { get; set; }

        [DataMember]
        public int? RegionId { get; set; }

        [DataMember]
        public SpiderCoordinateReferenceSystem CoordinateReferenceSystem { get; set; }
    }
}
