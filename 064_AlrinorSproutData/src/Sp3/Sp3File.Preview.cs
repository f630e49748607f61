namespace Alrinor.Sprout.Data.Sp3
{
    using System.Collections.Generic;
    using System.IO;
    using Alrinor.Sprout.Utility;

    internal sealed partial class Sp3File
    {
        /// <summary>
        /// File name and size of an SP3 file, for display before import.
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
