/*
 * Checks the reader of raw GPS logs: binary event and position records written to a temp directory
 * are read back as event times and positions. The first test traces how week, milliseconds and
 * microseconds become a week second and a UTC time, and decodes one position record. The second
 * shows that a record with week 0 stays in the result unless SkipWrongRecords is set.
 */
using System;
using System.IO;
using EVRILIX.UAV.RawDataReader;
using Xunit;

namespace EVRILIX.UAV.RawDataReader.Tests
{
    public class GpsInformationReaderTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "uavraw-" + Guid.NewGuid().ToString("N"));

        public GpsInformationReaderTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>
        /// Nine bytes as in the other event helper, but the id, the week and the microseconds in
        /// the last two bytes are all chosen by the caller.
        /// </summary>
        static byte[] EventRecord(byte id, uint msOfWeek, ushort week, ushort usec)
        {
            var r = new byte[9];
            r[0] = id;
            BitConverter.GetBytes(msOfWeek).CopyTo(r, 1);
            BitConverter.GetBytes(week).CopyTo(r, 5);
            BitConverter.GetBytes(usec).CopyTo(r, 7);
            return r;
        }

        static byte[] PositionRecord(double latDeg, double lonDeg, double h)
        {
            var r = new byte[4 + 69];
            r[0] = (byte)'W'; r[1] = 0; r[2] = 250; r[3] = 2;
            byte[] m = { 10, 20, 30, 45, 12, 5, 18 }; // 10:20:30.45 on 12.05.2018
            m.CopyTo(r, 4);
            BitConverter.GetBytes(latDeg * Math.PI / 180).CopyTo(r, 4 + 45);
            BitConverter.GetBytes(lonDeg * Math.PI / 180).CopyTo(r, 4 + 53);
            BitConverter.GetBytes(h).CopyTo(r, 4 + 61);
            return r;
        }

        /// <summary>
        /// Both files are written fresh into the fixture directory on each call, replacing any
        /// earlier ones.
        /// </summary>
        GpsInformationReader Reader(byte[] events, byte[] lb2)
        {
            string evt = Path.Combine(dir, "EVT.dat"), pos = Path.Combine(dir, "Position.dat");
            File.WriteAllBytes(evt, events);
            File.WriteAllBytes(pos, lb2);
            return new GpsInformationReader(evt, pos, null);
        }

        [Fact]
        public void ReadsEventsAndPositionsOfAFlight()
        {
            var events = new byte[18];
            EventRecord(1, 345678901, 2000, 500).CopyTo(events, 0);
            EventRecord(2, 345680901, 2000, 500).CopyTo(events, 9);
            // The position file starts with three zero bytes and then one 73-byte record.
            var lb2 = new byte[3 + 73];
            PositionRecord(47.5, 9.25, 432.1).CopyTo(lb2, 3);
            var reader = Reader(events, lb2);

            // The argument equals the 18 bytes of event data written.
            var evts = reader.ReadEvents(18);
            var positions = reader.ReadPositions();

            Assert.Equal(2, evts.Count);
            Assert.Equal("1", evts[0].Id);
            // 345678901 ms plus 500 µs gives 345678.901 + 0.0005 = 345678.9015 s into the week.
            Assert.Equal(345678.9015, evts[0].WeekSecond, 6);
            // GPS week 2000 starts on 2018-05-06; the GPS-UTC offset of 18 s is taken off.
            Assert.Equal(new DateTime(2018, 5, 10, 0, 1, 0, 901, DateTimeKind.Utc), evts[0].Time, TimeSpan.FromMilliseconds(1));
            Assert.Equal(DateTimeKind.Utc, evts[1].Time.Kind);
            // The second record is 2000 ms later with the same microseconds, so the two times
            // differ by exactly 2 s.
            Assert.Equal(2.0, (evts[1].Time - evts[0].Time).TotalSeconds, 3);

            var p = Assert.Single(positions).Value;
            Assert.Equal(new DateTime(2018, 5, 12, 10, 20, 30, 450, DateTimeKind.Utc), p.Time);
            // Latitude and longitude were written in radians and must come back in degrees.
            Assert.Equal(47.5, p.Latitude, 9);
            Assert.Equal(9.25, p.Longitude, 9);
            Assert.Equal(432.1, p.EllipsoidHeight, 9);
        }

        [Fact]
        public void RecordsWithoutWeekAreSkippedOnlyWhenAsked()
        {
            var events = new byte[18];
            EventRecord(1, 1000, 0, 0).CopyTo(events, 0);
            EventRecord(2, 2000, 2000, 0).CopyTo(events, 9);
            var reader = Reader(events, new byte[0]);

            // By default the record with week 0 is read like any other.
            Assert.Equal(2, reader.ReadEvents(18).Count);
            reader.SkipWrongRecords = true;
            Assert.Equal("2", Assert.Single(reader.ReadEvents(18)).Id);
        }
    }
}
