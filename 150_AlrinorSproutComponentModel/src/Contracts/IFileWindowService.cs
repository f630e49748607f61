namespace Alrinor.Sprout.ComponentModel.Contracts
{
    /// <summary>
    /// Provides a file window service.
    /// </summary>
    public interface IFileWindowService
    {
        /// <summary>
        /// Returns whether a file was chosen; fileName carries the selection.
        /// </summary>
        bool OpenFileDialog(string initDirectory, string filter, out string fileName);

        /// <summary>
        /// Directory and file name go in as the start values and come back as the chosen ones.
        /// </summary>
        void OpenSaveAsDialog(ref string directory, ref string fileName, string fileFilter);
    }
}
