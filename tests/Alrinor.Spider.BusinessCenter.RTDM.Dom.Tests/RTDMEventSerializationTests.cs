/*
 * Checks that VersionAwareRTDMEventSerializer, built for a given server version, writes and reads
 * rover update events in each protocol format. The main round trip serializes one fully filled
 * event, reads it back and serializes it again. Other tests cover reading from a BinaryReader, the
 * full field set of the latest format, and which server versions share a format. The rest cover
 * refusal of unknown or cut-off data, a batch holding a logging-cache event, and an event type
 * that a version does not know.
 */
using System;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Tests
{
    public class RTDMEventSerializationTests
    {
        /// <summary>
        /// Every field carries a distinct value, so a field dropped or moved in some format changes
        /// the bytes or the values read back.
        /// </summary>
        private static RTDMRoverUpdateEvent NewRoverUpdate()
        {
            return new RTDMRoverUpdateEvent
            {
                EventTime = new DateTime(2020, 5, 4, 10, 0, 0, 250, DateTimeKind.Utc),
                JobID = new Guid("6f1c2a4e-0d5b-4f63-9a57-1f2e3d4c5b6a"),
                OldJobID = 77,
                NetworkServer = "net",
                RtkServer = "rtk",
                UserID = 5,
                SBCUserID = 9,
                RoverUserName = "rover1",
                CredentialID = 3,
                CredentialUserName = "cred",
                StatusCode = RTDMRoverStatusCode.ConnStarted,
                NumUsedSatRover = 12,
                NumFixedSatRef = 10,
                Latency = 1.5f,
                ReferenceStationName = "REF1",
                HDOP = 0.8f,
                RoverLongitude = 8.5,
                RoverLatitude = 47.4,
                RoverHeight = 410.25,
                DistanceToReferenceStation = 1234.5f,
                PositionQuality = RTDMRoverPositionQuality.PN,
                ReferenceStationId = 21,
                VirtualReferenceStationId = 22,
                SiteReferenceStationId = 23,
                RoverUserDetail = "detail",
                StartOfConnection = new DateTime(2020, 5, 4, 9, 0, 0, DateTimeKind.Utc),
                ProductName = "VRS",
                ProductType = RTDMProductType.SingleBase,
                ClientHost = "10.0.0.2",
                UserAgent = "NTRIP client",
                FirstCorrectionTime = new DateTime(2020, 5, 4, 9, 0, 5, DateTimeKind.Utc),
                ClusterId = 2,
                UsedSites = new[] { "S1", "S2" }
            };
        }

        // One version string per serializer: 5.0, 5.2, 5.3, 7.0, 7.1, 7.2 (for 7.3), 7.5, 7.7, 7.8, latest.
        [Theory]
        [InlineData("5.0")]
        [InlineData("5.2")]
        [InlineData("5.3")]
        [InlineData("7.0")]
        [InlineData("7.1")]
        [InlineData("7.3")]
        [InlineData("7.5")]
        [InlineData("7.7")]
        [InlineData("7.8")]
        [InlineData("8.0")]
        public void RoverUpdateRoundTripsInEachProtocolVersion(string sbcVersion)
        {
            var serializer = new VersionAwareRTDMEventSerializer(Version.Parse(sbcVersion));
            var bytes = serializer.Serialize(NewRoverUpdate());

            var received = Assert.IsType<RTDMRoverUpdateEvent>(serializer.Deserialize(bytes));

            // Older versions carry fewer fields, but what they carry must read back unchanged.
            Assert.Equal(bytes, serializer.Serialize(received));
            // These five fields are asserted for every version, so every format is expected to
            // carry them.
            Assert.Equal(new DateTime(2020, 5, 4, 10, 0, 0, 250, DateTimeKind.Utc), received.EventTime);
            Assert.Equal(new Guid("6f1c2a4e-0d5b-4f63-9a57-1f2e3d4c5b6a"), received.JobID);
            Assert.Equal("rover1", received.RoverUserName);
            Assert.Equal(47.4, received.RoverLatitude);
            Assert.Equal("10.0.0.2", received.ClientHost);
        }

        [Theory]
        [InlineData("5.0")]
        [InlineData("5.2")]
        [InlineData("8.0")]
        public void AnEventReadsFromAPlainMemoryStream(string sbcVersion)
        {
            var serializer = new VersionAwareRTDMEventSerializer(Version.Parse(sbcVersion));
            // Reads through the BinaryReader overload of Deserialize instead of the byte-array
            // one.
            var reader = new System.IO.BinaryReader(new System.IO.MemoryStream(serializer.Serialize(NewRoverUpdate())));

            var received = Assert.IsType<RTDMRoverUpdateEvent>(serializer.Deserialize(reader));

            Assert.Equal("rover1", received.RoverUserName);
        }

        [Fact]
        public void TheLatestVersionCarriesEveryRoverField()
        {
            // SerializerVersion.Latest picks the newest format directly rather than through a
            // parsed version string.
            var serializer = new VersionAwareRTDMEventSerializer(VersionAwareRTDMEventSerializer.SerializerVersion.Latest);
            var sent = NewRoverUpdate();

            // Compares whole events, so every field of the rover update must survive the round
            // trip in the latest format.
            Assert.Equal<RTDMRoverUpdateEvent>(sent, (RTDMRoverUpdateEvent)serializer.Deserialize(serializer.Serialize(sent)));
        }

        [Theory]
        [InlineData("5.1", "5.0")]
        [InlineData("6.4", "7.0")]
        [InlineData("7.4", "7.2")]
        [InlineData("7.6", "9.0")]
        [InlineData("4.0", "9.0")]
        public void ServerVersionsWithoutTheirOwnFormatShareAnother(string sbcVersion, string sameFormatAs)
        {
            // Each pair must give identical bytes: 5.1 writes as 5.0, 6.4 as 7.0, 7.4 as 7.2, and
            // both 7.6 and 4.0 as 9.0.
            var sent = NewRoverUpdate();

            Assert.Equal(
                new VersionAwareRTDMEventSerializer(Version.Parse(sameFormatAs)).Serialize(sent),
                new VersionAwareRTDMEventSerializer(Version.Parse(sbcVersion)).Serialize(sent));
        }

        [Theory]
        [InlineData("5.0")]
        [InlineData("7.2")]
        [InlineData("8.0")]
        public void UnknownOrTruncatedDataIsRefused(string sbcVersion)
        {
            var serializer = new VersionAwareRTDMEventSerializer(Version.Parse(sbcVersion));
            var truncated = serializer.Serialize(NewRoverUpdate());
            // Keeps only the first 20 bytes of a complete event.
            Array.Resize(ref truncated, 20);

            // A nine-byte buffer starting with 200 must be refused as data the serializer does not
            // know.
            Assert.Throws<RTDMEventSerializationException>(() => serializer.Deserialize(new byte[] { 200, 0, 0, 0, 0, 0, 0, 0, 0 }));
            Assert.Throws<RTDMEventSerializationException>(() => serializer.Deserialize(truncated));
            // Empty input yields null rather than an exception.
            Assert.Null(serializer.Deserialize(new byte[0]));
        }

        [Theory]
        [InlineData("7.7")]
        [InlineData("7.8")]
        public void AnEventAfterALoggingCacheInABatchReadsBack(string sbcVersion)
        {
            var serializer = new VersionAwareRTDMEventSerializer(Version.Parse(sbcVersion));
            // The logging-cache event comes first, so the rover update reads back correctly only
            // if reading the cache event consumes exactly its own bytes.
            var sent = new RTDMBatchEvent
            {
                EventTime = new DateTime(2020, 5, 4, 10, 0, 0, DateTimeKind.Utc),
                Events = new System.Collections.Generic.List<RTDMEvent> { new Version77.RTDMLoggingCacheEvent(), NewRoverUpdate() }
            };

            var received = Assert.IsType<RTDMBatchEvent>(serializer.Deserialize(serializer.Serialize(sent)));

            Assert.IsType<Version77.RTDMLoggingCacheEvent>(received.Events[0]);
            Assert.Equal("rover1", Assert.IsType<RTDMRoverUpdateEvent>(received.Events[1]).RoverUserName);
        }

        [Fact]
        public void AnEventTypeUnknownToAVersionIsNotSerialized()
        {
            var serializer = new VersionAwareRTDMEventSerializer(Version.Parse("5.0"));

            // The 5.0 serializer is expected to throw ArgumentException for the connection-alive
            // event type.
            Assert.Throws<ArgumentException>(() => serializer.Serialize(new RTDMRoverConnectionAliveEvent()));
        }
    }
}
