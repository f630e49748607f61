/*
 * Runs a whole InfraGML import. The dataset string is written to a file beside a temporary project
 * database, and InfraGmlDataImport.Import parses it through a DataContext into the project
 * catalog. A read unit then fetches the single Alignment to check its identifier, its horizontal
 * segments and its vertical geometry. This ties the XML elements of the alignment schema to the
 * properties of the stored Alignment.
 */
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Gml.Import.Infragml;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Gml.Tests
{
    public class InfraGmlImportTests
    {
        // An InfraGML dataset with one alignment: a 100 m straight and a 50 m straight turning left, and a
        // vertical alignment of one 150 m grade line.
        private const string Dataset =
            "<LandInfraDataset xmlns=\"http://www.opengis.net/infragml/core/1.0\" xmlns:gml=\"http://www.opengis.net/gml/3.2\"" +
            " xmlns:al=\"http://www.opengis.net/infragml/alignment/1.0\" gml:id=\"ds\">" +
            "<feature><al:Alignment gml:id=\"A1\">" +
            "<al:alignmentID><al:ID><identifier>Main</identifier></al:ID></al:alignmentID>" +
            "<al:geometry><al:AlignmentCurve gml:id=\"AC1\"><al:horizontal><al:Alignment2DHorizontal gml:id=\"H1\">" +
            "<al:segment><al:Alignment2DHorSegment><al:tangentialContinuity>true</al:tangentialContinuity><al:geometry>" +
            "<gml:LineStringSegment><gml:posList>1000 2000 1100 2000</gml:posList></gml:LineStringSegment></al:geometry></al:Alignment2DHorSegment></al:segment>" +
            "<al:segment><al:Alignment2DHorSegment><al:tangentialContinuity>false</al:tangentialContinuity><al:geometry>" +
            "<gml:LineStringSegment><gml:posList>1100 2000 1100 2050</gml:posList></gml:LineStringSegment></al:geometry></al:Alignment2DHorSegment></al:segment>" +
            "</al:Alignment2DHorizontal></al:horizontal>" +
            "<al:vertical><al:Alignment2DVertical gml:id=\"V1\"><al:segments><al:Alignment2DVertSegment>" +
            "<al:startDistance uom=\"m\">0</al:startDistance><al:horizontalLen uom=\"m\">150</al:horizontalLen>" +
            "<al:startGradient>2</al:startGradient><al:startConstHeightOrRadius uom=\"m\">400</al:startConstHeightOrRadius>" +
            "<al:undefined>true</al:undefined></al:Alignment2DVertSegment></al:segments></al:Alignment2DVertical></al:vertical>" +
            "</al:AlignmentCurve></al:geometry></al:Alignment></feature></LandInfraDataset>";

        [Fact]
        public void An_alignment_of_an_InfraGML_file_is_imported_into_the_project()
        {
            using (var workspace = new TempWorkspace())
            {
                var project = workspace.Project;
                var context = new DataContext(SessionManager.Instance.ActiveSession, project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "road.xml");
                File.WriteAllText(path, Dataset);

                // Import reports problems on its result, so a null Exception together with
                // HasDataImported shows that both the parse and the catalog write succeeded.
                ImportResult result = new InfraGmlDataImport().Import(path, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataImported);
                using (var unit = project.Catalog.BeginRead())
                {
                    // Single() also proves that the import stored exactly one alignment.
                    var alignment = unit.Get<Alignment>().Single();
                    // FeatureId comes from the nested alignmentID/ID/identifier text "Main", not
                    // from the gml:id "A1".
                    Assert.Equal("Main", alignment.FeatureId);
                    Assert.Equal(2, alignment.Horizontal.Segments.Count);
                    // The horizontal shape's length is the sum of both straights, 100 + 50 = 150
                    // m, which matches the horizontalLen of the vertical segment.
                    Assert.Equal(150, alignment.Horizontal.Shape.GetLength(), 6);
                    // The file's gradient 2 is stored as 0.02, that is divided by 100, while
                    // startConstHeightOrRadius 400 is stored unchanged as StartHeight.
                    Assert.Equal(0.02, alignment.Vertical.Segments.Single().Geometry.StartGradient, 9);
                    Assert.Equal(400, alignment.Vertical.Segments.Single().Geometry.StartHeight, 9);
                }
            }
        }
    }
}
