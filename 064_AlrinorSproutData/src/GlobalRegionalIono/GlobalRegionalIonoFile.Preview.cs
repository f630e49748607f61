namespace Alrinor.Sprout.Data.GlobalRegionalIono
{
    using System.Collections.Generic;
    using System.IO;
    using Alrinor.Sprout.Utility;

    internal sealed partial class GlobalRegionalIonoFile
    {
        /// <summary>
        /// File name and size of an ionosphere model file, for display before import.
        /// </summary>
        public static Dictionary<string, string> GetPreview(FileInfo fileInfo)
        {
            return new Dictionary<string, string>
            {
                { "FileDetailKey_FileName", fileInfo.Name },
                { "FileDetailKey_Size", FileSizeConverter.ToDisplayString(fileInfo.Length) }
            };
        }
    }
}
