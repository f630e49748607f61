/*
 * Maps the business center's model types onto PostgreSQL tables. Every DateTime column is stored
 * without a zone. OnModelCreating supplies what the conventions cannot infer: composite keys of
 * link entities, owned values kept in the owner's row, members left out of the model, two
 * relations to one type, and conversions for Version and region shapes. Audit log detail types are
 * found by reflection, so a log property whose type has a LogId property is mapped without further
 * lines.
 */
using System;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;
using Microsoft.EntityFrameworkCore;
using NetTopologySuite.IO;
using AuditLog = Alrinor.Spider.BusinessCenter.Core.Model.Log.Log;
using LogUser = Alrinor.Spider.BusinessCenter.Core.Model.Log.LogUser;

namespace Alrinor.Spider.BusinessCenter.Infrastructure
{
    /// <summary>
    /// The business center database.
    /// </summary>
    public class SbcDbContext : DbContext
    {
        /// <summary>
        /// Options come from the caller, for instance the provider that binds them to Npgsql.
        /// </summary>
        public SbcDbContext(DbContextOptions<SbcDbContext> options) : base(options)
        {
        }

        public DbSet<Site> Sites { get; set; }
        public DbSet<SmartRovers> SmartRovers { get; set; }
        public DbSet<Device> Devices { get; set; }
        public DbSet<MobileWebSites> MobileWebSites { get; set; }
        public DbSet<MobileWebSitesPredefined> MobileWebSitesPredefined { get; set; }
        public DbSet<CustomMenu> CustomMenu { get; set; }
        public DbSet<Credential> Credentials { get; set; }
        public DbSet<Company> Company { get; set; }
        public DbSet<Theme> Themes { get; set; }
        public DbSet<UserDataEntries> UserDataEntries { get; set; }
        public DbSet<Document> Documents { get; set; }
        public DbSet<NetworkServer> NetworkServers { get; set; }
        public DbSet<Cluster> Clusters { get; set; }
        public DbSet<User> Users { get; set; }
        public DbSet<Cell> Cells { get; set; }
        public DbSet<UserPreferences> UserPreferences { get; set; }
        public DbSet<KPIMonthly> KPIMonthly { get; set; }
        public DbSet<Subscription> Subscriptions { get; set; }
        public DbSet<Notifications> Notifications { get; set; }
        public DbSet<AuditLog> Logs { get; set; }

        /// <summary>
        /// Times are stored as given, without a zone, as the code passes local times.
        /// </summary>
        protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
        {
            // To the conventions builder, nullable DateTime is a separate property type, so both
            // lines are needed for every date column to get the same type.
            configurationBuilder.Properties<DateTime>().HaveColumnType("timestamp without time zone");
            configurationBuilder.Properties<DateTime?>().HaveColumnType("timestamp without time zone");
        }

