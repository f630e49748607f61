namespace Alrinor.Sprout.Data.Oda
{
    using Alrinor.Sprout.Data.Oda.Properties;
    using Teigha.TD;

    /// <summary>
    /// Data export to AutoCAD 2007 DXF format using the ODA SDK.
    /// </summary>
    [SproutDataExport("AutoCAD 2007 - (*.dxf)", 1)]
    internal sealed class OdaDataExportDxf : OdaDataExport
    {
        /// <summary>
        /// Holds the supported file types.
        /// </summary>
        private static readonly SupportedFileType[] SupportedFileTypesInternal = new[] { new SupportedFileType(Resources.SupportedFileTypeDxf, Constants.DxfExtension) };

        #region Properties

        /// <summary>
        /// Gets the name to display to users.
        /// </summary>
        /// <value>The name to display to users.</value>
        public override string DisplayName
        {
            get
            {
                return Resources.ExportFormat_AutoCad_Dxf;
            }
        }

        /// <summary>
        /// The unique name of the data export.
        /// </summary>
        public override string Name
        {
            // Must differ from the DWG export's name so the two formats stay separate.
            get { return Constants.Oda_Dxf_ExportDataConfig; }
        }

        /// <summary>
        /// Gets the ordering index.
        /// </summary>
        /// <value>The ordering index.</value>
        public override int OrderIndex
        {
            get
            {
                // One less than the DWG export's 13, so if lists sort by this index ascending, DXF
                // appears first.
                return 12;
            }
        }

        /// <summary>
        /// Gets the supported file types.
        /// </summary>
        /// <value>The supported file types.</value>
        public override SupportedFileType[] SupportedFileTypes
        {
            // One shared static array is returned to every caller, so writes into it affect all
            // later reads.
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
                // Pairs with SaveType.kDxf below; the two must name the same format.
                return "DXF";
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
                // Must match DataFormat and the .dxf extension listed in SupportedFileTypes.
                return SaveType.kDxf;
            }
        }
        #endregion
    }
}
