/*
 * Registers a DBX export named "SmartWorx" with order index 0 and a localized display name,
 * offering a single file type with the ".xcf" extension; it keeps the base behaviour of creating
 * one subfolder per exported job.
 */
using Alrinor.Exchange.Services.ServiceInterface;
using Alrinor.Sprout;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Media;
using NLog;

namespace Alrinor.Sprout.Data.Dbx
{
    /// <summary>
    /// The order passed to the attribute matches OrderIndex.
    /// </summary>
    [SproutDataExportAttribute(ExportName, 0)]
    public class SmartWorxDataExport : DbxDataExport
    {
        private const string ExportName = "SmartWorx";

        public override int OrderIndex => 0;

        public override string Name => SmartWorxDataExport.ExportName;

        public override string DisplayName => resourceManager.GetString("SupportedFileType_SmartWorx_Captivate_Dbx");

        public override SupportedFileType[] SupportedFileTypes
        {
            get
            {
                // A new array is built on each read, so callers can modify it without affecting
                // later reads.
                return new SupportedFileType[1] { new SupportedFileType(resourceManager.GetString("SupportedFileType_SmartWorx_Captivate_Dbx"), ".xcf") };
            }
        }
    }
}
