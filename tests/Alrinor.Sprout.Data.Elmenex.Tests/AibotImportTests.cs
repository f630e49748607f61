/*
 * Checks the UAV flight import by building a whole flight on disk. The flight is a session folder
 * holding binary event and position logs, and optionally one JPEG per trigger whose EXIF time
 * matches that trigger. With the images present, the import must yield one image per trigger with
 * a camera pose; without them, it must fail with a message naming the image folder. The byte
 * layouts below are only what these tests write, built field by field with BinaryWriter and
 * BitConverter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Alrinor.Sprout.Data.Elmenex.Import;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Data.Imaging.Tests;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Elmenex.Tests
{
    public class AibotImportTests
    {
        // Seconds after the first trigger, as in the flight data of the metadata tests (002).
        static readonly int[] Offsets = { 0, 2, 5, 7, 11, 14, 16, 21 };

        /// <summary>
        /// ASCII bytes with a trailing zero, which is how EXIF stores ASCII values.
        /// </summary>
        static byte[] Ascii(string s) { return Encoding.ASCII.GetBytes(s + "\0"); }

        /// <summary>A JPEG holding only an EXIF block: Model in IFD0, DateTimeDigitized and LensModel in the Exif IFD.</summary>
        static byte[] Jpeg(DateTime taken)
        {
            byte[] model = Ascii("TestCam"), date = Ascii(taken.ToString("yyyy:MM:dd HH:mm:ss")), lens = Ascii("TestLens");
            var t = new MemoryStream();
            var w = new BinaryWriter(t);
            // Value data starts after the 8-byte TIFF header and two IFDs of 30 bytes each (a
            // 2-byte count, two 12-byte entries and a 4-byte next offset). That puts the data at
            // offset 68, with IFD0 at 8 and the Exif IFD at 38.
            int data = 8 + 30 + 30;
            // Little-endian TIFF header pointing to IFD0 at offset 8.
            w.Write(new byte[] { (byte)'I', (byte)'I', 42, 0 }); w.Write(8);
            w.Write((ushort)2);
            // Each entry is a tag, a type (2 for ASCII, 4 for LONG), a count and a value offset.
            // The Model text goes first, at offset 68.
            w.Write((ushort)0x0110); w.Write((ushort)2); w.Write(model.Length); w.Write(data);
            // The pointer to the Exif IFD holds offset 38 directly as its value.
            w.Write((ushort)0x8769); w.Write((ushort)4); w.Write(1); w.Write(38);
            // A zero next-IFD offset ends the chain after IFD0.
            w.Write(0);
            w.Write((ushort)2);
            // The texts follow each other: the model is 8 bytes, so the date starts at 76; the
            // date is 20 bytes, so the lens text starts at 96.
            w.Write((ushort)0x9004); w.Write((ushort)2); w.Write(date.Length); w.Write(data + model.Length);
            w.Write((ushort)0xA434); w.Write((ushort)2); w.Write(lens.Length); w.Write(data + model.Length + date.Length);
            w.Write(0);
            w.Write(model); w.Write(date); w.Write(lens);
            byte[] tiff = t.ToArray();
            // The APP1 length counts its own two bytes, the six-byte Exif marker and the TIFF
            // block, and is written big-endian as JPEG requires.
            int len = 2 + 6 + tiff.Length;
            // Start-of-image and APP1 markers come before the length, and 0xFF 0xD9 closes the
            // image.
            var jpeg = new List<byte> { 0xFF, 0xD8, 0xFF, 0xE1, (byte)(len >> 8), (byte)len };
            jpeg.AddRange(Encoding.ASCII.GetBytes("Exif\0\0"));
            jpeg.AddRange(tiff);
            jpeg.AddRange(new byte[] { 0xFF, 0xD9 });
            return jpeg.ToArray();
        }

        /// <summary>
        /// A nine-byte event: byte 0 is set to 1, the millisecond of the week goes in bytes 1 to 4,
        /// and a 16-bit 2000 goes in bytes 5 and 6. The last two bytes are left at zero.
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
        /// A 73-byte position record: a four-byte header, then a body. The body starts with the
        /// time as hour, minute, second, a zero byte, day, month and year minus 2000. Latitude and
        /// longitude in radians and the height follow as doubles at body offsets 45, 53 and 61, and
        /// the height fills the body exactly.
        /// </summary>
        static byte[] PositionRecord(DateTime t, double latDeg, double lonDeg, double h)
        {
            var r = new byte[4 + 69];
            r[0] = (byte)'W'; r[1] = 0; r[2] = 250; r[3] = 2;
            new byte[] { (byte)t.Hour, (byte)t.Minute, (byte)t.Second, 0, (byte)t.Day, (byte)t.Month, (byte)(t.Year - 2000) }.CopyTo(r, 4);
            BitConverter.GetBytes(latDeg * System.Math.PI / 180).CopyTo(r, 4 + 45);
            BitConverter.GetBytes(lonDeg * System.Math.PI / 180).CopyTo(r, 4 + 53);
            BitConverter.GetBytes(h).CopyTo(r, 4 + 61);
            return r;
        }

        /// <summary>Writes one flight of eight triggers with positions; with images, one JPEG per trigger.</summary>
        static string WriteFlight(string folder, bool withImages, out string images)
        {
            DateTime first = new DateTime(2018, 5, 10, 0, 59, 59, DateTimeKind.Utc);
            images = Path.Combine(folder, "IMAGES");
            string session = Path.Combine(folder, "session");
            string flight = Path.Combine(session, "Flight_2018-05-10_00-59-00");
            Directory.CreateDirectory(images);
            Directory.CreateDirectory(flight);
            File.WriteAllText(Path.Combine(flight, "UAV_Events.log"), "");
            // Each trigger is 349200000 ms into the week plus its offset in whole seconds; for
            // example, offset 21 gives 349221000.
            File.WriteAllBytes(Path.Combine(flight, "_Events.log2.dat"), Offsets.SelectMany(o => EventRecord((uint)(349200000 + o * 1000))).ToArray());
            // Fixes run once a second, from two seconds before the first trigger to 23 seconds
            // after it, 26 in all, so every trigger from 0 to 21 seconds falls inside them.
            // Latitude grows by 1e-5 degrees per second.
            File.WriteAllBytes(Path.Combine(flight, "_Position.log2.dat"), Enumerable.Range(-2, 26).SelectMany(s => PositionRecord(first.AddSeconds(s), 47.0 + s * 1e-5, 9.0, 500.0)).ToArray());
            // Image i+1 carries the time of trigger i, so IMG_0004.jpg matches the trigger at 7
            // seconds.
            for (int i = 0; withImages && i < Offsets.Length; i++)
                File.WriteAllBytes(Path.Combine(images, string.Format("IMG_{0:0000}.jpg", i + 1)), Jpeg(first.AddSeconds(Offsets[i])));
            return session;
        }

        static DataContext Context(TempWorkspace workspace)
        {
            return new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
        }

        [WpfFact]
        public void A_uav_flight_is_imported_with_its_images_and_camera_positions()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                string session = WriteFlight(Path.GetDirectoryName(context.DatabaseLocation), true, out string images);
                context.Options = new AibotImportOptions { ImageDataDirectoryName = images, StoreKind = ImageDataStoreKind.AbsolutePath };

                var result = new AibotDataImport().Import(session, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataImported);
                using (var unit = context.Catalog.BeginRead())
                {
                    var imported = unit.Get<Image>().ToList();
                    Assert.Equal(Offsets.Length, imported.Count);
                    // The cast throws if the setup is not a camera pose, so this checks the type
                    // as well as that a setup is present.
                    var pose = (ICameraPose)imported.Single(i => i.FileName.EndsWith("IMG_0004.jpg")).InstrumentSetup;
                    Assert.NotNull(pose);
                }
            }
        }

        [Fact]
        public void A_flight_without_images_is_refused_naming_the_image_folder()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                // The same flight without images, so the image folder exists but is empty.
                string session = WriteFlight(Path.GetDirectoryName(context.DatabaseLocation), false, out string images);
                context.Options = new AibotImportOptions { ImageDataDirectoryName = images, StoreKind = ImageDataStoreKind.AbsolutePath };

                var result = new AibotDataImport().Import(session, context);

                var refused = Assert.IsType<NotSupportedException>(result.Exception);
                Assert.Contains(images, refused.Message);
                Assert.False(result.HasDataImported);
            }
        }
    }
}
