/*
 * Registers an ASC variant of the GNSS obstruction export, giving it a localized display name, the
 * short name "ASC", a sort position of 52 and one file type filter for ".asc" files.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager
{
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Windows.Components.Tools.Properties;

    internal sealed class GNSSObstructionAsciiDataExport
        : GNSSObstructionDataExport
    {
        public override string DisplayName
        {
            get
            {
                return Resources.Export_GNSSObstructions_Format_Asc;
            }
        }

        public override string Name
        {
            get
            {
                return "ASC";
            }
        }

        public override int OrderIndex
        {
            get
            {
                return 52;
            }
        }

        public override SupportedFileType[] SupportedFileTypes
        {
            get
            {
                // Each read builds a new array, and the filter reuses the display-name resource as
                // its label.
                return new[]
                           {
                               new SupportedFileType(Resources.Export_GNSSObstructions_Format_Asc, ".asc")
                           };
            }
        }
    }
}
