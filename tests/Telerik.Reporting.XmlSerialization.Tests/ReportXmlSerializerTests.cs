/*
 * Round-trips reports through ReportXmlSerializer. Each test builds a Report in memory, serializes
 * it into a string through a StringWriter, deserializes that string and asserts on the restored
 * objects. The second test also parses hand-written XML to check that a type named only by its
 * clr-namespace fails with a "cannot resolve type" error.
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
            // After reading back, only SelectCommand is asserted; the provider name and connection
            // string go unchecked.
            report.DataSource = new SqlDataSource("Npgsql", "Host=localhost", "SELECT name FROM points");

            var serializer = new ReportXmlSerializer();
            var writer = new StringWriter();
            serializer.Serialize(writer, report);
            string xml = writer.ToString();

            var read = (Report)serializer.Deserialize(new StringReader(xml));

            Assert.Equal("Points", read.Name);
            Assert.Equal("p1", read.ReportParameters["Project"].Value);
            // The only TextBox sits inside the detail section, so Single passes only if exactly
            // one comes back after reading.
            var box = (TextBox)read.Items.Find(typeof(TextBox)).Single();
            Assert.Equal("=Fields.Name", box.Value);
            // Unit values compare by amount and unit, so the width must return as 4.5 cm.
            Assert.Equal(Unit.Cm(4.5), box.Width);
            Assert.Equal("SELECT name FROM points", ((SqlDataSource)read.DataSource).SelectCommand);
        }

        [Fact]
        public void OnlyTheTypesTheSerializerWritesAreReadByTheirClrNamespace()
        {
            // A value of the reporting assembly outside the registered namespaces is written under its clr-namespace and read back.
            var report = new Report { Name = "Values" };
            report.ReportParameters.Add(new ReportParameter("Value", ReportParameterType.String, new Processing.ParameterValue { Name = "a" }));
            var serializer = new ReportXmlSerializer();
            var writer = new StringWriter();
            serializer.Serialize(writer, report);
            var read = (Report)serializer.Deserialize(new StringReader(writer.ToString()));
            // The cast succeeds only if the value comes back as a ParameterValue object, not as
            // its text.
            Assert.Equal("a", ((Processing.ParameterValue)read.ReportParameters["Value"].Value).Name);

            // A type the serializer does not write, named by a clr-namespace, is not resolved.
            string xml = "<Report Name=\"Values\" xmlns=\"http://schemas.vendor.example/reporting/2012/2\"><ReportParameters><ReportParameter Name=\"Value\"><Value>"
                + "<StringBuilder xmlns=\"clr-namespace:System.Text;assembly:mscorlib\" /></Value></ReportParameter></ReportParameters></Report>";
            // ThrowsAny accepts any exception type, so only the message text decides the outcome.
            Assert.Contains("cannot resolve type", Assert.ThrowsAny<System.Exception>(() => serializer.Deserialize(new StringReader(xml))).Message);
        }
    }
}
