/*
 * Holds the per-file state shared by the drawing readers: the data context, the FileInfo, the
 * DataSource that describes the file, and a coordinate reference system. Subclasses construct it
 * through one of two protected constructors. They also get a static regex and one static lock
 * object, both shared by all instances.
 */
namespace Alrinor.Sprout.Data.Oda
{
    using System;
    using System.IO;
    using System.Text.RegularExpressions;
    using Dom;
    using Geometry;

    internal class OdaFile
    {
        /// <summary>
        /// The pattern is case-sensitive, so it matches runs of anything other than lowercase
        /// letters, digits, underscore and hyphen; because of the star it also matches empty
        /// strings.
        /// </summary>
        private static readonly Regex invalidCharacters = new Regex("[^a-z0-9_-]*", RegexOptions.Compiled);

        /// <summary>
        /// It is static, so every OdaFile instance of any subclass shares this single lock object.
        /// </summary>
        private static readonly object syncRoot = new object();

        private readonly DataContext dataContext;
        private readonly DataSource dataSource;
        private readonly FileInfo fileInfo;

        /// <summary>
        /// It starts as a local grid; each constructor then overwrites its system, datum and height
        /// kind.
        /// </summary>
        private readonly CoordinateReferenceSystem crs = new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid);

        /// <summary>
        /// Null or empty arguments throw ArgumentNullException before any state is set.
        /// </summary>
        protected OdaFile(DataContext dataContext, string fileName)
        {
            if (dataContext == null)
            {
                throw new System.ArgumentNullException("dataContext");
            }

            if (string.IsNullOrEmpty(fileName))
            {
                throw new System.ArgumentNullException("fileName");
            }

            this.dataContext = dataContext;
            fileInfo = new FileInfo(fileName);
            // The settings are copied when the object is built, so later settings changes do not
            // reach this instance.
            CRS.CoordinateSystem = Settings.Instance.CoordinateSystemKind;
            CRS.GeodeticDatum = Settings.Instance.GeodeticDatumKind;
            CRS.HeightKind = Settings.Instance.HeightKind;

            // fileInfo must be assigned before this point, because the FileInfo property reads it.
            // The format is picked from the DWG, DXF or LIN extension, or is empty for anything
            // else.
            dataSource = new DataSource
            {
                Name = FileInfo.Name,
                OriginalFilename = FileInfo.FullName,
                DataFormat = FileInfo.IsDwg() ? "AutoCAD Drawing" : FileInfo.IsDxf() ? "AutoCAD Drawing Exchange File" : FileInfo.IsLin() ? "AutoCAD Linetype File" : string.Empty
            };
        }

        /// <summary>
        /// It is the same as the other constructor, except that the caller supplies the data format
        /// string instead of having it derived from the extension.
        /// </summary>
        protected OdaFile(DataContext dataContext, string fileName, string dataFormat)
        {
            if (dataContext == null)
            {
                throw new System.ArgumentNullException("dataContext");
            }

            if (string.IsNullOrEmpty(fileName))
            {
                throw new System.ArgumentNullException("fileName");
            }

            this.dataContext = dataContext;
            fileInfo = new FileInfo(fileName);
            CRS.CoordinateSystem = Settings.Instance.CoordinateSystemKind;
            CRS.GeodeticDatum = Settings.Instance.GeodeticDatumKind;
            CRS.HeightKind = Settings.Instance.HeightKind;

            dataSource = new DataSource
            {
                Name = FileInfo.Name,
                OriginalFilename = FileInfo.FullName,
                DataFormat = dataFormat
            };
        }

        public DataContext DataContext
        {
            get
            {
                return dataContext;
            }
        }

        public DataSource DataSource
        {
            get
            {
                return dataSource;
            }
        }

        public FileInfo FileInfo
        {
            get
            {
                return fileInfo;
            }
        }

        protected static Regex InvalidCharacters
        {
            get
            {
                return invalidCharacters;
            }
        }

        protected static object SyncRoot
        {
            get
            {
                return syncRoot;
            }
        }

        protected CoordinateReferenceSystem CRS
        {
            get
            {
                return crs;
            }
        }
    }
}
