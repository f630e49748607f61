/*
 * Models the fixed-size header at the start of a shape file. Read parses it from a file path or
 * from an open reader. Write emits the same fields in the same order and byte orders, so a header
 * that is read and then written back keeps its reserved words and values. UpdateBoundingBox copies
 * extents from another header, and EstablishVersionInfo splits the integer Version into
 * single-digit components.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.ShapeFile
{
    internal sealed class FileHeader
    {
        #region Constructors and Destructors

        public FileHeader() { }

        #endregion

        #region Public Properties

        /// <summary>
        /// All eight bounds start at the same default of -1.01e+39 until Read, UpdateBoundingBox or
        /// a setter replaces them.
        /// </summary>
        public double BoundingBoxMmax { get; set; } = -1.01e+39;

        public double BoundingBoxMmin { get; set; } = -1.01e+39;

        public double BoundingBoxXmax { get; set; } = -1.01e+39;

        public double BoundingBoxXmin { get; set; } = -1.01e+39;

        public double BoundingBoxYmax { get; set; } = -1.01e+39;

        public double BoundingBoxYmin { get; set; } = -1.01e+39;

        public double BoundingBoxZmax { get; set; } = -1.01e+39;

        public double BoundingBoxZmin { get; set; } = -1.01e+39;

        /// <summary>
        /// FileCode and Version have private setters, so outside this class they change only
        /// through Read; a new header writes 9994 and 1000.
        /// </summary>
        public int FileCode { get; private set; } = 9994;

        public int FileLength { get; set; }

        public ShapeType FileShapeType { get; set; }

        public int Version { get; private set; } = 1000;

        #endregion

        #region Public Methods and Operators

        internal static FileHeader Read(string inputFile)
        {
            // An empty path is rejected with the same ArgumentNullException as a null one.
            if (String.IsNullOrEmpty(inputFile))
                throw new ArgumentNullException(nameof(inputFile));

            // The stream is read from offset zero and disposed after parsing, so only the header
            // bytes are consumed and no handle stays open.
            using (FileStream fileStream = File.OpenRead(inputFile))
                return Read(new EndianAwareBinaryReader(fileStream));
        }

        internal static FileHeader Read(EndianAwareBinaryReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException(nameof(reader));

            // Consumes nine four-byte integers and eight doubles, 100 bytes in all, from the
            // reader's current position. The first seven integers are big-endian and the rest use
            // the reader's default order, matching Write. The five reserved words are kept in
            // private fields so that Write can reproduce them.
            var result = new FileHeader
            {
                FileCode = reader.ReadInt32(ByteOrder.BE),
                res0 = reader.ReadInt32(ByteOrder.BE),
                res1 = reader.ReadInt32(ByteOrder.BE),
                res2 = reader.ReadInt32(ByteOrder.BE),
                res3 = reader.ReadInt32(ByteOrder.BE),
                res4 = reader.ReadInt32(ByteOrder.BE)
            };

            result.FileLength = reader.ReadInt32(ByteOrder.BE);
            result.Version = reader.ReadInt32();
            result.FileShapeType = (ShapeType)reader.ReadInt32();
            result.BoundingBoxXmin = reader.ReadDouble();
            result.BoundingBoxYmin = reader.ReadDouble();
            result.BoundingBoxXmax = reader.ReadDouble();
            result.BoundingBoxYmax = reader.ReadDouble();
            result.BoundingBoxZmin = reader.ReadDouble();
            result.BoundingBoxZmax = reader.ReadDouble();
            result.BoundingBoxMmin = reader.ReadDouble();
            result.BoundingBoxMmax = reader.ReadDouble();
            return result;
        }

        /// <summary>
        /// Treats each decimal digit of Version as one component: 1000 gives Major 1, Minor 0,
        /// Revision 0 and Patch 0, while for 12345 the fifth digit is ignored. Parsing stops at the
        /// first non-digit, so a negative value such as -5 leaves every component at its default.
        /// </summary>
        internal VersionInfo EstablishVersionInfo()
        {
            var result = new VersionInfo();
            int versionNumber = Version;
            char[] version = versionNumber.ToString(CultureInfo.CurrentCulture).ToArray();

            if (version.Length != 0)
            {
                if (!int.TryParse(version[0].ToString(CultureInfo.CurrentCulture), out var val)) return result;
                result.Major = val;

                if (version.Length <= 1) return result;
                if (!int.TryParse(version[1].ToString(CultureInfo.CurrentCulture), out var val1)) return result;
                result.Minor = val1;

                if (version.Length <= 2) return result;
                if (!int.TryParse(version[2].ToString(CultureInfo.CurrentCulture), out var val2)) return result;
                result.Revision = val2;

                if (version.Length <= 3) return result;
                // The parse result is not checked here; a failed parse yields zero, and that zero
                // is still assigned to Patch.
                int.TryParse(version[3].ToString(CultureInfo.CurrentCulture), out var val3);
                result.Patch = val3;
            }

            return result;
        }

        /// <summary>
        /// Copies only the eight extents, not the shape type, length or version; other must not be
        /// null.
        /// </summary>
        internal void UpdateBoundingBox(FileHeader other)
        {
            BoundingBoxXmin = other.BoundingBoxXmin;
            BoundingBoxXmax = other.BoundingBoxXmax;
            BoundingBoxYmin = other.BoundingBoxYmin;
            BoundingBoxYmax = other.BoundingBoxYmax;
            BoundingBoxZmin = other.BoundingBoxZmin;
            BoundingBoxZmax = other.BoundingBoxZmax;
            BoundingBoxMmin = other.BoundingBoxMmin;
            BoundingBoxMmax = other.BoundingBoxMmax;
        }

        internal void Write(EndianAwareBinaryWriter binaryWriter)
        {
            if (binaryWriter == null)
                throw new ArgumentNullException(nameof(binaryWriter));

            // Field order and byte order mirror Read exactly; changing either side alone breaks
            // round-tripping of the header.
            binaryWriter.Write(FileCode, ByteOrder.BE);
            binaryWriter.Write(res0, ByteOrder.BE);
            binaryWriter.Write(res1, ByteOrder.BE);
            binaryWriter.Write(res2, ByteOrder.BE);
            binaryWriter.Write(res3, ByteOrder.BE);
            binaryWriter.Write(res4, ByteOrder.BE);
            binaryWriter.Write(FileLength, ByteOrder.BE);
            binaryWriter.Write(Version);
            binaryWriter.Write((int)FileShapeType);
            binaryWriter.Write(BoundingBoxXmin);
            binaryWriter.Write(BoundingBoxYmin);
            binaryWriter.Write(BoundingBoxXmax);
            binaryWriter.Write(BoundingBoxYmax);
            binaryWriter.Write(BoundingBoxZmin);
            binaryWriter.Write(BoundingBoxZmax);
            binaryWriter.Write(BoundingBoxMmin);
            binaryWriter.Write(BoundingBoxMmax);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Five reserved words that are zero on a new header, filled by Read and echoed by Write.
        /// </summary>
        int res0;
        
        int res1;
        
        int res2;
        
        int res3;
        
        int res4;
        
        #endregion
    }
}
