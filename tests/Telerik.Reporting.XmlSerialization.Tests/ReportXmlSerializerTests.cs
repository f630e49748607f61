/*
 * Writes a report definition to XML through the report serializer and reads it back. The
 * definition holds a parameter, a detail section containing a text box, and an SQL data source.
 * The test checks that the name, the parameter value, the text box expression and width, and the
 * select command all survive the round trip.
 */
using System.IO;
using System.Linq;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.XmlSerialization;
using Xunit;

namespace Telerik.Reporting.XmlSerialization.Tests
{
    public class ReportXmlSerializerTests
    {
        [Fact]
        public void ReportDefinitionIsWrittenAndReadBack()
        {
            var report = new Report { Name = "Points" };
            report.ReportParameters.Add(new ReportParameter("Project", ReportParameterType.String, "p1"));
            var detail = new DetailSection { Name = "detail", Height = Unit.Cm(1) };
            detail.Items.Add(new TextBox { Name = "nameBox", Value = "=Fields.Name", Left = Unit.Cm(1), Width = Unit.Cm(4.5) });
            report.Items.Add(detail);
            report.DataSource = new SqlDataSource("Npgsql", "Host=localhost", "SELECT name FROM points");

            var serializer = new ReportXmlSerializer();
            var writer = new StringWriter();
            serializer.Serialize(writer, report);
            string xml = writer.ToString();

            var read = (Report)serializer.Deserialize(new StringReader(xml));

            Assert.Equal("Points", read.Name);
            Assert.Equal("p1", read.ReportParameters["Project"].Value);
            // The text box lies inside the detail section, so the search must reach nested items
            // for Single to find exactly one.
            var box = (TextBox)read.Items.Find(typeof(TextBox)).Single();
            Assert.Equal("=Fields.Name", box.Value);
            // The width must read back equal to 4.5 cm.
            Assert.Equal(Unit.Cm(4.5), box.Width);
            Assert.Equal("SELECT name FROM points", ((SqlDataSource)read.DataSource).SelectCommand);
        }
    }
}
