/*
 * Checks that importing a job file whose coordinate system cannot be parsed reports a
 * FormatException instead of adding a transformation set. The file is written into the project
 * database's folder and imported as a transformation set into an empty list. The result must carry
 * the exception and report nothing imported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Data.TrimbleXml.Import;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.TrimbleXml.Tests
{
    public class JobXmlCoordinateSystemImportTests
    {
        [Fact]
        public void A_bad_coordinate_system_reports_its_error()
        {
            // A static switch, set before the workspace opens and not reset afterwards.
            ManagerConfiguration.IsDisabled = true;
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "bad.jxl");
                // The projection's scale is no number.
                File.WriteAllText(path,
                    "<JOBFile jobName=\"Bad\" version=\"5.6\"><Environment><CoordinateSystem><SystemName>Site grid</SystemName>" +
                    "<Ellipsoid><EarthRadius>6378137</EarthRadius><Flattening>0.0033528106647474805</Flattening></Ellipsoid>" +
                    "<Projection><Type>TransverseMercator</Type><Scale>one</Scale><CentralLatitude>0</CentralLatitude><CentralLongitude>9</CentralLongitude>" +
                    "<FalseNorthing>0</FalseNorthing><FalseEasting>500000</FalseEasting></Projection></CoordinateSystem></Environment></JOBFile>");
                var sets = new List<ITransformationSet>();

                // As the coordinate system manager imports a file.
                var result = new TrimbleJobXmlDataImport().ImportTransformationSet(path, sets, context);

                // The Scale value "one" fails number parsing, and the exception is returned in the
                // result rather than thrown.
                Assert.IsType<FormatException>(result.Exception);
                Assert.False(result.HasDataImported);
                // No partial set is added when parsing fails.
                Assert.Empty(sets);
            }
        }
    }
}
