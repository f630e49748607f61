namespace Bririvo.Licensing.Clm.DongleMigration
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Net;
    using Bririvo.Licensing.Clm.DongleMigration.Services.SAP;

    /// <summary>
    /// The steps of a migration: read and check the specification, then rewrite the dongle's
    /// licence through the dongle reader/writer service and report the entitlement to the
    /// licence service.
    /// </summary>
    public sealed partial class ClmDongleMigration
    {
        /// <summary>E_FAIL: the specification is unusable or no dongle can be reached.</summary>
        private const int MigrationFailed = unchecked((int)0x80004005);

        /// <summary>
        /// Reads the specification from <see cref="ConfDongleMigration.UrlSpecDongleMigration"/>,
        /// a file path or a web address.
        /// </summary>
        private static SpecDongleMigration ReadSpecFromUri(ConfDongleMigration conf, ref SpecDongleMigration rawSpec)
        {
            if (string.IsNullOrEmpty(conf.UrlSpecDongleMigration))
                throw new ArgumentNullException("UrlSpecDongleMigration");

            var uri = new Uri(conf.UrlSpecDongleMigration, UriKind.RelativeOrAbsolute);
            if (!uri.IsAbsoluteUri || uri.IsFile)
                return ReadSpecFromFile(uri.IsAbsoluteUri ? uri.LocalPath : conf.UrlSpecDongleMigration, ref rawSpec);

            using (var client = new WebClient())
            using (var stream = client.OpenRead(uri))
            {
                return ReadSpecFromStream(stream, ref rawSpec);
            }
        }

        /// <summary>A specification must exist and list migration products.</summary>
        private static void ValidateSpec(SpecDongleMigration spec, SpecDongleMigration rawSpec)
        {
            if (spec == null || rawSpec == null || spec.MigrationProducts == null || spec.MigrationProducts.Count == 0)
                throw ClmDongleMigrationException.CreateException(MigrationFailed, "The dongle migration specification lists no migration products.");
        }

        /// <summary>
        /// The licence lives on the dongle, so the dongle reader/writer service must answer.
        /// </summary>
        private void ReadLicenseConfiguration()
        {
            DongleMigrationLog.WriteLogLine("Read license configuration");
            if (!ServiceConnection.IsConnected())
                throw ClmDongleMigrationException.CreateException(MigrationFailed, "No dongle reader/writer found.");
        }

        /// <summary>
        /// Asks the dongle reader/writer service to rewrite the dongle's licence with the word bits.
        /// </summary>
        private void RewriteLicenseFiles(string dongleId, ICollection<string> wordBits)
        {
            string answer = ServiceConnection.Send(dongleId + ";" + string.Join(",", wordBits) + "\n", 500);
            if (answer == null)
                throw ClmDongleMigrationException.CreateException(MigrationFailed, string.Format(CultureInfo.InvariantCulture, "The dongle {0} could not be rewritten.", dongleId));
        }

        /// <summary>
        /// Reports the migrated entitlement to the licence service, signed with the licence key
        /// of both activation ids.
        /// </summary>
        private void WriteEntitlement(string entitlementId, string aidBaseProduct, string aidDongleMigrationProduct)
        {
            string hash = Module1.a(aidBaseProduct, aidDongleMigrationProduct, entitlementId, 16);
            using (var service = new ZFNOCLMService(this.confDongleMigration.UrlSAPServices, this.confDongleMigration.RequestTimeout))
            {
                string result = service.Z_FNO_DONGLE_MIGRATION(aidBaseProduct, aidDongleMigrationProduct, entitlementId, hash);
                DongleMigrationLog.WriteLogLine("Entitlement: " + result);
            }
        }
    }
}
