/*
 * Checks that the Inframodel V300 classes, written with the standard XmlSerializer, keep a
 * zero-valued attribute that was set and leave out the attributes that were never given a value.
 */
using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace Alrinor.Sprout.Data.LandXml.Tests
{
    public class InframodelXmlTests
    {
        /// <summary>
        /// Serializes the value with a serializer built for its static type T and returns the raw
        /// XML text, so the tests can search it for attributes.
        /// </summary>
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

        [Fact]
        public void A_gps_position_without_wgs_coordinates_is_written_without_zero_coordinates()
        {
            var position = new InframodelXml.V300.GPSPosition { pntRef = "P1", wgsHeight = 0 };

            var xml = Write(position);

            Assert.Contains("wgsHeight=\"0\"", xml);
            Assert.DoesNotContain("wgsLatitude", xml);
            Assert.DoesNotContain("wgsLongitude", xml);
        }
    }
}
