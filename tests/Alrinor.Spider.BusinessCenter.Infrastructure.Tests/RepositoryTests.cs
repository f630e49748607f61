/*
 * Exercises the Entity Framework repositories for sites, smart rovers, themes, the audit log,
 * clusters and KPIs against the PostgreSQL schema that SbcDatabase creates. Each test builds its
 * repository on the fixture's context provider. It writes through the repository or straight
 * through an opened context, and reads back through the repository. The class fixture gives every
 * test in the class the same schema, so rows that one test stores are visible to the others. Two
 * small fakes stand in for the audit facade and the certificate check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;
using Alrinor.Spider.BusinessCenter.Core.Model.Log;
using Alrinor.Spider.BusinessCenter.Core.Repositories;
using Alrinor.Spider.BusinessCenter.Core.Services;
using Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Tests
{
    public class RepositoryTests : IClassFixture<SbcDatabase>
    {
        private readonly SbcDatabase _database;

        public RepositoryTests(SbcDatabase database)
        {
            _database = database;
        }

        [Fact]
        public void Sites_AreStoredPerNetworkServer_AndHiddenOnesLeftOut()
        {
            ISiteRepository repository = new EFSiteRepository(_database.Provider, new DateProvider());
            // Stores two sites under network server ns1.
            repository.SetSpiderSites("ns1", new[] { NewSite(1, "AAA1"), NewSite(2, "BBB2") }, false);
            // Reads with both flags set to find BBB2 and take the id the database gave it.
            var hidden = repository.GetAllSites(true, true).Single(s => s.SiteCode == "BBB2");
            // Only the id and the flag are passed, which hides BBB2 from the user interface.
            repository.UpdateSiteHideFromUserInterface(new[] { new SiteEditUIDto { Id = hidden.Id, HideFromUserInterface = true } });

            // With both flags false the hidden BBB2 is left out, so AAA1 must be the only site
            // returned.
            var visible = repository.GetAllSites(false, false);

            var site = Assert.Single(visible);
            Assert.Equal("AAA1", site.SiteCode);
            Assert.Equal("ns1", site.NetworkServerHostName);
            Assert.Equal(1, site.SiteUniqueId.SiteId);
        }

        [Fact]
        public void SmartRovers_FollowTheGivenCertificates()
        {
            ISmartRoversRepository repository = new EFSmartRoversRepository(new CertificateChecker(), _database.Provider, new DateProvider());
            byte[] first = { 1, 2, 3 }, second = { 4, 5, 6 };
            // Article 7 first gets two certificates. The second call names only the second
            // certificate, so the rover for the first must be gone afterwards.
            Assert.True(repository.UpdateSmartRovers(7, new List<byte[]> { first, second }));
            Assert.True(repository.UpdateSmartRovers(7, new List<byte[]> { second }));

            var rover = Assert.Single(repository.GetSmartRoversForArticle(7));
            Assert.Equal(second, rover.Certificate);
            // The stored thumbprint is the one CertificateChecker computed: the hex SHA-1 of the
            // certificate bytes.
            Assert.Equal(Convert.ToHexString(SHA1.HashData(second)), rover.CertificateThumbprint);
        }

        [Fact]
        public void Themes_StoreTheirValues_AndOnlyOneIsActive()
        {
            IThemesRepository repository = new EFThemesRepository(_database.Provider, new DateProvider());
            var first = new Theme { Id = Guid.NewGuid(), IsActive = true, ThemeValue = new List<ThemeValues> { new ThemeValues { Key = "color", Value = "red" } } };
            var second = new Theme { Id = Guid.NewGuid(), IsActive = true, ThemeValue = new List<ThemeValues> { new ThemeValues { Key = "color", Value = "blue" } } };
            // Both themes are added as active, and adding the second must clear the flag on the
            // first.
            repository.AddTheme(first);
            repository.AddTheme(second);

            // Whatever the null argument means, the theme returned must be the one added last.
            var active = repository.GetActiveTheme(null);

            Assert.Equal(second.Id, active.Id);
            Assert.Equal("blue", Assert.Single(active.ThemeValue).Value);
            Assert.False(repository.GetTheme(first.Id).IsActive);
        }

        [Fact]
        public void AuditLog_IsReadInPages_WithNames_AndCountsActivationsPerMonth()
        {
            // Both entries use local time. The subscription entry is stamped now and the settings
            // entry a minute earlier, so normally both fall in the current month.
            var now = DateTime.Now;
            using (var context = _database.Provider.OpenContext(false, true))
            {
                context.Logs.Add(new Log { Category = LogCategory.Subscriptions, Action = LogAction.Activate, CreatedByUserId = 1, CreatedDate = now, ObjectId = "sub-1", LogSubscriptions = new LogSubscription { SubscriptionOwnerId = 9, PackageId = 4 } });
                context.Logs.Add(new Log { Category = LogCategory.Settings, Action = LogAction.ChangeSetting, CreatedByUserId = 1, CreatedDate = now.AddMinutes(-1), ObjectId = "FrontendUrl", LogSettings = new LogSetting { OldValue = "a", NewValue = "b" } });
                context.SaveChanges();
            }
            IAuditLogRepository repository = new EFAuditLogRepository(_database.Provider, new DateProvider());

            // Skipping one entry with a page size of one returns a single entry of the two. The
            // asserts expect it to be the subscription activation.
            var page = repository.GetAuditLogEntries(new UserCredentials(), new QueryDetails { SkipSize = 1, PageSize = 1 }, new AuditFacade());
            // Counts subscription activations per month over three months; only the current month
            // holds one.
            var counts = repository.GetSubscriptionActivationsCountFromMonths(LogSizeStatus.ThreeMonths);

            Assert.Equal(2, page.TotalCount);
            var entry = Assert.Single(page.Entries);
            // CreatedUser is the facade's name for user 1. ModifiedUserName is the facade's name
            // for owner 9, whom DoesUserExist reports as missing, and the entry is expected to be
            // marked deleted.
            Assert.Equal((9, 4, "ann", "user 9", true), (entry.SubscriptionOwnerId, entry.PackageId, entry.CreatedUser, entry.ModifiedUserName, entry.IsDeleted));
            // The values for the three months are 0, 0 and 1. The last key is the current month as
            // yyyy-MM, so the months run oldest first.
            Assert.Equal(new[] { 0, 0, 1 }, counts.Values);
            Assert.Equal(now.ToString("yyyy-MM"), counts.Keys.Last());
        }

        [Fact]
        public void Clusters_AreSynchronized_WhenACellHasNoMasterSite()
        {
            // A schema of its own, as the sites it stores would show in the other tests.
            using var database = new SbcDatabase();
            using (var context = database.Provider.OpenContext(false, true))
            {
                // The network server row is stored before sites and clusters are set for ns-cells.
                context.NetworkServers.Add(new NetworkServer { UniqueId = "ns-cells", Password = "p", Version = new Version(1, 0), IpAddress = "127.0.0.1" });
                context.SaveChanges();
            }
            ((ISiteRepository)new EFSiteRepository(database.Provider, new DateProvider())).SetSpiderSites("ns-cells", new[] { NewSite(1, "AAA1") }, false);
            IClusterRepository repository = new EFClusterRepository(database.Provider, new DateProvider());
            // Site 1 on gw1 is the site NewSite stored just above, so cell 10's master site
            // exists. Cell 11 gets no master site.
            var master = new Site { SiteUniqueId = new SiteUniqueId { SiteId = 1, SiteServerHostName = "gw1" } };
            var cells = new[] { new Cell { CellId = 10, MasterSiteBacking = master, AuxiliarySites = new List<SiteUniqueId>() }, new Cell { CellId = 11, AuxiliarySites = new List<SiteUniqueId>() } };

            repository.SetSpiderClusters("ns-cells", new ClusterSynchronizationRequest { Clusters = new[] { new Cluster { ClusterId = 1, ClusterSites = new List<SiteUniqueId>(), Cells = cells } } });

            // The cell without a master site is left out; the others are stored.
            Assert.Equal(10, Assert.Single(Assert.Single(repository.GetAllClusters()).Cells).CellId);
        }

        [Fact]
        public void Kpis_AreReadForTheMonthsAsked()
        {
            using (var context = _database.Provider.OpenContext(false, true))
            {
                // Periods are written as yyyyMM text, one row per month.
                context.KPIMonthly.Add(new KPIMonthly { Period = "202401", ChurnRate = 1 });
                context.KPIMonthly.Add(new KPIMonthly { Period = "202402", ChurnRate = 2 });
                context.KPIMonthly.Add(new KPIMonthly { Period = "202403", ChurnRate = 3 });
                context.SaveChanges();
            }
            IKPIRepository repository = new EFKPIRepository(_database.Provider, new DateProvider());

            // The range 15 February to 2 March 2024 must yield periods 202402 and 202403. A month
            // counts even when the range starts in its middle, and 202401 falls outside.
            var kpis = repository.GetKpis(new DateTime(2024, 2, 15), new DateTime(2024, 3, 2));

            Assert.Equal(new double?[] { 2, 3 }, kpis.ChurnRate.OrderBy(x => x.Key).Select(x => x.Value));
        }

        private static Site NewSite(int siteId, string code)
        {
            var site = new Site();
            // Sets every writable string property to "x" by reflection so no text field is left
            // null when the site is written. SiteCode is then overwritten below.
            foreach (var property in typeof(Site).GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite))
            {
                property.SetValue(site, "x");
            }
            site.SiteCode = code;
            site.SiteUniqueId = new SiteUniqueId { SiteId = siteId, SiteServerHostName = "gw1" };
            return site;
        }

        /// <summary>
        /// User 1 is "ann"; no other user exists.
        /// </summary>
        private sealed class AuditFacade : ISBCToAuditFacade
        {
            public string Language => "en";
            public IDictionary<int, string> AllDistributionChannels { get; } = new Dictionary<int, string>();
            public IDictionary<int, string> AllDealers { get; } = new Dictionary<int, string>();
            public string GetIndividualSubscriptionId(int userId, int servicePackageId) => null;
            /// <summary>
            /// Any id but 1 gets "user " followed by the id; owner 9, for example, becomes "user
            /// 9".
            /// </summary>
            public string GetUserName(int userId) => userId == 1 ? "ann" : "user " + userId;
            /// <summary>
            /// Only user 1 exists, so any other id, such as owner 9, is reported as missing.
            /// </summary>
            public bool DoesUserExist(int userId) => userId == 1;
            public bool CanAccessUser(int userId) => true;
            public bool CanAccessDealer(int dealerId) => true;
            public bool DoesESExists(string subscriptionId) => false;
            public bool CanAccessArticle(int articleId) => true;
            public bool DoesArticleExists(int articleId) => true;
            public bool DoesProductExists(int productId) => true;
        }

        /// <summary>
        /// Accepts every certificate; its thumbprint is the SHA-1 of its bytes.
        /// </summary>
        private sealed class CertificateChecker : IAuthorizationService
        {
            /// <summary>
            /// Product authorization is not called by these tests, and it throws if it ever is.
            /// </summary>
            public SBCAuthorizationResponseDto AuthorizeUserForProduct(SBCAuthorizationRequestDto authorizationRequest) => throw new NotSupportedException();

            /// <summary>
            /// Every certificate is reported valid, with the same hex SHA-1 thumbprint that the
            /// smart rover test asserts.
            /// </summary>
            public SmartRoverCertificateValidationResultDto ValidateSmartRoverCertificate(byte[] certificate) => new SmartRoverCertificateValidationResultDto
            {
                ValidationResult = SmartRoverCertificateValidationResultType.Valid,
                Thumbprint = Convert.ToHexString(SHA1.HashData(certificate)),
                ClientName = "app",
                CompanyName = "company"
            };
        }
    }
}
