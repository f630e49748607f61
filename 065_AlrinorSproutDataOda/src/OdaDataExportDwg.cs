namespace Alrinor.Sprout.Data.Oda
{
    using Alrinor.Sprout.Data.Oda.Properties;
    using Teigha.TD;

    /// <summary>
    /// Data export to AutoCAD 2007 DWG format using the ODA SDK.
    /// </summary>
    [SproutDataExport("AutoCAD 2007 - (*.dwg)", 1)]
    internal sealed class OdaDataExportDwg : OdaDataExport
    {
        /// <summary>
        /// Holds the supported file types.
        /// </summary>
        private static readonly SupportedFileType[] SupportedFileTypesInternal = new[] { new SupportedFileType(Resources.SupportedFileTypeDwg, Constants.DwgExtension) };

        #region Properties

        /// <summary>
        /// Gets the name to display to users.
        /// </summary>
        /// <value>The name to display to users.</value>
        public override string DisplayName
        {
            get
            {
                return Resources.ExportFormat_AutoCad_Dwg;
            }
        }

        /// <summary>
        /// The unique name of the data export.
        /// </summary>
        public override string Name
        {
            // Must stay distinct from the DXF export's name, since both are exported under this
            // unique name.
            get { return Constants.Oda_Dwg_ExportDataConfig; }
        }

        /// <summary>
        /// Gets the ordering index.
        /// </summary>
        /// <value>The ordering index.</value>
        public override int OrderIndex
        {
            get
            {
                // DXF returns 12 and DWG 13, so if lists sort by this index ascending, DXF comes
                // just before DWG; changing either value reorders them.
                return 13;
            }
        }

        /// <summary>
        /// Gets the supported file types.
        /// </summary>
        /// <value>The supported file types.</value>
        public override SupportedFileType[] SupportedFileTypes
        {
            // The same static array is returned on every call, so changing an element changes what
            // every later caller sees.
            get
            {
                return SupportedFileTypesInternal;
            }
        }

        /// <summary>
        /// Gets the specific data format name that is to be passed to IDrawing.Save.
        /// </summary>
        /// <value>The specific data format name that is to be passed to IDrawing.Save.</value>
        protected override string DataFormat
        {
            get
            {
                // Must agree with SaveType below; this string and kDwg both select DWG, and a
                // mismatch would send one format name with the other file type.
                return "DWG";
            }
        }

        /// <summary>
        /// Gets the file format that is to be used in IDrawing.Save.
        /// </summary>
        /// <value>The file format that is to be used in IDrawing.Save.</value>
        protected override SaveType SaveType
        {
            get
            {
                // Must stay in step with DataFormat and the .dwg extension in SupportedFileTypes.
                return SaveType.kDwg;
            }
        }
        #endregion
    }
}
