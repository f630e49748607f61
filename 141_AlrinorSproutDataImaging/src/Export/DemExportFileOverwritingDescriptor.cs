/*
 * Reports whether a DEM export would overwrite existing files by looking in the target folder for
 * a .tif named after each filtered surface's feature id. One shared instance, built on first use,
 * is reached through Instance, and Clear is not supported.
 */
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Data.Imaging.Export
{
    using System;
    using System.Linq;

    using Alrinor.Sprout.Dom.Features;
    using System.IO;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Data;

    sealed class DEMExportFileOverwritingDescriptor : DataExportFileOverwritingDescriptor
    {
        private DEMExportFileOverwritingDescriptor() { }

        public static DEMExportFileOverwritingDescriptor Instance
        {
            get
            {
                return InstanceField.Value;
            }
        }
        
        public override DataExportFileOverwritingKind CheckFileOverwriting(string fileName, string folder, DataContext context)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }
            if (folder == null)
            {
                throw new ArgumentNullException(nameof(folder));
            }
            // fileName is only null-checked; the target names come from the surfaces. ToList fixes
            // the filtered set before any file is probed.
            foreach (var surface in context.GetFiltered(context.QueryCache.Surfaces).ToList())
            {
                // A surface with FeatureId 42 in folder out maps to out/42.tif, and the first such
                // file found ends the scan with MainFile.
                if (File.Exists(Path.Combine(folder, surface.FeatureId + ".tif")))
                {
                    return DataExportFileOverwritingKind.MainFile;
                }
            }
            // NoFile is returned when no target file exists yet.
            return DataExportFileOverwritingKind.NoFile;
        }

        public override void Clear(string fileName, string folder)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Lazy in its default mode builds the instance once, thread-safely, on the first read of
        /// Instance.
        /// </summary>
        private static readonly Lazy<DEMExportFileOverwritingDescriptor> InstanceField = new Lazy<DEMExportFileOverwritingDescriptor>(() => new DEMExportFileOverwritingDescriptor());
    }
}
