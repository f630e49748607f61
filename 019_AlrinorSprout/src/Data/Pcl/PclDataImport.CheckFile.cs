using System;
using System.IO;
using System.Linq;

namespace Alrinor.Sprout.Data.Pcl
{
    internal sealed partial class PclDataImport
    {
        /// <summary>
        /// A file is supported when its extension is one of <see cref="SupportedFileTypes"/>.
        /// </summary>
        public CheckFileResult CheckFile(string fullPath)
        {
            string extension = Path.GetExtension(fullPath);
            bool supported = SupportedFileTypes.Any(t => t.ContainsExtension(extension));
            return new CheckFileResult(this, name, supported);
        }
    }
}
