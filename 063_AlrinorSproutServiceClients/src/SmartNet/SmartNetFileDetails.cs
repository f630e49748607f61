using System;

namespace Alrinor.Sprout.Service.Clients.SmartNet
{
    /// <summary>
    /// This class contains information about the SmartNetFileDetails.
    /// </summary>
    public sealed class SmartNetFileDetails :
        ISmartNetFileInfo
    {
        /// <summary>
        /// The Smartnet file identifier.
        /// </summary>
        public int FileId { get; set; }

        /// <summary>
        /// The Smartnet file type.
        /// </summary>
        public FileType Type { get; set; }

        /// <summary>
        /// The Smartnet file name.
        /// </summary>
        public string FileName
        {
            // This property has no checks, so it can hold null or an empty name, which the
            // interface view also returns unchanged.
            get;
            set;
        }

        /// <summary>
        /// The file start time.
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// The Smartnet file size.
        /// </summary>
        public int FileSizeBytes { get; set; }

        /// <summary>
        /// Whether the Smartnet file exists.
        /// </summary>
        public bool FileExists { get; set; }

        /// <summary>
        /// The explicit interface members return the same values as the public properties, so
        /// callers see the same name and size through either view.
        /// </summary>
        string ISmartNetFileInfo.FileName
        {
            get { return this.FileName; }
        }

        /// <summary>
        /// The size is an int, so a value above int.MaxValue bytes, about 2 GB, cannot be held.
        /// </summary>
        int ISmartNetFileInfo.FileSizeBytes
        {
            get { return this.FileSizeBytes; }
        }

        /// <summary>
        /// The file type.
        /// </summary>
        public enum FileType
        {
            /// <summary>
            /// Invalid file type.
            /// </summary>
            Invalid = 0,

            /// <summary>
            /// The Zulu file type.
            /// </summary>
            Zulu
        }
    }
}
