/*
 * Checks the dongle migration component against a small signed spec with one migration entry that
 * lists two ids in one attribute. One test writes the spec to a temp file, looks product ids up
 * through the configured migration and expects a migration without a dongle to be refused. The
 * other parses the spec from a stream and compares the split model with the raw one.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Bririvo.Licensing.Clm.DongleMigration;
using Xunit;

namespace DongleMigration.Tests
{
    public class DongleMigrationTests
    {
        /// <summary>
        /// The Id "DM1;DM2" carries two ids in one attribute, and the single product P1 has dongle
        /// bits 3 and 5.
        /// </summary>
        private const string Spec =
            "<?xml version=\"1.0\"?>" +
            "<SpecDongleMigration xmlns=\"urn:com.bririvo:clm/clmdm\" Signature=\"s\">" +
            "<MigrationProduct Id=\"DM1;DM2\"><Product Id=\"P1\"><DongleBit>3</DongleBit><DongleBit>5</DongleBit></Product></MigrationProduct>" +
            "</SpecDongleMigration>";

        [Fact]
        public void Migrate_WithoutDongle_IsRefused()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            File.WriteAllText(file, Spec, Encoding.UTF8);
            var migration = new ClmDongleMigration(new ConfDongleMigration { UrlSpecDongleMigration = file });

            // Of the ids asked for, only DM2 is in the spec, so X is left out of the result's
            // keys.
            Assert.Equal(new[] { "DM2" }, migration.QueryMigrationProductId(new[] { "DM2", "X" }).Keys);
            var ex = Assert.Throws<ClmDongleMigrationException>(() =>
                migration.Migrate("E1", "DM1", "D42", "A1", "A2", new List<string> { "P1" }));
            Assert.Contains("No dongle", ex.Message);
        }

        [Fact]
        public void ReadSpec_SplitsProductIdsListedWithSemicolons()
        {
            SpecDongleMigration raw = null;
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(Spec)))
            {
                // raw comes back holding the spec as read, with one migration product, while the
                // returned spec has one entry per id.
                var spec = ClmDongleMigration.ReadSpecFromStream(stream, ref raw);

                Assert.Equal(new[] { "DM1", "DM2" }, new[] { spec.MigrationProducts[0].Id, spec.MigrationProducts[1].Id });
                Assert.Single(raw.MigrationProducts);
                // The entry split off for DM2 still holds P1, with its dongle bits as the strings
                // "3" and "5".
                Assert.Equal(new[] { "3", "5" }, spec.MigrationProducts[1].Products[0].WordBits);
            }
        }
    }
}
