using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Yuma;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Rinex.Tests
{
    public class YumaAlmanacImportTests
    {
        private const string Almanac =
            "******** Week 224 almanac for PRN-01 ********\r\n" +
            "ID:                         01\r\n" +
            "Health:                     000\r\n" +
            "Eccentricity:               0.1031398773E-001\r\n" +
            "Time of Applicability(s):  405504.0000\r\n" +
            "Orbital Inclination(rad):   0.9887547493\r\n" +
            "Rate of Right Ascen(r/s):  -0.7954617454E-008\r\n" +
            "SQRT(A)  (m 1/2):           5153.678711\r\n" +
            "Right Ascen at Week(rad):  -0.2126183391E+001\r\n" +
            "Argument of Perigee(rad):   0.898726106\r\n" +
            "Mean Anom(rad):            -0.1614385605E+001\r\n" +
            "Af0(s):                     0.4749298096E-003\r\n" +
            "Af1(s/s):                  -0.1091393642E-010\r\n" +
            "week:                        224\r\n" +
            "\r\n" +
            "******** Week 224 almanac for PRN-02 ********\r\n" +
            "ID:                         02\r\n" +
            "Health:                     063\r\n" +
            "week:                        224\r\n";

        [Fact]
        public void The_satellites_of_a_yuma_almanac_are_stored_in_the_project()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                var path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "current.alm");
                File.WriteAllText(path, Almanac);

                var result = new YumaAlmanacDataImport().Import(path, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataImported);
                using (var unit = context.Catalog.BeginRead())
                {
                    var almanacs = unit.Get<GNSSMessageGroup>().Single().GpsAlmanac;
                    Assert.Equal(new byte[] { 1, 2 }, almanacs.Select(a => a.SvId).ToArray());
                    var prn1 = almanacs[0];
                    Assert.Equal(405504u, prn1.Toa);
                    Assert.Equal(224, prn1.WN);
                    Assert.Equal(5153.678711, prn1.SqrtA, 9);
                    Assert.Equal(-0.1091393642E-010, prn1.Af1);
                    Assert.Equal(63, almanacs[1].Health);
                }
            }
        }
    }
}
