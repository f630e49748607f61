/*
 * Opens antenna information files and imports their contents into a DataContext. Both constructors
 * are private, so instances come only from the static Open methods, which check the path first.
 * Each Import method builds a new AntInfoImport over the given context and this file, runs one
 * import, and disposes the importer before returning its ImportResult.
 */
using Alrinor.Sprout.Dom.Gnss;
using System;
using System.Collections.Generic;
using System.IO;

namespace Alrinor.Sprout.Data.AntInfo
{
    internal sealed partial class AntInfoFile : AntInfoFileBase, IAntInfoFile
    {
        #region Constants
        internal const string JapanSurveyingInstrumentsManufactorsAssociationFileName = "JSIM_ANT.001";
        internal const string JapanSurveyingInstrumentsManufactorsAssociationAgencyName = "JSIMA";
        internal const string AntInfoAgencyName = "ANTINFO";
        #endregion Constants

        #region Constructors

        private AntInfoFile(string fileName, DirectoryInfo directoryInfo): base(fileName, directoryInfo)
        {
        }

        private AntInfoFile(FileInfo fileInfo): base(fileInfo)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The base constructor rejects a FileInfo whose file does not exist with
        /// ArgumentException.
        /// </summary>
        public static IAntInfoFile Open(FileInfo fileInfo)
        {
            if (fileInfo == null)
            {
                throw new ArgumentNullException("fileInfo");
            }

            return new AntInfoFile(fileInfo);
        }

        /// <summary>
        /// A null or empty name throws ArgumentNullException. File.GetAttributes throws for a path
        /// that does not exist. A directory path gives ArgumentException, so only an existing file
        /// reaches the constructor.
        /// </summary>
        public static IAntInfoFile Open(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if ((System.IO.File.GetAttributes(fileName) & System.IO.FileAttributes.Directory) != 0)
            {
                throw new ArgumentException("Filename required", "fileName");
            }

            var fileInfo = new FileInfo(fileName);

            if (fileInfo == null)
            {
                throw new ArgumentNullException("fileInfo");
            }

            return new AntInfoFile(fileInfo);
        }
        
        /// <summary>
        /// Applies the same checks as Open(string), then forwards to the GetPreview(FileInfo)
        /// overload, which builds the dictionary.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> GetPreview(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if ((System.IO.File.GetAttributes(fileName) & System.IO.FileAttributes.Directory) != 0)
            {
                throw new ArgumentException("Filename required", "fileName");
            }

            return GetPreview(new FileInfo(fileName));
        }

        /// <summary>
        /// Each call makes its own AntInfoImport, so no importer state carries over from one call
        /// to the next.
        /// </summary>
        public ImportResult Import(DataContext context)
        {
            using (var antInfoImport = new AntInfoImport(context, this))
            {
                return antInfoImport.Import();
            }
        }
        
        /// <summary>
        /// The overloads differ only in the antenna list and agency they hand on to
        /// AntInfoImport.ImportGNSSAntenna.
        /// </summary>
        public ImportResult ImportGNSSAntenna(DataContext context, IList<IGNSSAntenna> gnssAntennas, string agency)
        {
            using (var antInfoImport = new AntInfoImport(context, this))
            {
                return antInfoImport.ImportGNSSAntenna(gnssAntennas, agency);
            }
        }

        public ImportResult ImportGNSSAntenna(DataContext context, IList<IGNSSAntenna> gnssAntennas)
        {
            using (var antInfoImport = new AntInfoImport(context, this))
            {
                return antInfoImport.ImportGNSSAntenna(gnssAntennas);
            }
        }

        public ImportResult ImportGNSSAntenna(DataContext context)
        {
            using(var antInfoImport = new AntInfoImport(context, this))
            {
                return antInfoImport.ImportGNSSAntenna();
            }
        }

        #endregion Methods
    }
}
