/*
 * Builds a minimal JPEG in memory around a little-endian TIFF body, then checks that ExifFile
 * reads tags from the main, Exif and thumbnail directories, writes changed values back into the
 * same byte array and refuses input without Exif; WorldFile is read from a temporary six-line
 * file.
 */
using System;
using System.IO;
using System.Text;
using Alrinor.Sprout.Media.Exif;
using Xunit;

namespace Alrinor.Sprout.Media.Tests
{
    public class ExifAndWorldFileTests
    {
        /// <summary>
        /// A JPEG whose Exif block holds Model "Cam", XResolution 72/1, FocalLength 35/10 (Exif
        /// directory) and a 4-byte thumbnail (second directory).
        /// </summary>
        private static byte[] JpegWithExif()
        {
            var tiff = new MemoryStream();
            var w = new BinaryWriter(tiff);
            void Entry(ushort tag, ushort type, uint count, uint value) { w.Write(tag); w.Write(type); w.Write(count); w.Write(value); }
            // "II" marks little-endian byte order, 42 is the TIFF magic number and 8 is the offset
            // of the first directory; every later offset counts from the start of this header.
            w.Write(Encoding.ASCII.GetBytes("II")); w.Write((ushort)42); w.Write(8u);
            w.Write((ushort)3);
            // Four ASCII bytes fit the 4-byte value field, so the Model string is stored inline
            // rather than at an offset.
            Entry(0x0110, 2, 4, BitConverter.ToUInt32(Encoding.ASCII.GetBytes("Cam\0"), 0));
            // XResolution's rational sits at 50, just after the first directory (8 header + 2
            // count + 3 × 12 entries + 4 next-offset); the Exif pointer then gives 58, right after
            // those 8 bytes.
            Entry(0x011A, 5, 1, 50);
            Entry(0x8769, 4, 1, 58);
            // The second directory starts at 84: the Exif directory runs 58 + 2 + 12 + 4 = 76, and
            // FocalLength's 8-byte rational fills 76 to 84.
            w.Write(84u);
            w.Write(72u); w.Write(1u);
            w.Write((ushort)1);
            Entry(0x920A, 5, 1, 76);
            w.Write(0u);
            w.Write(35u); w.Write(10u);
            w.Write((ushort)2);
            // The thumbnail follows the second directory at 84 + 2 + 2 × 12 + 4 = 114 and is 4
            // bytes long.
            Entry(0x0201, 4, 1, 114);
            Entry(0x0202, 4, 1, 4);
            w.Write(0u);
            w.Write(new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            var body = tiff.ToArray();

            var jpeg = new MemoryStream();
            // The APP1 length is big-endian and counts its own 2 bytes, the 6-byte Exif header and
            // the TIFF body, hence body length + 8.
            jpeg.Write(new byte[] { 0xFF, 0xD8, 0xFF, 0xE1, (byte)((body.Length + 8) >> 8), (byte)(body.Length + 8) }, 0, 6);
            jpeg.Write(Encoding.ASCII.GetBytes("Exif\0\0"), 0, 6);
            jpeg.Write(body, 0, body.Length);
            jpeg.Write(new byte[] { 0xFF, 0xD9 }, 0, 2);
            return jpeg.ToArray();
        }

        [Fact]
        public void ExifFile_ReadsTagsOfEachDirectoryAndTheThumbnail()
        {
            using (var file = new ExifFile(new MemoryStream(JpegWithExif())))
            {
                Assert.True(file.TryGetTagValue(ExifTags.Model, out string model));
                Assert.Equal("Cam", model);
                Assert.True(file.TryGetTagValue(ExifTags.XResolution, out double resolution));
                Assert.Equal(72, resolution);
                Assert.True(file.TryGetTagValue(ExifTags.FocalLength, out double focalLength));
                Assert.Equal(3.5, focalLength);
                Assert.False(file.TryGetTagValue(ExifTags.GPSLatitude, out double _));
                Assert.Equal(new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 }, file.GetJpegThumbnailBytes());
            }
        }

        [Fact]
        public void ExifFile_UpdatesPresentTagsInTheImageBytes()
        {
            var image = JpegWithExif();
            // A MemoryStream over an existing array writes into that array, so updates land in
            // image itself and the second reader sees them.
            using (var file = new ExifFile(new MemoryStream(image)))
            {
                Assert.True(file.UpdateTagValue(ExifTags.XResolution, 300.0));
                // YResolution is not in the image, so nothing is added; the longer model name does
                // not fit the 4-byte slot and is refused as well.
                Assert.False(file.UpdateTagValue(ExifTags.YResolution, 300.0));
                Assert.False(file.UpdateTagValue(ExifTags.Model, "A much longer model name"));
            }

            using (var reread = new ExifFile(new MemoryStream(image)))
            {
                Assert.True(reread.TryGetTagValue(ExifTags.XResolution, out double resolution));
                Assert.Equal(300, resolution);
            }
        }

        [Fact]
        public void ExifFile_RefusesImagesWithoutExif()
        {
            Assert.Throws<ExifNotFoundException>(() => new ExifFile(new MemoryStream(new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 })));
            Assert.Throws<ExifNotFoundException>(() => new ExifFile(new MemoryStream(Encoding.ASCII.GetBytes("not an image"))));
        }

        [Fact]
        public void WorldFile_ReadsTheSixParametersInFileOrder()
        {
            var path = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(path, new[] { "0.5", "0.1", "0.2", "-0.5", "1000.25", "2000.75" });
                Assert.True(WorldFile.TryReadFile(path, out var world));
                // The file lists the parameters in A, D, B, E, C, F order, so the second line
                // lands in D and the fifth in C.
                Assert.Equal(new[] { 0.5, 0.2, 1000.25, 0.1, -0.5, 2000.75 }, new[] { world.A, world.B, world.C, world.D, world.E, world.F });

                File.WriteAllLines(path, new[] { "0.5", "0.1", "0.2", "-0.5", "1000.25" });
                // Five lines are too few: the read fails and leaves world null.
                Assert.False(WorldFile.TryReadFile(path, out world));
                Assert.Null(world);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
