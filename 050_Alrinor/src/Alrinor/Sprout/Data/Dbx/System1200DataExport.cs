/*
 * Registers a DBX export named "System1200" with order index 1 and a localized display name,
 * offering a single ".xcf" file type. It differs from the base only by writing every job file into
 * one folder.
 */
using Alrinor.Exchange.Services.ServiceInterface;
using Alrinor.Sprout;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Media;
using NLog;

namespace Alrinor.Sprout.Data.Dbx
{
    [SproutDataExportAttribute(ExportName, 1)]
    public class System1200DataExport : DbxDataExport
    {
        private const string ExportName = "System1200";

        public override int OrderIndex => 1;

        public override string Name => System1200DataExport.ExportName;

        public override string DisplayName => resourceManager.GetString("SupportedFileType_System1200_Dbx");

        public override SupportedFileType[] SupportedFileTypes
        {
            get
            {
                return new SupportedFileType[1] { new SupportedFileType(resourceManager.GetString("SupportedFileType_System1200_Dbx"), ".xcf") };
            }
        }

        /// <summary>
        /// With false, the per-item exporters create every DBX file directly in the export folder
        /// instead of in named subfolders.
        /// </summary>
        public override bool ShouldCreateDirectoryForEachJob => false;
    }
}
