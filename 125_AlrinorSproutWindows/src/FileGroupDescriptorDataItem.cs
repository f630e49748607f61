/*
 * Immutable description of one entry in a file group descriptor: the data object it came from, its
 * name, its position in the group and whether it is a directory. DataObjectFileExtractor uses
 * DataObject and DataIndex to fetch the entry's contents and returns null for entries marked as
 * directories.
 */
using System;
using System.Windows;

namespace Alrinor.Sprout.Windows
{
    public class FileGroupDescriptorDataItem
    {
        private readonly string fileName;

        private readonly int dataIndex;

        private readonly bool isDirectory;

        private readonly IDataObject dataObject;

        public FileGroupDescriptorDataItem(IDataObject dataObject, string fileName, int dataIndex, bool isDirectory = false)
        {
            // A null data object throws; a null file name is accepted.
            this.dataObject = dataObject ?? throw new ArgumentNullException(nameof(dataObject));
            this.fileName = fileName;
            this.dataIndex = dataIndex;
            this.isDirectory = isDirectory;
        }

        public int DataIndex
        {
            get
            {
                return this.dataIndex;
            }
        }

        public IDataObject DataObject
        {
            get
            {
                return this.dataObject;
            }
        }

        public string FileName
        {
            get
            {
                return this.fileName;
            }
        }

        public bool IsDirectory
        {
            get
            {
                return this.isDirectory;
            }
        }
    }
}
