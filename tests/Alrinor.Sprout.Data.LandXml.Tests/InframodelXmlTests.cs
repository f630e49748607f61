using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace Alrinor.Sprout.Data.LandXml.Tests
{
    public class InframodelXmlTests
    {
        static string Write<T>(T value)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
                return writer.ToString();
            }
        }

        [Fact]
        public void A_cross_section_at_station_zero_is_written_with_its_station()
        {
            var section = new InframodelXml.V300.CrossSect { sta = 0, name = "start" };

            Assert.Contains("sta=\"0\"", Write(section));
        }
    }
}
