using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.TrimbleXml.JobXml;
using Xunit;

namespace Alrinor.Sprout.Data.TrimbleXml.Tests
{
    public class JobXmlReadTests
    {
        private const string Sample =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<JOBFile jobName=\"Sample\" version=\"5.6\">" +
            "<FieldBook>" +
            "<PointRecord ID=\"00000011\"><Name>P1</Name><Code>TREE</Code><Method>Coordinates</Method>" +
            "<SurveyMethod>KeyedIn</SurveyMethod><Classification>Normal</Classification>" +
            "<Grid><North>5000.125</North><East>1000.5</East><Elevation>12.75</Elevation></Grid></PointRecord>" +
            "</FieldBook>" +
            "<Reductions>" +
            "<Point ID=\"00000011\"><Name>P1</Name><Code>TREE</Code>" +
            "<WGS84><Latitude>47.5</Latitude><Longitude>8.25</Longitude><Height>450.5</Height></WGS84></Point>" +
            "</Reductions>" +
            "</JOBFile>";

        [Fact]
        public void ReadsPointRecordsAndReducedPoints()
        {
            JOBFile job;
            using (var reader = new StringReader(Sample))
                job = (JOBFile)new XmlSerializer(typeof(JOBFile)).Deserialize(reader);

            Assert.Equal(5.6, job.version);
            var record = Assert.IsType<PointRecord>(Assert.Single(job.FieldBook.Items));
            Assert.Equal(ItemsChoiceType4.PointRecord, job.FieldBook.ItemsElementName.Single());
            Assert.Equal("00000011", record.ID);
            Assert.Equal("P1", record.Name);
            Assert.Equal("TREE", record.Code);
            Assert.Equal("5000.125", record.Grid.North);
            Assert.Equal("12.75", record.Grid.Elevation);

            var reduced = Assert.IsType<Point>(Assert.Single(job.Reductions.Items));
            Assert.Equal("P1", reduced.Name);
            Assert.Equal(47.5, reduced.WGS84.Latitude);
            Assert.Equal(450.5, reduced.WGS84.Height);
        }
    }
}
