namespace Alrinor.Sprout.Data.Oda
{
    /// <summary>
    /// File patterns and unique names of the drawing exports.
    /// </summary>
    internal static class Constants
    {
        internal const string DwgExtension = "*.dwg";

        internal const string DxfExtension = "*.dxf";

        internal const string Oda_Dwg_ExportDataConfig = "OdaDwgExport";

        internal const string Oda_Dxf_ExportDataConfig = "OdaDxfExport";
    }
}
