/*
 * Region entity whose area is held as a NetTopologySuite geometry and is also exposed as
 * well-known binary through the unmapped WcfGeography property. Reading that property encodes the
 * current geometry. Writing it decodes the bytes into a new geometry tagged with SRID 4326, and
 * writing null clears it. The service package, restricted subscription and product link lists
 * start empty.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

    using NetTopologySuite.Geometries;
    using NetTopologySuite.IO;

    /// <summary>
    /// Represents a region entity.
    /// </summary>
    public class Region : IEntity
    {
        public const string CannotDeleteRegion = "CannotDeleteRegion";

        public Region()
        {
            this.ServicePackages = new List<ServicePackagesXRegions>();
            this.SubscriptionsWithRestriction = new List<SubscriptionsXRegions>();
            this.Products = new List<Product>();
        }

        /// <summary>
        /// Gets or sets the region identifier.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [Required]
        [StringLength(128)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        [StringLength(1024)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        [StringLength(256)]
        public string FileName { get; set; }

        public RegionType RegionType { get; set; }

        public string Iso2Code { get; set; }

        public IList<Product> Products { get; set; }

        public PolygonStatus PolygonStatus { get; set; }

        [NotForWcf]
        public Geometry Geography { get; set; }

        /// <summary>
        /// NotMapped keeps this computed view out of the database mapping; it owns no storage and
        /// works entirely through Geography.
        /// </summary>
        [NotMapped]
        public byte[] WcfGeography
        {
            get
            {
                var writer = new WKBWriter();
                // Returns null when Geography is not set.
                return this.Geography == null ? null : writer.Write(this.Geography);
            }

            set
            {
                // Null clears the geometry instead of being passed to the reader.
                if (value == null)
                {
                    this.Geography = null;
                    return;
                }

                var reader = new WKBReader();
                // Plain WKB carries no SRID, so the decoded geometry gets one assigned right
                // after.
                this.Geography = reader.Read(value);
                // Every write sets 4326, the EPSG code for WGS 84, whatever the bytes describe, so
                // the incoming coordinates must already be in that system.
                this.Geography.SRID = 4326;
            }
        }

        [NotForWcf]
        public IList<ServicePackagesXRegions> ServicePackages { get; set; }

        [NotForWcf]
        public IList<SubscriptionsXRegions> SubscriptionsWithRestriction { get; set; }

        /// <summary>
        /// Unlike the other link lists, this one is not created in the constructor and stays null
        /// until assigned.
        /// </summary>
        [NotForWcf]
        public IList<InstallationQuotaHistory> InstallationQuotaHistories { get; set; }
    }
}