        /// <summary>
        /// Keys, owned values and links that the names alone do not give; view and transfer
        /// objects that entities carry are not stored.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Ignore<GroupSubscriptionViewDto>();
            modelBuilder.Entity<Product>().OwnsOne(p => p.CoordinateReferenceSystem);
            // SiteUniqueId lives in the Sites row. Its owner key is the site's Id column, and its
            // two values get the plain column names SiteId and SiteServerHostName instead of the
            // prefixed names that owned types get by default; the backing field is not a column.
            modelBuilder.Entity<Site>().OwnsOne(s => s.SiteUniqueId, u => { u.WithOwner().HasForeignKey("OwnerId"); u.Property<int>("OwnerId").HasColumnName("Id"); u.Ignore(x => x.SiteIdBackingField); u.Property(x => x.SiteId).HasColumnName("SiteId"); u.Property(x => x.SiteServerHostName).HasColumnName("SiteServerHostName"); });
            // The site lists of clusters and cells are not mapped; membership is kept in the
            // ClustersXSites and CellsXSites link entities keyed below.
            modelBuilder.Entity<Cluster>().Ignore(c => c.ClusterSites).Ignore(c => c.ClusterSiteIds);
            modelBuilder.Entity<Cell>().Ignore(c => c.MasterSite).Ignore(c => c.AuxiliarySites).Ignore(c => c.AuxiliarySiteIds);
            // Only the backing navigation is mapped, so MasterSiteId is the foreign key to Sites
            // and MasterSite itself is not stored.
            modelBuilder.Entity<Cell>().HasOne(c => c.MasterSiteBacking).WithMany().HasForeignKey(c => c.MasterSiteId);
            // One KPI row per period; a second row with the same Period is rejected as a duplicate
            // key.
            modelBuilder.Entity<KPIMonthly>().HasKey(k => k.Period);
            modelBuilder.Entity<Subscription>().HasKey(s => new { s.UserId, s.ServicePackageId });
            modelBuilder.Entity<NotificationsRecipients>().HasKey(r => new { r.NotificationId, r.UserId });
            modelBuilder.Entity<UserProperties>().HasKey(p => new { p.PropertyId, p.UserId });
            modelBuilder.Entity<GroupSubscription>().HasKey(g => new { g.GroupId, g.ServicePackageId });
            modelBuilder.Entity<Credential>().OwnsOne(c => c.SsoUserDetails);
            // Version is stored as its text. For example, 10.4.2 is written as "10.4.2" and read
            // back with Version.Parse, which throws if the column holds a string it cannot parse.
            modelBuilder.Entity<NetworkServer>().Property(n => n.Version).HasConversion(v => v.ToString(), s => Version.Parse(s));
            // Each link row is keyed by both its ids, so the same pair can be present only once.
            modelBuilder.Entity<CellsXSites>().HasKey(x => new { x.CellId, x.SiteId });
            modelBuilder.Entity<ClustersXSites>().HasKey(x => new { x.ClusterId, x.SiteId });
            modelBuilder.Entity<ProductsXServicePackages>().HasKey(x => new { x.ProductId, x.ServicePackageId });
            modelBuilder.Entity<ServicePackagesXDistributionChannels>().HasKey(x => new { x.ServicePackageId, x.DistributionChannelId });
            modelBuilder.Entity<ServicePackagesXRegions>().HasKey(x => new { x.ServicePackageId, x.RegionId });
            modelBuilder.Entity<SubscriptionsXRegions>().HasKey(x => new { x.UserId, x.ServicePackageId, x.RegionId });
            modelBuilder.Entity<UsersXUserGroups>().HasKey(x => new { x.UserId, x.UserGroupId });
            // No spatial extension is needed: a region's shape is stored as well-known binary.
            modelBuilder.Entity<Region>().Property(r => r.Geography).HasConversion(g => new WKBWriter().Write(g), b => new WKBReader().Read(b));
            modelBuilder.Entity<UserPreferences>().HasKey(p => new { p.CredentialId, p.Key });
            modelBuilder.Entity<User>().Ignore(u => u.DynamicData).Ignore(u => u.Preferences);
            modelBuilder.Entity<Theme>().Ignore(t => t.ThemeValues);
            modelBuilder.Entity<ThemeValues>().HasKey(v => new { v.ThemeId, v.Key });
            // Order refers to Company twice, so each relation names its own foreign key and
            // collection to keep the two apart.
            modelBuilder.Entity<Order>().HasOne(o => o.SoldToCompany).WithMany(c => c.OrdersSoldTo).HasForeignKey(o => o.SoldToCompanyId);
            modelBuilder.Entity<Order>().HasOne(o => o.OperatingCompany).WithMany(c => c.OrdersOperational).HasForeignKey(o => o.OperatingCompanyId);
            // An audit log entry's category and action are stored as their values; each detail row shares the entry's key.
            modelBuilder.Entity<AuditLog>().Ignore(l => l.Category1).Ignore(l => l.Actions);
            // Selects every property of the log whose type has a LogId property, for example one
            // of type LogUser. For each, LogId becomes the detail's key and also its foreign key
            // to the log, with Log as the way back.
            foreach (var detail in typeof(AuditLog).GetProperties().Where(p => p.PropertyType.GetProperty(nameof(LogUser.LogId)) != null))
            {
                modelBuilder.Entity(detail.PropertyType).HasKey(nameof(LogUser.LogId));
                modelBuilder.Entity<AuditLog>().HasOne(detail.PropertyType, detail.Name).WithOne(nameof(LogUser.Log)).HasForeignKey(detail.PropertyType, nameof(LogUser.LogId));
            }
        }
    }
}
