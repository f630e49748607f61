/*
 * Imports a shapefile's records into a persistence catalog and builds an IDataSource that
 * describes the file. OpenAndImport opens the .shp stream, finds the .shx file with the same base
 * name and constructs ShpFile, and the whole import runs inside the constructor. The constructor
 * reads the header, the optional .prj and the option files, derives the coordinate reference
 * system with its offset and azimuth, and fills in the data source metadata. It then loads the dbf
 * and walks the shx index, reading each record and saving it through a catalog unit. The static
 * options are shared by every instance, and the Cook helpers use the CRS offset and azimuth to
 * transform coordinates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.ShapeFile.Prj;
using Alrinor.Sprout.Data.ShapeFile.Records;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Persistence;
using NLog;

namespace Alrinor.Sprout.Data.ShapeFile
{
    /// <summary>
    ///     Parser of Esri Shapefile format version 1,0. ( Implementation of shape type with 2.5D and M )
    /// </summary>
    public sealed class ShpFile
    {
        #region fields

        /// <summary>
        /// Used only when OpenAndImport fails, to log the path and the exception before rethrowing.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Shared by all instances through ImportOptions; the constructor dereferences it without a
        /// null check, so it must be assigned before any import.
        /// </summary>
        private static ShapeFileOptions importOptions;
        /// <summary>
        /// Set once in the constructor, from the .prj or as a default instance; every Cook helper
        /// reads its Offset and Azimuth.
        /// </summary>
        private readonly CoordinateReferenceSystem coordinateReferenceSystem;
        private readonly DataSource dataSource;
        private readonly Layer layer;
        /// <summary>
        /// Handed to DataSource.Units.Linear and used to build the geometry unit in CookPoint and
        /// CookTechnicalPoint.
        /// </summary>
        private readonly LinearUnit linearUnit;
        private readonly FeatureStyle style;
        /// <summary>
        /// Read first in the constructor; it supplies the CRS parameters, version info, modified
        /// date and bounding rectangle, and it also reads each record from the stream.
        /// </summary>
        private FileHeader header;
        /// <summary>
        /// Created before ImportRecords, because its Fields initialise the record field parsers.
        /// </summary>
        private DbfFile dbfFile;

        #endregion

        #region ctor

        /// <summary>
        ///     Parse Esri Shapefile format version 1,0 ( http://www.esri.com/library/whitepapers/pdfs/shapefile.pdf )
        ///     write this parse method because other all parser do not handle POST SHAPE PART AND RECORDS
        /// </summary>
        /// <param name="catalog"> The persistence catalog</param>
        /// <param name="inputStream">stream which shoud be read from</param>
        /// <param name="inputFile">Path of Shape File</param>
        /// <param name="shxFile">Index File</param>
        /// <remarks>
        ///     It does not track if something goes wrong within one record
        /// </remarks>
        private ShpFile(IPersistenceCatalog catalog, Stream inputStream, string inputFile, ShxFile shxFile)
        {
            // read file header
            this.header = ReadFileHeader(inputFile);
            // Null when no .prj exists beside the input, which is why the following prj accesses
            // are all null-conditional.
            PrjFile prjFile = ReadProjectFile(inputFile);

            // Runs before any option is read below, so values from option files next to the input
            // affect the CRS, offset, Z handling and dates.
            ReadOptionSettings(inputFile, importOptions);

            this.dataSource = new DataSource();

            // parse Prj File
            Prj.Prj prj = prjFile?.Parse();
            // When the .prj is missing or yields no CRS, crs is null: a default CRS is used and
            // all three kinds become Unknown.
            CoordinateReferenceSystem crs =
                prj?.GetCrs<CoordinateReferenceSystem>(importOptions,
                    this.header.Params);
            this.coordinateReferenceSystem = crs ?? new CoordinateReferenceSystem();
            this.DataSource.CoordinateSystemKind = crs?.CoordinateSystemKind
                                                   ?? CoordinateSystemKind.Unknown;
            this.DataSource.GeodeticDatumKind = crs?.GeodeticDatumKind ?? GeodeticDatumKind.Unknown;
            this.DataSource.HeightKind = crs?.HeightKind ?? HeightKind.Unknown;


            // A custom offset from the options is applied first.
            if (importOptions.CustomOffset)
            {
                this.coordinateReferenceSystem.Offset = importOptions.Offset;
            }

            // get station( in 3D) on horizontal plane from prj-file.
            if (prj?.TransversprojektionSetting?.StationPoint != null)
            {
                // Assigned after the custom offset, so a station point in the .prj takes
                // precedence over it.
                this.coordinateReferenceSystem.Offset = prj.TransversprojektionSetting.StationPoint;
            }

            //set stationAngle north zero degree
            CoordinateReferenceSystemMetadata metadata = this.coordinateReferenceSystem.GetCrsMetaData();
            // The Heading in the CRS datasheet decides the azimuth below.
            var ss = metadata.Datasheet.Params;

            if (ss.Heading != null)
            {
                // The heading in radians plus the offset's Alpha; for example, a heading of 0.5
                // rad with Alpha 0.1 gives an azimuth of 0.6.
                this.coordinateReferenceSystem.Azimuth = ss.Heading.ToRadian().Value
                                                         + this.coordinateReferenceSystem.Offset.Alpha;
            }
            else
            {
                // With no heading, the azimuth is fixed at π/2 and the offset's Alpha is not
                // added.
                this.coordinateReferenceSystem.Azimuth = System.Math.PI / 2;
            }

            this.DataSource.Name = System.IO.Path.GetFileName(inputFile);
            this.DataSource.FilePath = inputFile;
            this.DataSource.Format = "LIS";

            // extract version info
            this.DataSource.VersionInfo = this.header.VersionInfo;

            this.DataSource.Units.Linear = this.linearUnit;

            // LastUpdated stamps the import time; any other setting uses the header's modified
            // date converted to local time.
            this.DataSource.LastModifiedTime = importOptions.DateValue == DataSourceDateValue.LastUpdated
                ? DateTimeOffset.Now
                : (DateTimeOffset?)this.header.DateModified.ToLocalTime();

            // The extent comes from the header's bounding rectangle, not from the records.
            this.DataSource.BoundingRect = this.header.Mbr;

            // read dbf file
            this.DbfFile = new DbfFile(inputFile);
            // Scopes the field parsers around the import; if FieldParsers is null, the using
            // statement receives null and disposes nothing.
            using (Record.FieldParsers?.GetDisposable())
            {
                // Must follow the DbfFile assignment, because ImportRecords initialises the
                // parsers from its fields.
                this.ImportRecords(catalog, inputStream, shxFile);
            }

            // Runs after all records are saved; with the FileCreated setting the creation date is
            // taken from the input file, otherwise the current value is kept.
            this.DataSource.DateCreated = importOptions.DateValue == DataSourceDateValue.FileCreated
                ? new DateTimeOffset(File.GetCreationTime(inputFile))
                : (DateTimeOffset?)this.DataSource.DateCreated;
        }

        public IDataSource DataSource => this.dataSource;

        /// <summary>
        ///     ImportOptionen
        ///     Defaulteinstellung aus dem Lesezeichen
        /// </summary>
        public static ShapeFileOptions ImportOptions { get => importOptions; set => importOptions = value; }

        internal DbfFile DbfFile { get => this.dbfFile; set => this.dbfFile = value; }

        internal FileHeader Header => this.header;

        #endregion

        #region operators

        /// <summary>
        ///     Open and Parse Esri Shapefile format version 1,0 ( http://www.esri.com/library/whitepapers/pdfs/shapefile.pdf )
        ///     write this parse method because other all parser do not handle POST SHAPE PART AND RECORDS
        /// </summary>
        /// <param name="catalog"> The persistence catalog</param>
        /// <param name="fullpath">Path of Shape File</param>
        /// <returns>
        ///     The <see cref="IDataSource" />.
        /// </returns>
        public static ShpFile OpenAndImport(IPersistenceCatalog catalog, string fullpath)
        {
            // Any failure while opening, reading the index or importing is logged and then
            // rethrown with plain throw, which keeps the original stack trace.
            try
            {
                using (FileStream inputStream = File.OpenRead(fullpath))
                {
                    // The directory plus the name without its extension give the base path for the
                    // sibling .shx file.
                    string fileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(fullpath),
                        System.IO.Path.GetFileNameWithoutExtension(fullpath));

                    ShxFile shxFile = new ShxFile((fileName + ".shx").SafeStream());

                    // The import completes inside the constructor while the stream is open; the
                    // stream is disposed once the instance is returned.
                    return new ShpFile(catalog, inputStream, fullpath, shxFile);
                }
            }
            catch (Exception ex)
            {
                // Logged at Info level for every exception type, followed by the exception itself.
                Logger.Info("{0} is lockt, can not import it now, please try again later!", fullpath);
                Logger.InfoException(ex.Message, ex);

                throw;
            }
        }

        #endregion

        #region public static methods

        /// <summary>
        ///     The get details.
        /// </summary>
        /// <param name="fileName">
        ///     The file name.
        /// </param>
        /// <param name="fileHeader">
        ///     The file Header
        /// </param>
        /// <returns>
        ///     The <see cref="Dictionary{K,T}" />.
        /// </returns>
        internal static Dictionary<string, object> GetDetails(string fileName, FileHeader fileHeader)
        {
            // Collects the .prj WKT and the .txt contents, keyed by extension; the result is empty
            // when neither file has usable content.
            var details = new Dictionary<string, object>();

            var prjFile = new FileInfo(System.IO.Path.ChangeExtension(fileName, ".prj"));
            // Missing or zero-length files are skipped without opening them.
            if (prjFile.Exists && prjFile.Length > 0)
            {
                using (TextReader reader = prjFile.OpenText())
                {
                    var wkt = reader.ReadToEnd();

                    // The WKT is stored only if it passes IsValidWkt and is not empty.
                    if (wkt.IsValidWkt())
                    {
                        if (!string.IsNullOrEmpty(wkt))
                        {
                            details.Add(".prj", wkt);
                        }
                    }
                }
            }

            // The .txt companion is added as-is, with no content check beyond being non-empty.
            var txtFile = new FileInfo(System.IO.Path.ChangeExtension(fileName, ".txt"));
            if (txtFile.Exists && txtFile.Length > 0)
            {
                using (TextReader reader = txtFile.OpenText())
                {
                    var txt = reader.ReadToEnd();
                    if (!string.IsNullOrEmpty(txt))
                    {
                        details.Add(".txt", txt);
                    }
                }
            }

            return details;
        }

        /// <summary>
        ///     Open and Parse Esri Shapefile format version 1,0 ( http://www.esri.com/library/whitepapers/pdfs/shapefile.pdf )
        ///     write this parse method because other all parser do not handle POST SHAPE PART AND RECORDS
        /// </summary>
        /// <param name="catalog"> The persistence catalog</param>
        /// <param name="inputStream">stream which shoud be read from</param>
        /// <param name="inputFile">Path of Shape File</param>
        /// <param name="shxFile">ShxFile is the path of the shape index file</param>
        /// <returns>
        ///     The <see cref="IDataSource" />.
        /// </returns>
        internal static ShpFile OpenAndImport(IPersistenceCatalog catalog, Stream inputStream, string inputFile,
            ShxFile shxFile)
        {
            // Unlike the public overload, the caller owns the stream and the index; the stream
            // must be a FileStream because ImportRecords casts it to one to get its name.
            return new ShpFile(catalog, inputStream, inputFile, shxFile);
        }

        /// <summary>
        ///     read the file header
        /// </summary>
        /// <param name="inputFile">Path of Shape File</param>
        /// <returns> the specific structure of shp-file </returns>
        internal static FileHeader ReadFileHeader(string inputFile)
        {
            return FileHeader.FromFile(inputFile);
        }

        internal static PrjFile ReadProjectFile(string inputFile)
        {
            // ChangeExtension swaps whatever extension the input has for .prj.
            var prjFilePath = System.IO.Path.ChangeExtension(inputFile, ".prj");
            return File.Exists(prjFilePath) ? new PrjFile(prjFilePath) : null;
        }

        internal static void ReadOptionSettings(string inputFile, ShapeFileOptions options)
        {
            // Details from the option files beside the input are passed to options.Update; the
            // constructor supplies the static importOptions here.
            ImportOptionFiles importOptionFiles = new ImportOptionFiles(inputFile);
            Dictionary<string, object> details = importOptionFiles.GetDetails();
            options.Update(details);
        }

        #endregion

        #region private new methods
        /// <summary>
        /// Null records are not saved, but ApplyChanges still runs, so changes are applied once per
        /// index entry or sub-record.
        /// </summary>
        private void SaveRecord(ICatalogOperationUnit unit, Record record)
        {
            if (record != null)
            {
                unit.MarkForSave(record.ToDbObject(this.DataSource));
            }
            unit.ApplyChanges();
        }

        /// <summary>
        /// Applies the CRS offset and azimuth to one coordinate; Z defaults to NaN when the caller
        /// has none.
        /// </summary>
        private Point3 CookPoint(double x, double y, double z = double.NaN)
        {
            Point3 rawpoint = new Point3(x, y, z);
            Point3 cooked = rawpoint.Cook(this.coordinateReferenceSystem.Offset, this.coordinateReferenceSystem.Azimuth);

            // With IgnoreZ the cooked Z is dropped by building a two-dimensional point.
            Point2 coords = importOptions.IgnoreZ ? new Point2(cooked.X, cooked.Y) : new Point2(cooked.X, cooked.Y, cooked.Z);
            // The geometry unit is rebuilt from the conversion factor, name and code of
            // linearUnit.
            Alrinor.Sprout.Geometry.Units.LinearUnit unit = new Alrinor.Sprout.Geometry.Units.LinearUnit(this.linearUnit.ConversionFactor,
                this.linearUnit.Name, this.linearUnit.Code, null);
            return coords.ToPoint3(unit);

        }

        /// <summary>
        /// Like CookPoint, but it always keeps the cooked Z, whatever IgnoreZ says.
        /// </summary>
        private TechnicalPoint CookTechnicalPoint(double x, double y, double z = double.NaN)
        {
            Point3 rawpoint = new Point3(x, y, z);
            Point3 cooked = rawpoint.Cook(this.coordinateReferenceSystem.Offset, this.coordinateReferenceSystem.Azimuth);

            Alrinor.Sprout.Geometry.Units.LinearUnit unit = new Alrinor.Sprout.Geometry.Units.LinearUnit(this.linearUnit.ConversionFactor,
                this.linearUnit.Name, this.linearUnit.Code, null);
            return cooked.ToTechnicalPoint(unit);
        }
        /// <summary>
        /// Transforms only the label's location, in place, and returns the same label from the
        /// record.
        /// </summary>
        private Label CookLabel(Record record, int posmid = 0)
        {
            Label label = record.ToLabel(posmid);
            Point3 rawpoint = label.Location;
            Point3 cooked = rawpoint.Cook(this.coordinateReferenceSystem.Offset, this.coordinateReferenceSystem.Azimuth);
            label.Location = new Point3(cooked.X, cooked.Y, cooked.Z);
            return label;
        }

        /// <summary>
        /// With IgnoreZ the polygon is returned exactly as the record gives it, without offset or
        /// azimuth applied.
        /// </summary>
        private Polygon CookPolygon(Record record)
        {
            if (!importOptions.IgnoreZ)
            {
                Polygon poly = record.ToPolygon();
                for (int i = 0; i < poly.Rings.Count; i++)
                {
                    ILinearRing ring = poly.Rings.At(i);
                    Point3[] vlist = ring.GetVertices().ToArray();
                    // A fresh ring receives the cooked vertices, and it replaces the original ring
                    // at the same index.
                    ring = new LinearRing();
                    for (int j = 0; j < vlist.Length; j++)
                    {
                        Point3 rawpoint = vlist[j];
                        Point3 cooked = rawpoint.Cook(this.coordinateReferenceSystem.Offset, this.coordinateReferenceSystem.Azimuth);
                        ring.AddVertex(new Point3(cooked.X, cooked.Y, cooked.Z));
                    }
                    poly.Rings[i] = ring;
                }

                return poly;
            }

            return record.ToPolygon();
        }

        /// <summary>
        /// With IgnoreZ the polyline is returned untransformed, the same as for polygons.
        /// </summary>
        private Polyline CookPolyline(Record record)
        {
            if (!importOptions.IgnoreZ)
            {
                Polyline poly = record.ToPolyline();

                // Cooked points are gathered first, because the loop bound poly.X.Count is read on
                // every iteration and adding vertices inside the loop would grow the range being
                // walked.
                List<Point3> datas = new List<Point3>();

                for (var i = 0; i < poly.X.Count; i++)
                {
                    Point3 cooked = new Point3(poly.X[i], poly.Y[i], poly.Z[i]).Cook(this.coordinateReferenceSystem.Offset,
                        this.coordinateReferenceSystem.Azimuth);

                    datas.Add(new Point3(cooked.X, cooked.Y, cooked.Z));
                }

                foreach (var point3 in datas)
                {
                    poly.AddVertex(point3);
                }

                return poly;
            }

            return record.ToPolyline();
        }

        /// <summary>
        /// Walks the shx index items in order: an item without sub-records is read at its Index,
        /// and each sub-record is read after seeking to its own position.
        /// </summary>
        private void ImportRecords(IPersistenceCatalog catalog, Stream inputStream, ShxFile shxFile)
        {
            // The cast requires a FileStream; its name and the shx name are passed to the trace
            // scope.
            var shpPath = (((FileStream)inputStream).Name).UpDecorate();
            var shxPath = shxFile.FileName.UpDecorate();

            // The trace scope and the catalog unit stay open for all records and are disposed
            // together afterwards.
            using (ImportOptionFiles.Trace(shpPath, shxPath, this.header.VersionInfo.VERSION))
            using (var unit = catalog.Mate())
            {
                // Parsers learn the dbf field layout before any record is read.
                Record.FieldParsers?.Initialise(this.dbfFile.Fields);

                foreach (var item in shxFile.Items)
                {
                    if (item.MySubRecords.Count < 1)
                    {
                        var record = header.Read(inputStream, item.Index);
                        this.SaveRecord(unit, record);
                    }
                    else
                    {
                        item.MySubRecords.ForEach(point =>
                        {
                            // The reader is used only to move the underlying stream's position.
                            BinaryReader br = new BinaryReader(inputStream);
                            // The byte offset is Position times RecordPaddingLen; for example,
                            // Position 50 with a length of 2 seeks to byte 100.
                            br.BaseStream.Seek(point.Position * RecordHeader.RecordPaddingLen, SeekOrigin.Begin);
                            // Index 0 is passed here after the explicit seek, whereas the other
                            // branch passes item.Index.
                            var record = header.Read(inputStream, 0);
                            this.SaveRecord(unit, record);
                        });
                    }
                }
            }
        }

        #endregion
    }
}
