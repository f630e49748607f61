namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager
{
    using Alrinor.Sprout.Data;
    using Properties;

    /// <summary>
    /// Data exporter for GNSS obstructions to Txt file
    /// </summary>
    internal sealed class GNSSObstructionTxtDataExport : GNSSObstructionDataExport
    {
        #region Implementation of IDataExport

        /// <inheritdoc/>
        public override string DisplayName => Resources.Export_GNSSObstructions_Format_Txt;

        /// <inheritdoc/>
        public override string Name => "ObstructionTxtData";

        /// <inheritdoc/>
        public override int OrderIndex => 51;

        /// <inheritdoc/>
        public override SupportedFileType[] SupportedFileTypes =>
            new[] { new SupportedFileType(Resources.Export_GNSSObstructions_Format_Txt, "obstxt") };

        #endregion Implementation of IDataExport
    }
}
