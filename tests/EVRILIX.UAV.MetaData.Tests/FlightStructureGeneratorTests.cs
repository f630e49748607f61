/*
 * Builds one flight session on disk from raw bytes and checks the metadata generated from it. The
 * helpers write the three inputs byte by byte: trigger event records, position records one second
 * apart, and JPEGs whose EXIF capture times fall on the trigger times. The fixture's temp
 * directory holds all of them and is removed recursively on dispose. The theory runs once with a
 * lens model and once with a lens make in the EXIF, then checks the session start, the survey
 * line, the pairing of events with images, the position given to one frame and a full XML round
 * trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using EVRILIX.UAV.MetaData;
using Xunit;

namespace EVRILIX.UAV.MetaData.Tests
{
    public class FlightStructureGeneratorTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "uavmeta-" + Guid.NewGuid().ToString("N"));

        public FlightStructureGeneratorTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        // Seconds after the first trigger; the uneven gaps give the event-to-image matching a shape.
        static readonly int[] Offsets = { 0, 2, 5, 7, 11, 14, 16, 21 };

        /// <summary>
        /// EXIF ASCII strings count their terminating zero, so "TestCam" takes 8 bytes.
        /// </summary>
        static byte[] Ascii(string s) { return Encoding.ASCII.GetBytes(s + "\0"); }

        /// <summary>A JPEG holding only an EXIF block: Model in IFD0, DateTimeDigitized and LensModel in the Exif IFD.</summary>
        /// <remarks>Without a lens (a fixed-lens camera), the last entry is the lens make (0xA433) instead.</remarks>
        static byte[] Jpeg(DateTime taken, bool withLens)
        {
            byte[] model = Ascii("TestCam"), date = Ascii(taken.ToString("yyyy:MM:dd HH:mm:ss")), lens = Ascii("TestLens");
            var t = new MemoryStream();
            var w = new BinaryWriter(t);
            // TIFF offsets count from the "II" header: 8 header bytes, then IFD0 and the Exif IFD
            // at 30 bytes each (2-byte count, two 12-byte entries, 4-byte next offset), so the
            // string data starts at byte 68.
            int data = 8 + 30 + 30;
            w.Write(new byte[] { (byte)'I', (byte)'I', 42, 0 }); w.Write(8);
            w.Write((ushort)2);
            w.Write((ushort)0x0110); w.Write((ushort)2); w.Write(model.Length); w.Write(data);
            // The Exif IFD pointer has type 4 (LONG), count 1 and value 38, which is 8 + 30, the
            // byte just past IFD0.
            w.Write((ushort)0x8769); w.Write((ushort)4); w.Write(1); w.Write(38);
            // A zero next-IFD offset means IFD0 has no successor.
            w.Write(0);
            w.Write((ushort)2);
            w.Write((ushort)0x9004); w.Write((ushort)2); w.Write(date.Length); w.Write(data + model.Length);
            // The third string follows the 8-byte model and the 20-byte date ("yyyy:MM:dd
            // HH:mm:ss" plus its zero), so it sits at 68 + 8 + 20 = 96.
            w.Write((ushort)(withLens ? 0xA434 : 0xA433)); w.Write((ushort)2); w.Write(lens.Length); w.Write(data + model.Length + date.Length);
            w.Write(0);
            w.Write(model); w.Write(date); w.Write(lens);
            byte[] tiff = t.ToArray();
            // The APP1 length counts its own two bytes and the six bytes of "Exif\0\0" besides the
            // TIFF block; only the low 16 bits are written.
            int len = 2 + 6 + tiff.Length;
            var jpeg = new List<byte> { 0xFF, 0xD8, 0xFF, 0xE1, (byte)(len >> 8), (byte)len };
            jpeg.AddRange(Encoding.ASCII.GetBytes("Exif\0\0"));
            jpeg.AddRange(tiff);
            jpeg.AddRange(new byte[] { 0xFF, 0xD9 });
            return jpeg.ToArray();
        }

        /// <summary>
        /// Nine bytes: event id 1 at byte 0, the milliseconds of the week from byte 1 and week 2000
        /// from byte 5, in the machine's byte order; the last two bytes stay zero.
        /// </summary>
        static byte[] EventRecord(uint msOfWeek)
        {
            var r = new byte[9];
            r[0] = 1;
            BitConverter.GetBytes(msOfWeek).CopyTo(r, 1);
            BitConverter.GetBytes((ushort)2000).CopyTo(r, 5);
            return r;
        }

        /// <summary>
        /// A 4-byte header and a 69-byte payload: hour, minute, second, a zero sub-second byte,
        /// day, month and two-digit year, then latitude and longitude in radians at payload bytes
        /// 45 and 53 and the height at 61, which fills the payload to its end.
        /// </summary>
        static byte[] PositionRecord(DateTime t, double latDeg, double lonDeg, double h)
        {
            var r = new byte[4 + 69];
            r[0] = (byte)'W'; r[1] = 0; r[2] = 250; r[3] = 2;
            new byte[] { (byte)t.Hour, (byte)t.Minute, (byte)t.Second, 0, (byte)t.Day, (byte)t.Month, (byte)(t.Year - 2000) }.CopyTo(r, 4);
            BitConverter.GetBytes(latDeg * Math.PI / 180).CopyTo(r, 4 + 45);
            BitConverter.GetBytes(lonDeg * Math.PI / 180).CopyTo(r, 4 + 53);
            BitConverter.GetBytes(h).CopyTo(r, 4 + 61);
            return r;
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void GeneratesTheFlightMetadataOfASession(bool withLens)
        {
            // GPS week 2000 + 4 days + 1 h is 2018-05-10 01:00:00 GPS; with no GNSS description
            // the offset is -1, so the first trigger is at 00:59:59 UTC.
            DateTime first = new DateTime(2018, 5, 10, 0, 59, 59, DateTimeKind.Utc);
            string images = Path.Combine(dir, "IMAGES"), session = Path.Combine(dir, "session");
            string flight = Path.Combine(session, "Flight_2018-05-10_00-59-00");
            Directory.CreateDirectory(images);
            Directory.CreateDirectory(flight);
            File.WriteAllText(Path.Combine(flight, "UAV_Events.log"), "");
            // Each trigger is 349200000 ms into week 2000 plus its offset times 1000, so the
            // events lie exactly the Offsets seconds apart.
            File.WriteAllBytes(Path.Combine(flight, "_Events.log2.dat"), Offsets.SelectMany(o => EventRecord((uint)(349200000 + o * 1000))).ToArray());
            // Positions run once a second from two seconds before the first trigger to 23 seconds
            // after it, covering the last trigger at 21 s, and latitude grows by 1e-5 degrees per
            // second.
            File.WriteAllBytes(Path.Combine(flight, "_Position.log2.dat"), Enumerable.Range(-2, 26).SelectMany(s => PositionRecord(first.AddSeconds(s), 47.0 + s * 1e-5, 9.0, 500.0)).ToArray());
            for (int i = 0; i < Offsets.Length; i++)
            {
                string file = Path.Combine(images, string.Format("IMG_{0:0000}.jpg", i + 1));
                // Image i is taken at the time of trigger i, so each event has exactly one image
                // whose EXIF time matches it.
                File.WriteAllBytes(file, Jpeg(first.AddSeconds(Offsets[i]), withLens));
            }

            // The session folder and the image folder are passed separately; the flight folder
            // written above lies under the session folder.
            using (var context = new DataGenerationContext(session, images, FlightStructureGenerator.PositionCalculatorType.RawPositionCalculator))
            {
                Sessions result = new FlightStructureGenerator().Generate(context);

                Assert.NotNull(result);
                // The session starts at the first trigger, 00:59:59 UTC, not at the minute in the
                // flight folder's name.
                Assert.Equal(first, result.Session.Start.DateTime);
                var line = result.Session.Projects.Project.Single().Plan.Single().SurveyLine.Single();
                Assert.Equal("Flight_2018-05-10_00-59-00", line.Name);
                var recording = Assert.IsType<UAVSensorRecording>(line.SensorRecording.Single());
                Assert.Equal(Offsets.Length, recording.UAVSensorEvent.Length);
                // Event 3 is the trigger at 7 s, so its frame is the fourth image and its latitude
                // is 47 + 7 × 1e-5 = 47.00007, the value of the position record for that second.
                var frame = recording.UAVSensorEvent[3].UAVSensorFrame.Single();
                Assert.EndsWith("IMG_0004.jpg", frame.FileName);
                Assert.Equal(47.00007m, Math.Round(frame.ExposurePulse.Position.Latitude.Value, 6));

                // The result is the .uav document: it goes through XML and back whole.
                var serializer = new XmlSerializer(typeof(Sessions));
                var xml = new StringWriter();
                serializer.Serialize(xml, result);
                var back = (Sessions)serializer.Deserialize(new StringReader(xml.ToString()));
                // The copy read back from XML still has all eight events.
                Assert.Equal(Offsets.Length, ((UAVSensorRecording)back.Session.Projects.Project[0].Plan[0].SurveyLine[0].SensorRecording[0]).UAVSensorEvent.Length);
            }
        }
    }
}
