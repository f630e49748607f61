/*
 * Holds a product's connection and correction settings along with its region, network server and
 * service package links. Several settings exist twice: a non-nullable property for normal use and
 * a nullable *Backing twin over the same field. Reading a twin never yields null except through
 * FallbackDistanceBacking, and writing null stores a fallback value. Properties marked NotForWcf
 * are kept apart from the rest.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

    /// <summary>
    /// Represents a product entity.
    /// </summary>
    public class Product : IEntity
    {
        /// <summary>
        /// Error key strings, each equal to its own name.
        /// </summary>
        public const string CannotDeleteProduct = "CannotDeleteProduct";
        public const string EmptyArticlesError = "EmptyArticlesError";

        public Product()
        {
            // Only ServicePackages starts out non-null; ServicePackagesIds and Region stay null
            // until they are set.
            this.ServicePackages = new List<ProductsXServicePackages>();
        }

        /// <summary>
        /// Gets or sets the product identifier.
        /// </summary>
        public int Id { get; set; }

        public Guid? ProductUniqueID { get; set; }

        public ProductType ProductType { get; set; }

        [StringLength(256)]
        public string NetName { get; set; }

        [StringLength(256)]
        public string ProductName { get; set; }

        [StringLength(256)]
        public string HostName { get; set; }

        [StringLength(256)]
        public string RTKProxy { get; set; }

        /// <summary>
        /// Unlike the surrounding text fields, this one carries no length limit.
        /// </summary>
        public string RTProductName { get; set; }

        [StringLength(256)]
        public string RTProductType { get; set; }

        [StringLength(256)]
        public string SiteName { get; set; }

        [StringLength(256)]
        public string DataChannel { get; set; }

        [StringLength(256)]
        public string Authentication { get; set; }

        [StringLength(256)]
        public string Format { get; set; }

        [StringLength(256)]
        public string GNSS { get; set; }

        public int TCPPort { get; set; }

        [StringLength(256)]
        public string MountPoint { get; set; }

        [StringLength(256)]
        public string Description { get; set; }

        [StringLength(256)]
        public string Metadata { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// 0 Disable And Dont Distribute, 1 Enable , 2 Disable and Distribute.
        /// </summary>
        public ProductStatus Status { get; set; }

        /// <summary>
        /// The nullable limit and its enabled flag are separate values, and this class never ties
        /// one to the other.
        /// </summary>
        public int? MaxDistProvidingCorrections { get; set; }

        public bool MaxDistProvidingCorrectionsEnabled { get; set; }

        public bool FallbackOnNetworkOff { get; set; }

        public bool FallbackOnDistance { get; set; }

        public bool SendNullAntenna { get; set; }

        [StringLength(128)]
        public string CoordinateSystem { get; set; }

        public int FallbackDistance { get; set; }

        public int CodeSmoothing { get; set; }

        public bool? AutoSelectCell { get; set; }

        public int DistanceForChanging { get; set; }

        /// <summary>
        /// Plain id array held apart from the ServicePackages link list; nothing in this class
        /// keeps the two in step.
        /// </summary>
        public int[] ServicePackagesIds { get; set; }

        [StringLength(128)]
        public string ColorCode { get; set; }

        public int? NetworkServerId { get; set; }

        public int? RegionId { get; set; }

        public DateTime? LastModified { get; set; }

        [NotForWcf]
        public Region Region { get; set; }

        /// <summary>
        /// Gets or sets the product ID from Spider.
        /// </summary>
        [NotForWcf]
        public int? SpiderProductId { get; set; }

        [NotForWcf]
        public IList<ProductsXServicePackages> ServicePackages { get; set; }

        [NotForWcf]
        public NetworkServer NetworkServer { get; set; }

        /// <summary>
        /// Reading never yields null, and writing null stores 0, so after a round trip a null and
        /// an explicit 0 look the same.
        /// </summary>
        [NotForWcf]
        public int? TCPPortBacking
        {
            get { return TCPPort; }
            set { TCPPort = value.GetValueOrDefault(); }
        }

        /// <summary>
        /// Null is stored as false, here and in the two bool twins below.
        /// </summary>
        [NotForWcf]
        public bool? FallbackOnNetworkOffBacking
        {
            get { return FallbackOnNetworkOff; }
            set { FallbackOnNetworkOff = value.GetValueOrDefault(); }
        }

        [NotForWcf]
        public bool? FallbackOnDistanceBacking
        {
            get { return FallbackOnDistance; }
            set { FallbackOnDistance = value.GetValueOrDefault(); }
        }

        [NotForWcf]
        public bool? SendNullAntennaBacking
        {
            get { return SendNullAntenna; }
            set { SendNullAntenna = value.GetValueOrDefault(); }
        }

        [NotForWcf]
        public int? FallbackDistanceBacking
        {
            // Hides the distance while FallbackOnDistance is off: with FallbackDistance 500, this
            // returns null when the flag is false and 500 when it is true.
            get { return FallbackOnDistance ? FallbackDistance : default(int?); }
            // Writes regardless of the flag, and null stores 0.
            set { FallbackDistance = value.GetValueOrDefault(); }
        }

        [NotForWcf]
        public int? CodeSmoothingBacking
        {
            get { return CodeSmoothing; }
            // Null stores -1, not 0: writing null and then reading gives -1, which cannot be told
            // apart from an explicit -1.
            set { CodeSmoothing = value.GetValueOrDefault(-1); }
        }

        [NotForWcf]
        public int? DistanceForChangingBacking
        {
            get { return DistanceForChanging; }
            set { DistanceForChanging = value.GetValueOrDefault(); }
        }

        public SpiderCoordinateReferenceSystem CoordinateReferenceSystem { get; set; }
    }
}
