/*
 * Decides whether a file or folder is left out of listings: System items always, Hidden ones
 * unless showHiddenFolders is true, and names whose first and fifth characters are both '!' or
 * both 'Z'.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    using System.IO;

    public static class FileSystemFilter
    {
        public static bool IsFiltered(FileSystemInfo fileSystemItem, bool showHiddenFolders = false)
        {
            var fileAttributes = showHiddenFolders ? FileAttributes.System : FileAttributes.Hidden | FileAttributes.System;

            if (((int)fileSystemItem.Attributes & (int)fileAttributes) > 0)
            {
                return true;
            }

            // For example, "!abc!x" is filtered, and names of four characters or fewer never match
            // this rule.
            return fileSystemItem.Name.Length > 4 && ((fileSystemItem.Name[0] == '!' && fileSystemItem.Name[4] == '!') || (fileSystemItem.Name[0] == 'Z' && fileSystemItem.Name[4] == 'Z'));
        }
    }
}
