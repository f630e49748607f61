/*
 * Loads the shapefile index (.shx) that sits beside a given .shp path. Create swaps the extension,
 * returns null when no such file exists, and otherwise opens it and has a new instance fill itself
 * through ReadStream. ReadStream reads the header first, then adds index records until
 * IndexRecord.Read returns null. A stream that ends partway through the records is logged, and the
 * records read so far are kept. Other failures are logged, and Create returns null.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using Alrinor.Sprout.Data.ShapeFile.Records;
using Alrinor.Sprout.Utility;
using JetBrains.Annotations;
using NLog;

namespace Alrinor.Sprout.Data.ShapeFile
{
    internal sealed class ShxFile
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private FileHeader header;
        private readonly Collection<IndexRecord> records;

        /// <summary>
        /// Private, so instances are made only by Create, which calls ReadStream once on the empty
        /// collection.
        /// </summary>
        private ShxFile()
        {
            records = new Collection<IndexRecord>();
        }

        public FileHeader Header
        {
            get => header;
            set => header = value;
        }

        public Collection<IndexRecord> Records => records;

        internal static ShxFile Create([NotNull] string shpFileName)
        {
            if (shpFileName is null)
            {
                throw new System.ArgumentNullException(nameof(shpFileName));
            }

            // For example, "data/roads.shp" becomes "data/roads.shx".
            var shxFileName = System.IO.Path.ChangeExtension(shpFileName, "shx");

            if (!File.Exists(shxFileName))
            {
                // A missing index file is not an error here, so callers must check for null.
                return null;
            }

            try
            {
                using FileStream stream = File.OpenRead(shxFileName);
                var shx = new ShxFile();
                shx.ReadStream(stream);
                Logger.Info(CultureInfo.InvariantCulture, "Read {0} has {1} shapefile.", shx.Header.FileShapeType.ToString(), shxFileName);
                return shx;
            }
            catch (EndOfStreamException e)
            {
                Logger.Error(CultureInfo.InvariantCulture, "Cannot read shape index file {0}: {1}", shxFileName, e.Message);
            }
            catch (System.ArgumentException e)
            {
                Logger.Error(CultureInfo.InvariantCulture, "Cannot read shape index file {0}: {1}", shxFileName, e.Message);
            }
            catch (System.Exception e)
            {
                // This catches anything the two handlers above miss, such as I/O errors when
                // opening the file, so Create does not throw on a bad file.
                Logger.Error(CultureInfo.InvariantCulture, "Cannot read shape index file {0}: {1}", shxFileName, e.Message);
            }

            return null;
        }

        private void ReadStream([NotNull] Stream stream)
        {
            if (stream is null)
            {
                throw new System.ArgumentNullException(nameof(stream));
            }

            var binaryReader = new EndianAwareBinaryReader(stream);

            try
            {
                this.Header = FileHeader.Read(binaryReader);
                try
                {
                    // The loop stops when IndexRecord.Read returns null or throws
                    // EndOfStreamException.
                    while (true)
                    {
                        var indexRecord = IndexRecord.Read(binaryReader);
                        if (indexRecord == null)
                        {
                            break;
                        }

                        this.Records.Add(indexRecord);
                    }
                }
                catch (EndOfStreamException eof)
                {
                    // Create still returns this instance, holding the records read before the
                    // stream ended.
                    Logger.Error(CultureInfo.InvariantCulture, "File is not in proper index shape format {0}", eof.Message);
                }
            }
            finally
            {
                // This runs even when the header read throws, and that exception still reaches
                // Create.
                binaryReader?.Dispose();
            }
        }
    }
}
