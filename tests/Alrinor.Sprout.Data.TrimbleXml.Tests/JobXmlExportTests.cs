/*
 * Checks that exporting a transformation set writes a job file whose coordinate system carries the
 * set's name and ellipsoid. The export gets a path without an extension and writes path.jxl. The
 * test deserializes that file into the JOBFile model and reads the environment's coordinate
 * system.
 */
using System.IO;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.TrimbleXml.Export;
using Alrinor.Sprout.Data.TrimbleXml.JobXml;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.TrimbleXml.Tests
{
    public class JobXmlExportTests
    {
        [Fact]
        public void A_transformation_set_is_written_as_the_job_coordinate_system()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "site");
                var set = new TransformationSet
                {
                    Name = "Site",
                    Ellipsoid = new Ellipsoid { SemiMajorAxis = 6377397.155, Flattening = 1.0 / 299.1528128 }
                };

                var result = new TrimbleJobXmlDataExport().ExportTransformationSets(path, new[] { set }, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataExported);
                Assert.Equal("TrimbleJobXml", result.DataFormat);
                JOBFile job;
                // The export adds the .jxl extension to the given path.
                using (var reader = File.OpenText(path + ".jxl"))
                    job = (JOBFile)new XmlSerializer(typeof(JOBFile)).Deserialize(reader);
                var system = job.Environment.CoordinateSystem;
                Assert.Equal("Site", system.SystemName);
                // EarthRadius is stored as text and parsed with the invariant culture, so a
                // decimal comma in the current culture cannot change it. The comparison allows 3
                // decimal places.
                Assert.Equal(6377397.155, double.Parse(system.Ellipsoid.EarthRadius, System.Globalization.CultureInfo.InvariantCulture), 3);
                // A set with only a name and an ellipsoid is written with a three-parameter datum.
                Assert.Equal(datumType.ThreeParameter, system.Datum.Type);
            }
        }
    }
}
