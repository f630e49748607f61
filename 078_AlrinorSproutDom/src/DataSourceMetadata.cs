using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.CodeDom.Compiler;
using System.IO;
using System.Xml.Serialization;
using NLog;

using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Geometry;
using Units = Alrinor.Sprout.Model.Measures;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// The definition of the DataSourceMetadata type.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class DataSourceMetadata
        : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static EqualsBuilder<IDataSource> EqualsBuilder;

        static DataSourceMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IDataSource>()
                .Include(a => a.DataFormat)
                .Include(a => a.Name)
                .Include(a => a.Description)
                .Include(a => a.Creator)
                .Include(a => a.Created)
                .Include(a => a.Version)
                .Include(a => a.OriginalFilename)
                .Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        /// <summary>
        /// Gets the <see cref="IDictionary{String,MetadataProperty}" />.
        /// </summary>
        /// <value>A <see cref="Dictionary{String,MetadataProperty}" />.</value>
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        /// <summary>
        /// Gets the <see cref="Type" /> of the <see cref="IDataSource" />.
        /// </summary>
        /// <value>The <see cref="Type" />.</value>
        public override Type DomType => typeof(DataSource);

        /// <summary>
        /// Gets the <see cref="Type" /> of the <see cref="IDataSource" />.
        /// </summary>
        /// <value>The <see cref="Type" />.</value>
        public override Type InterfaceType => typeof(IDataSource);

        /// <summary>
        /// Gets the <see cref="Type" /> of the <see cref="IDataSource" />.
        /// </summary>
        /// <value>The <see cref="Type" />.</value>
        public override Type BareType => typeof(DataSource);

        /// <summary>
        /// Check if the <see cref="IDataSource"/>s values are equal.
        /// </summary>
        /// <param name="a">The first <see cref="IDataSource"/>.</param>
        /// <param name="b">The second <see cref="IDataSource"/>.</param>
        /// <returns>True if they are both equal.</returns>
        public static bool AreEqual(IDataSource a, IDataSource b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Check if the <see cref="IDataSource"/>s values are equal
        /// </summary>
        /// <param name="a">The first <see cref="IDataSource"/>.</param>
        /// <param name="b">The second <see cref="IDataSource"/>.</param>
        /// <returns>True if they are both equal.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IDataSource, b as IDataSource);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            Dictionary<string, IPropertyMetadata> properties = new Dictionary<string, IPropertyMetadata>();
            properties.Add("Name", new PropertyMetadata<IDataSource, string>(
                name: "Name",
                measure: null,
                checkedConstraints: new CheckedConstraints<string>(new NotNullConstraint()),
                readOnlyConstraintIfHasConstraintToBeChanged: EnforcedConstraints<string>.Empty,
                isTranslatable: false));
            properties.Add("Description", new PropertyMetadata<IDataSource, string>(
                name: "Description",
                measure: null,
                checkedConstraints: new CheckedConstraints<string>(new NotNullConstraint(), new NotEmptyConstraint()),
                readOnlyConstraintIfHasConstraintToBeChanged: EnforcedConstraints<string>.Empty,
                isTranslatable: false));
            properties.Add("Creator", new PropertyMetadata<IDataSource, string>(
                name: "Creator",
                measure: null,
                checkedConstraints: CheckedConstraints<string>.Empty,
                readOnlyConstraintIfHasConstraintToBeChanged: EnforcedConstraints<string>.Empty,
                isTranslatable: false));
            properties.Add("DataFormat", new PropertyMetadata<IDataSource, string>(
                name: "DataFormat",
                measure: null,
                checkedConstraints: CheckedConstraints<string>.Empty,
                readOnlyConstraintIfHasConstraintToBeChanged: EnforcedConstraints<string>.Empty,
                isTranslatable: false));
            properties.Add("Created", new PropertyMetadata<IDataSource, System.DateTime>(
                name: "Created",
                measure: new Alrinor.Sprout.Model.Measures.DateTime(Units.DateTimeFormat.dateAndTime),
                checkedConstraints: CheckedConstraints<System.DateTime>.Empty,
                readOnlyConstraintIfHasConstraintToBeChanged: EnforcedConstraints<System.DateTime>.Empty,
                isTranslatable: false));
            properties.Add("Version", new PropertyMetadata<IDataSource, VersionInfo>(
                name: "Version",
                measure: null,
                checkedConstraints: CheckedConstraints<VersionInfo>.Empty,
                readOnlyConstraintIfHasConstraintToBeChanged: EnforcedConstraints<VersionInfo>.Empty,
                isTranslatable: false));
            properties.Add("OriginalFilename", new PropertyMetadata<IDataSource, string>(
                name: "OriginalFilename",
                measure: null,
                checkedConstraints: CheckedConstraints<string>.Empty,
                readOnlyConstraintIfHasConstraintToBeChanged: EnforcedConstraints<string>.Empty,
                isTranslatable: false));
            properties.Add("Properties", new PropertyMetadata<IDataSource, IDictionary<string, object>>(
                name: "Properties",
                measure: null,
                checkedConstraints: CheckedConstraints<IDictionary<string, object>>.Empty,
                readOnlyConstraintIfHasConstraintToBeChanged: EnforcedConstraints<IDictionary<string, object>>.Empty,
                isTranslatable: false));
            return properties;
        }

        /// <summary>
        /// Gets the standard data format from the supplied file extension.
        /// </summary>
        /// <param name="extension">The file extension, (a leading dot is added when missing).</param>
        /// <returns>The standard data format of the resulting file, or <see cref="DataFormat.Unknown"/> if unable to
        /// determine the format from the given extension alone.</returns>
        /// <exception cref="ArgumentNullException">If the given file extension is null or empty.</exception>
        public static string DataFormatFromExtension(string extension)
        {
            if (string.IsNullOrEmpty(extension))
                throw new ArgumentNullException(nameof(extension));

            if (extension.Length < 1)
                throw new ArgumentException("invadid file extension", nameof(extension));

            if (extension[0] != '.')
                extension = "." + extension;

            if (string.Equals(extension, DataFormatExtension.Lin, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Lin;
            }
            if (string.Equals(extension, DataFormatExtension.Bririvo, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Bririvo;
            }
            if (string.Equals(extension, DataFormatExtension.Ion, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Ion;
            }

            if (string.Equals(extension, DataFormatExtension.Dwg, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Dwg;
            }

            if (string.Equals(extension, DataFormatExtension.Dxf, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Dxf;
            }

            if (string.Equals(extension, DataFormatExtension.Gif, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Gif;
            }

            if (string.Equals(extension, DataFormatExtension.ShapeFile, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.ShapeFile;
            }

            if (string.Equals(extension, DataFormatExtension.ArchiveZip, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Archive;
            }

            if (string.Equals(extension, DataFormatExtension.ArchiveGZ, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Archive;
            }

            if (string.Equals(extension, DataFormatExtension.ArchiveRar, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Archive;
            }

            if (string.Equals(extension, DataFormatExtension.ArchiveTar, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Archive;
            }

            if (string.Equals(extension, DataFormatExtension.Archive7Z, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Archive;
            }

            if (string.Equals(extension, DataFormatExtension.Las, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Las;
            }

            if (string.Equals(extension, DataFormatExtension.Laz, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Laz;
            }

            if (string.Equals(extension, DataFormatExtension.Ptg, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Ptg;
            }

            if (string.Equals(extension, DataFormatExtension.Ptx, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Ptx;
            }

            if (string.Equals(extension, DataFormatExtension.Tif, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Tiff;
            }

            if (string.Equals(extension, DataFormatExtension.Tiff, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Tiff;
            }

            if (string.Equals(extension, DataFormatExtension.Cin, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Cin;
            }

            if (string.Equals(extension, DataFormatExtension.Dgn, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Dgn;
            }

            if (string.Equals(extension, DataFormatExtension.Jpeg, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Jpg;
            }

            if (string.Equals(extension, DataFormatExtension.Jpg, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Jpg;
            }

            if (string.Equals(extension, DataFormatExtension.Png, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Png;
            }

            if (string.Equals(extension, DataFormatExtension.Kmz, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Kmz;
            }

            if (string.Equals(extension, DataFormatExtension.Kml, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Kml;
            }

            if (string.Equals(extension, DataFormatExtension.Rtx, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Ascii;
            }

            if (string.Equals(extension, DataFormatExtension.Sp3, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Sp3;
            }

            if (string.Equals(extension, DataFormatExtension.Exr, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Exr;
            }

            if (string.Equals(extension, DataFormatExtension.Dpx, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Dpx;
            }

            if (string.Equals(extension, DataFormatExtension.Bmp, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Bmp;
            }

            if (string.Equals(extension, DataFormatExtension.Bpg, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Bpg;
            }

            if (string.Equals(extension, DataFormatExtension.Ply, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Ply;
            }

            if (string.Equals(extension, DataFormatExtension.Xyz, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Xyz;
            }

            if (string.Equals(extension, DataFormatExtension.Pdf, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Pdf;
            }

            if (string.Equals(extension, DataFormatExtension.Pts, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Pts;
            }

            if (string.Equals(extension, DataFormatExtension.Ifc, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Ifc;
            }

            if (string.Equals(extension, DataFormatExtension.IfcXml, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.IfcXml;
            }

            if (string.Equals(extension, DataFormatExtension.IfcZip, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.IfcZip;
            }

            if (string.Equals(extension, DataFormatExtension.SkiAscii, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.Ascii;
            }

            if (string.Equals(extension, DataFormatExtension.EllipseNeo, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.EllipseNeo;
            }

            if (string.Equals(extension, DataFormatExtension.EsriGeodatabase, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.EsriGeodatabase;
            }

            if (string.Equals(extension, DataFormatExtension.EsriFileGeodatabase, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.EsriGeodatabase;
            }

            if (string.Equals(extension, DataFormatExtension.EsriFileGeodatabaseTable, StringComparison.OrdinalIgnoreCase))
            {
                return DataFormat.EsriGeodatabase;
            }

            return DataFormat.Unknown;
        }

        /// <summary>
        /// Gets the data format deduced from the file path of the source <see cref="FileInfo"/>.
        /// </summary>
        /// <param name="fi">The source <see cref="FileInfo"/> instance.</param>
        /// <returns>The process result <see cref="DataFormat"/>.</returns>
        /// <exception cref="ArgumentNullException">If the given file info value is null.</exception>
        public static string DataFormatFromFileInfo(FileInfo fi)
        {
            if (fi == null)
                throw new ArgumentNullException(nameof(fi));

            return DataFormatFromFileName(fi.FullName);
        }

        /// <summary>
        /// Gets the standard data format from the supplied file name.
        /// </summary>
        /// <param name="filename">The full name of the file, (including path, name and extension).</param>
        /// <returns>The standard data format of the resulting file, or <see cref="DataFormat.Unknown"/> if unable to
        /// determine the format from the given name.</returns>
        /// <exception cref="ArgumentNullException">If the given filename value is null or empty.</exception>
        public static string DataFormatFromFileName(string filename)
        {
            if (string.IsNullOrEmpty(filename))
                throw new ArgumentNullException(nameof(filename));

            string extension = Path.GetExtension(filename);
            return string.IsNullOrEmpty(extension) ? DataFormat.Unknown : DataFormatFromExtension(extension);
        }

        /// <summary>
        /// The data format names.
        /// </summary>
        public static class DataFormat
        {
            /// <summary>
            /// An Aibot data source.
            /// </summary>
            public const String Aibot = "Aibot";

            /// <summary>
            /// An Aibot AiPro Flight Configuration data source.
            /// </summary>
            public const String ElmenexAiProFlight = "ElmenexAiProFlight";

            /// <summary>
            /// An ANTEX antenna file.  Also see <see cref="ListAnt"/>.
            /// </summary>
            public const String Antex = "ANTEX";

            /// <summary>
            /// AntInfo .001/.002/.003 file content.
            /// </summary>
            public const String AntInfo = "ANTINFO";

            /// <summary>
            /// An ArcGISOnline data source.
            /// </summary>
            public const String ArcGISOnline = "ArcGISOnline";

            /// <summary>
            /// An archive data source.
            /// </summary>
            public const String Archive = "Archive";

            /// <summary>
            /// An ASCII data source.
            /// </summary>
            public const String Ascii = "Ascii";

            /// <summary>
            /// An ASCII Template for ASCII export
            /// </summary>
            public const String AsciiTemplateExport = "AsciiTemplateExport";

            /// <summary>
            /// A .BMP image file.
            /// </summary>
            public const String Bmp = "BMP";

            /// <summary>
            /// A .BPG image file.
            /// </summary>
            public const String Bpg = "BPG";

            /// <summary>
            /// A .CIN image file.
            /// </summary>
            public const String Cin = "CIN";

            /// <summary>
            /// A .csys_pkg file.
            /// </summary>
            public const String CsysPkg = "CsysPkg";

            /// <summary>
            /// A .DBX binary file, (typically used on the CS10).
            /// </summary>
            public const String Dbx = "DBX";

            /// <summary>
            /// A GeoTIFF DEM data source.
            /// </summary>
            public const String DEMGeoTIFF = "DEMGeoTIFF";

            /// <summary>
            /// A TIFF DEM data source.
            /// </summary>
            public const String DEMTIFF = "DEMTIFF";

            /// <summary>
            /// A DGN data source.
            /// </summary>
            public const String Dgn = "DGN";

            /// <summary>
            /// An .DPX image file.
            /// </summary>
            public const String Dpx = "DPX";

            /// <summary>
            /// A DWG data source.
            /// </summary>
            public const String Dwg = "DWG";

            /// <summary>
            /// A DXF data source.
            /// </summary>
            public const String Dxf = "DXF";

            /// <summary>
            /// A E57 image file.
            /// </summary>
            public const String E57 = "E57";

            /// <summary>
            /// An EllipseNeo .OUT format data source.
            /// </summary>
            public const String EllipseNeo = "EllipseNeo";

            /// <summary>
            /// An Esri Geodatabase data source.
            /// </summary>
            public const String EsriGeodatabase = "EsriGeodatabase";

            /// <summary>
            /// An EXR image file.
            /// </summary>
            public const string Exr = "EXR";

            /// <summary>
            /// A Flexline XML data source.
            /// </summary>
            public const String FlexlineXml = "FlexlineXml";

            /// <summary>
            /// A GeoJSON data source.
            /// </summary>
            public const String GeoJSON = "GeoJSON";

            /// <summary>
            /// A Geomos NOW! data source.
            /// </summary>
            public const string GeomosNow = "GeomosNow";

            /// <summary>
            /// A User-Defined GeoTIFF data source.
            /// </summary>
            public const String GeoTIFF = "GeoTIFF";

            /// <summary>
            /// A GIF data source.
            /// </summary>
            public const String Gif = "Gif";

            /// <summary>
            /// A GNSS Obstruction ASCII data source.
            /// </summary>
            public const string GNSSObstruction = "GNSSObstruction";

            /// <summary>
            /// A GSI data source.
            /// </summary>
            public const string Gsi = "GSI";

            /// <summary>
            /// A HeXML data source.
            /// </summary>
            public const String HeXml = "HeXml";

            /// <summary>
            /// A TBC.XML data source processed with specific HeXML-to-XML XSL Transform.
            /// </summary>
            public const String HeXmlXslt = "HeXmlXslt";

            /// <summary>
            /// An icon field measurement.  This is normally used by appson Asset Management
            /// </summary>
            public const String IconField = "IconField";

            /// <summary>
            /// An .IFC data source.
            /// </summary>
            public const String Ifc = "IFC";

            /// <summary>
            /// An .IFC (XML) data source.
            /// </summary>
            public const String IfcXml = "IFCXML";

            /// <summary>
            /// An .IFC (ZIP) data source.
            /// </summary>
            public const String IfcZip = "IFCZIP";

            /// <summary>
            /// InfraGML data format
            /// </summary>
            public const string InfraGml = "InfraGml";

            /// <summary>
            /// An .ION style data source catalog file, (aka an .ION file).
            /// </summary>
            public const String Ion = "ION";

            /// <summary>
            /// An JPEG image file.
            /// </summary>
            public const String Jpg = "JPG";

            /// <summary>
            /// A KML data source.
            /// </summary>
            public const String Kml = "Kml";

            /// <summary>
            /// A KMZ data source.
            /// </summary>
            public const String Kmz = "Kmz";

            /// <summary>
            /// A LandXML data source.
            /// </summary>
            public const String LandXml = "LandXml";

            /// <summary>
            /// A .LAS/.LASzip data source.
            /// </summary>
            public const String Las = "LAS";

            /// <summary>
            /// A .LAZ data source.
            /// </summary>
            public const String Laz = "LAZ";

            /// <summary>
            /// A AlrinorJetStream data source.
            /// </summary>
            public const string AlrinorJetStream = "AlrinorJetStream";

            /// <summary>
            /// A .GSI level data source.
            /// </summary>
            public const String LevelGsi = "LevelGSI";

            /// <summary>
            /// A LEVEL XML data source.
            /// </summary>
            public const String LevelXml = "LevelXml";

            /// <summary>
            /// A .BRIRIVO station data source.
            /// </summary>
            public const String Bririvo = "BRIRIVO";

            /// <summary>
            /// A .LGO file.
            /// </summary>
            public const String Lgo = "LGO";

            /// <summary>
            /// A .LICT file.
            /// </summary>
            public const String Lict = "LICT";

            /// <summary>
            /// A .LIN line data source.
            /// </summary>
            public const String Lin = "LIN";

            /// <summary>
            /// An ASCII ANT.INF file, (typically appears as .INF in IREPORT, or .LST/.LISTANT.DAT in LGO).
            /// Used by LGO and the CS10, in the context of reading antenna definition files.
            /// Also see <see cref="Antex"/>.
            /// </summary>
            public const String ListAnt = "LISTANT";

            /// <summary>
            /// A .MDB database file.
            /// </summary>
            public const String Mdb = "MDB";

            /// <summary>
            /// An NGS Blue Book Report data source.
            /// </summary>
            public const string NGSBlueBook = "NGSBlueBook";

            /// <summary>
            /// An NGS Digital Survey Datasheet data source.
            /// </summary>
            public const string NGSDigitalSurveyDataSheet = "NGSDigitalSurveyDataSheet";

            /// <summary>
            /// An NILIM RoadGM XML data source.
            /// </summary>
            public const string NilimRoadGMXml = "RoadGM";

            /// <summary>
            /// A NILIM TSFormControl XML data source.
            /// </summary>
            public const string NilimTSFormControlXml = "TSFormControl";

            /// <summary>
            /// A .PDF image file.
            /// </summary>
            public const String Pdf = "PDF";

            /// <summary>
            /// A .PLY image file.
            /// </summary>
            public const String Ply = "PLY";

            /// <summary>
            /// A .PNG image file.
            /// </summary>
            public const String Png = "PNG";

            /// <summary>
            /// A .DBX binary file of known data, (typically used on the CS10).
            /// </summary>
            public const String Predefined = "Predefined";

            /// <summary>
            /// A .PTG image file.
            /// </summary>
            public const String Ptg = "PTG";

            /// <summary>
            /// A .PTS image file.
            /// </summary>
            public const String Pts = "PTS";

            /// <summary>
            /// A .PTX image file.
            /// </summary>
            public const String Ptx = "PTX";

            /// <summary>
            /// A .6 quarry format data source, generally only used as source material.
            /// </summary>
            public const String Quarry6 = "Quarry.6";

            /// <summary>
            /// A .RINEX data source.
            /// </summary>
            public const string Rinex = "RINEX";

            /// <summary>
            /// A SBG Localization data source.
            /// </summary>
            public const String SBGLocalization = "SBGLocalization";

            /// <summary>
            /// A .SDB database file.
            /// </summary>
            public const String Sdb = "SDB";

            /// <summary>
            /// An ESRI .SHP shape file, including primary .SHZ and sidecar .DBF/.SHX files.
            /// </summary>
            public const String ShapeFile = "SHP";

            /// <summary>
            /// A .SKI ASCII data source.
            /// </summary>
            public const String SkiAscii = "SKI";

            /// <summary>
            /// A .SP3 precise orbit data source.
            /// </summary>
            public const String Sp3 = "SP3";

            /// <summary>
            /// A .TDS data source.
            /// </summary>
            public const string Tds = "TDS";

            /// <summary>
            /// A TIFF data source.
            /// </summary>
            public const string Tiff = "TIFF";

            /// <summary>
            /// A transformation set .TRFS data source.
            /// </summary>
            public const String TrfSet = "TRFS";

            /// <summary>
            /// A TrimbleDC data source.
            /// </summary>
            public const String TrimbleDC = "TrimbleDC";

            /// <summary>
            /// A TrimbleFeatureCodingXml data source.
            /// </summary>
            public const String TrimbleFeatureCodingXml = "TrimbleFeatureCodingXml";

            /// <summary>
            /// A TrimbleJobXML data source.
            /// </summary>
            public const string TrimbleJobXml = "TrimbleJobXml";

            /// <summary>
            /// A TrimbleTTM data source.
            /// </summary>
            public const String TrimbleTTM = "TrimbleTTM";

            /// <summary>
            /// An unspecified data source encoding.
            /// </summary>
            public const String Unknown = "";

            /// <summary>
            /// User Entered data.
            /// </summary>
            public const String UserEntered = "UserEntered";

            /// <summary>
            /// A video data source.
            /// </summary>
            public const String Video = "Video";

            /// <summary>
            /// A WFS data source.
            /// </summary>
            public const String Wfs = "WFS";

            /// <summary>
            /// An .XYZ data source.
            /// </summary>
            public const String Xyz = "XYZ";

            /// <summary>
            /// A YUMA Alamanac data source.
            /// </summary>
            public const String YumaAlmanac = "YUMA";

            /// <summary>
            /// A Zeno Mobile data source.
            /// </summary>
            public const string ZenoMobile = "ZenoMobile";
        }

        /// <summary>
        /// The common known file data format extensions.
        /// </summary>
        public static class DataFormatExtension
        {
            /// <summary>
            /// An Aibot data source extension.
            /// </summary>
            public const String Aibot = ".uav";

            /// <summary>
            /// .001 AntInfo file
            /// </summary>
            public const string AntInfo001 = ".001";

            /// <summary>
            /// .003 AntInfo file
            /// </summary>
            public const string AntInfo003 = ".003";

            /// <summary>
            /// The 7z data source extension.
            /// </summary>
            public const String Archive7Z = ".7z";

            /// <summary>
            /// GZ data source extension.
            /// </summary>
            public const String ArchiveGZ = ".gz";

            /// <summary>
            /// Rar data source extension.
            /// </summary>
            public const String ArchiveRar = ".rar";

            /// <summary>
            /// TAR data source extension.
            /// </summary>
            public const String ArchiveTar = ".tar";

            /// <summary>
            /// ZIP data source extension.
            /// </summary>
            public const String ArchiveZip = ".zip";

            /// <summary>
            /// An ATX file extension.
            /// </summary>
            public const String Atx = ".atx";

            /// <summary>
            /// A .BMP image file extension.
            /// </summary>
            public const String Bmp = ".bmp";

            /// <summary>
            /// A .BPG image file extension.
            /// </summary>
            public const String Bpg = ".bpg";

            /// <summary>
            /// A .CIN image file extension.
            /// </summary>
            public const String Cin = ".cin";

            /// <summary>
            /// A .DBX binary file, (typically used on the CS10) file extension.
            /// </summary>
            public const String Dbx = ".xcf";

            /// <summary>
            /// A DGN data source extension.
            /// </summary>
            public const String Dgn = ".dgn";

            /// <summary>
            /// An .DPX image file extension.
            /// </summary>
            public const String Dpx = ".dpx";

            /// <summary>
            /// A DWG data source extension.
            /// </summary>
            public const String Dwg = ".dwg";

            /// <summary>
            /// A DXF data source extension.
            /// </summary>
            public const String Dxf = ".dxf";

            /// <summary>
            /// A .E57 image file extension.
            /// </summary>
            public const String E57 = ".e57";

            /// <summary>
            /// An EllipseNeo .OUT format data source extension.
            /// </summary>
            public const String EllipseNeo = ".out";

            /// <summary>
            /// An Esri Geodatabase data source extension.
            /// </summary>
            public const String EsriGeodatabase = ".geodatabase";

            /// <summary>
            /// An Esri File Geodatabase data source extension.
            /// </summary>
            public const String EsriFileGeodatabase = ".gdb";

            /// <summary>
            /// An Esri File Geodatabase data source metadata extension.
            /// </summary>
            public const String EsriFileGeodatabaseTable = ".gdbtable";

            /// <summary>
            /// An .EXR image file extension.
            /// </summary>
            public const string Exr = ".exr";

            /// <summary>
            /// A .GIF image file extension.
            /// </summary>
            public const String Gif = ".gif";

            /// <summary>
            /// A GNSS Obstruction Raw format data source extension.
            /// </summary>
            public const String GNSSObstruction = ".obstruct";

            /// <summary>
            /// A GNSS Obstruction Ascii format data source extension.
            /// </summary>
            public const String GNSSObstructionAscii = ".asc";

            /// <summary>
            /// A GNSS Obstruction Txt format data source extension.
            /// </summary>
            public const String GNSSObstructionTxt = ".txt";

            /// <summary>
            /// A .HTM/.HTML file format extension.
            /// </summary>
            public const String Html = ".html";

            /// <summary>
            /// An .IFC data source extension.
            /// </summary>
            public const String Ifc = ".ifc";

            /// <summary>
            /// An .IFC (XML) format data source extension.
            /// </summary>
            public const String IfcXml = ".ifcXML";

            /// <summary>
            /// An .IFC (ZIP) format data source extension.
            /// </summary>
            public const String IfcZip = ".ifcZIP";

            /// <summary>
            /// An .ION style data source catalog file extension.
            /// </summary>
            public const String Ion = ".ion";

            /// <summary>
            /// An JPEG image file extension.
            /// </summary>
            public const String Jpeg = ".jpeg";

            /// <summary>
            /// An JPEG image file extension.
            /// </summary>
            public const String Jpg = ".jpg";

            /// <summary>
            /// A KML data source extension.
            /// </summary>
            public const String Kml = ".kml";

            /// <summary>
            /// A KMZ data source extension.
            /// </summary>
            public const String Kmz = ".kmz";

            /// <summary>
            /// A .LAS/.LASzip data source file extension.
            /// </summary>
            public const String Las = ".las";

            /// <summary>
            /// A .LAZ data source file extension.
            /// </summary>
            public const String Laz = ".laz";

            /// <summary>
            /// A .LIN line data source extension.
            /// </summary>
            public const String Lin = ".lin";

            /// <summary>
            /// A .BRIRIVO station data source extension.
            /// </summary>
            public const String Bririvo = ".bririvo";

            /// <summary>
            /// A .PDF image file extension.
            /// </summary>
            public const String Pdf = ".pdf";

            /// <summary>
            /// A .PLY image file extension.
            /// </summary>
            public const String Ply = ".ply";

            /// <summary>
            /// A .PNG image file extension.
            /// </summary>
            public const String Png = ".png";

            /// <summary>
            /// A .PTG image file extension.
            /// </summary>
            public const String Ptg = ".ptg";

            /// <summary>
            /// A .PTS image file extension.
            /// </summary>
            public const String Pts = ".pts";

            /// <summary>
            /// A .PTX image file extension.
            /// </summary>
            public const String Ptx = ".ptx";

            /// <summary>
            /// A .RTX image file extension.  Note that this is actually just a special ASCII data source.
            /// </summary>
            public const String Rtx = ".rtx";

            /// <summary>
            /// A .SDB database file extension.
            /// </summary>
            public const String Sdb = ".sdb";

            /// <summary>
            /// An ESRI .SHP shape file extension.
            /// </summary>
            public const String ShapeFile = ".shp";

            /// <summary>
            /// A .SKI ascii format data source extension.
            /// </summary>
            public const String SkiAscii = ".asc";

            /// <summary>
            /// A .SP3 precise orbit data source extension.
            /// </summary>
            public const String Sp3 = ".sp3";

            /// <summary>
            /// A .TIF image file format extension.
            /// </summary>
            public const String Tif = ".tif";

            /// <summary>
            /// A .TIFF image file format extension.
            /// </summary>
            public const String Tiff = ".tiff";

            /// <summary>
            /// An .XYZ data source extension.
            /// </summary>
            public const String Xyz = ".xyz";
        }

        /// <summary>
        /// Common data properties keys used by appsON.
        /// </summary>
        public static class PropertiesKey
        {
            /// <summary>
            /// The Agency key.
            /// </summary>
            public const string Agency = "Agency";

            /// <summary>
            /// The Aibot image location key.
            /// </summary>
            public const string AibotImageDirectory = "AibotImageDirectory";

            /// <summary>
            /// The Client key.
            /// </summary>
            public const string Client = "Client";

            /// <summary>
            /// The Equipment Number key.
            /// </summary>
            public const string EquipmentNumber = "EquipmentNo";

            /// <summary>
            /// The Field Party key.
            /// </summary>
            public const string FieldParty = "Fieldparty";

            /// <summary>
            /// The File Type key.
            /// </summary>
            public const string FileType = "File Type";

            /// <summary>
            /// The GPS milliseconds key.
            /// </summary>
            public const string GPSMilliSeconds = "GPSmsecs";

            /// <summary>
            /// The GPS week key.
            /// </summary>
            public const string GPSWeek = "GPSweek";

            /// <summary>
            /// The GNSS VRS smoothing data state key.
            /// </summary>
            public const string IsGNSSVRS = "IsGNSSVRS";

            /// <summary>
            /// The Leap Seconds key.
            /// </summary>
            public const string LeapSeconds = "Leap Seconds";

            /// <summary>
            /// The Map Reference key.
            /// </summary>
            public const string MapReference = "MapRef";

            /// <summary>
            /// The Provider key.
            /// </summary>
            public const string Provider = "Provider";

            /// <summary>
            /// The Sensor Id key.
            /// </summary>
            public const string SensorId = "SensorId";

            /// <summary>
            /// The Sensor Serial Number key.
            /// </summary>
            public const string SensorSerialNumber = "SensorSerial";

            /// <summary>
            /// The Street key.
            /// </summary>
            public const string Street = "Street";

            /// <summary>
            /// The Time Zone key.
            /// </summary>
            public const string TimeZone = "TimeZone";
        }

        /// <summary>
        /// Common data properties values used by appsON.
        /// </summary>
        public static class PropertiesValue
        {
            /// <summary>
            /// The MyWorld value.
            /// </summary>
            public const string MyWorld = "myWorld";
        }
    }
}
