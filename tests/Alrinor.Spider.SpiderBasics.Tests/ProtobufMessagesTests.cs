/*
 * Checks the generated protobuf classes of the spider basics schema. A filled rover event status
 * must serialise and parse back equal. Bytes that a message's schema does not know must be kept
 * and written back unchanged. The descriptors must give the expected full names, nested message
 * type and enum values.
 */
using Google.Protobuf;
using Xunit;

namespace Alrinor.Spider.SpiderBasics.Tests
{
    public class ProtobufMessagesTests
    {
        [Fact]
        public void RoverEventStatusRoundTrips()
        {
            var status = new SpiderRoverEventStatus
            {
                RoverStatus = new SpiderRtkRoverStatus(),
                RoverCount = 3,
                RejectedClients = "rover7",
                TargetCoordinateSystemName = "ETRS89",
                TargetCoordinateSystemId = 4258,
                GridId = 12,
                Distance = 1234.5,
                DeviceToken = "token"
            };

            // Generated messages compare all their fields for equality, including the nested rover
            // status, so the first assertion covers every value set above.
            var copy = SpiderRoverEventStatus.Parser.ParseFrom(status.ToByteArray());

            Assert.Equal(status, copy);
            Assert.Equal(1234.5, copy.Distance);
            Assert.NotNull(copy.RoverStatus);
        }

        [Fact]
        public void FieldsUnknownToTheSchemaSurviveARoundTrip()
        {
            // Field 1 (varint 150) and field 2 (string "ab") of a newer rover status schema.
            var newer = new byte[] { 0x08, 0x96, 0x01, 0x12, 0x02, 0x61, 0x62 };

            // The same bytes are parsed into two different message types, and each must write them
            // back byte for byte. This holds only if the parser keeps the fields it does not
            // recognise, in order.
            var roverStatus = SpiderRtkRoverStatus.Parser.ParseFrom(newer);
            var product = SpiderRealTimeProduct.Parser.ParseFrom(newer);

            Assert.Equal(newer, roverStatus.ToByteArray());
            Assert.Equal(newer, product.ToByteArray());
        }

        [Fact]
        public void DescriptorsNameTheMessagesAndEnums()
        {
            Assert.Equal("spider.spiderbasics.SpiderRoverEventStatus", SpiderRoverEventStatus.Descriptor.FullName);
            Assert.Equal("spider.spiderbasics.SpiderRtkRoverStatus", SpiderRoverEventStatus.Descriptor.FindFieldByName("rover_status").MessageType.FullName);

            // The enum types are looked up by their position in the schema: position 1 must be
            // MessageType and position 2 ProductType. Reordering the enums in the schema breaks
            // these lookups, as does renumbering value 13.
            var messageType = SpiderRealTimeProduct.Descriptor.EnumTypes[1];
            Assert.Equal("MessageType", messageType.Name);
            Assert.Equal("RTCM_V3_EXTENDED", messageType.FindValueByNumber(13).Name);
            Assert.Equal(typeof(SpiderRealTimeProduct.Types.ProductType), SpiderRealTimeProduct.Descriptor.EnumTypes[2].ClrType);
        }
    }
}
