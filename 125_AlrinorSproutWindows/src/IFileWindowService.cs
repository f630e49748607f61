namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// The file window service's contract interface.
    /// </summary>
    public interface IFileWindowService
    {
        /// <summary>
        /// Opens the file dialog.
        /// </summary>
        /// <param name="initDirectory">The init directory.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>Return True if a valid filename is returned, otherwise false.</returns>
        bool OpenFileDialog(string initDirectory, string filter, out string fileName);

        /// <summary>
        /// Opens the save as dialog.
        /// </summary>
        /// <param name="directory">The directory.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="fileFilter">The file filter.</param>
        void OpenSaveAsDialog(ref string directory, ref string fileName, string fileFilter);
    }
}
