#region using

using System;
using System.Resources;
using Alrinor.Sprout.Workspace;

#endregion

namespace Alrinor.Sprout.Data.Pcl
{
    /// <summary>
    /// Base of the point-cloud data exports: one file per export, written through <see cref="PclFile"/>.
    /// </summary>
    internal abstract class PclDataExport : IDataExport
    {
        #region Static Fields

        protected static readonly ResourceManager ResourceManager =
            new ResourceManager( "Alrinor.Sprout.Data.Pcl.Properties.Resources", typeof( PclDataExport ).Assembly );

        protected static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion

        #region IDataExport Members

        public abstract string Name { get; }

        public abstract int OrderIndex { get; }

        public abstract string DisplayName { get; }

        public abstract int Version { get; }

        public abstract SupportedFileType[] SupportedFileTypes { get; }

        public abstract ExportResult ExportCatalog( string fileName, string folder, DataContext context );

        public bool IsFixFilename
        {
            get { return false; }
        }

        public string PredefinedFilename
        {
            get { return null; }
        }

        public DataExportFileOverwritingDescriptor OverwritingDescriptor
        {
            get { return DataExportFileOverwritingDescriptor.SingleFile; }
        }

        public string[] DependentFileExtensions
        {
            get { return new string[ 0 ]; }
        }

        public bool SupportsMultithreading
        {
            get { return false; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Whether the catalog holds any object of the given types.
        /// </summary>
        protected static bool AnyExportableTypes( IPersistenceCatalog catalog, Type[] types )
        {
            using ( var unit = catalog.BeginRead() )
            {
                return unit.Any( types );
            }
        }

        #endregion
    }
}
