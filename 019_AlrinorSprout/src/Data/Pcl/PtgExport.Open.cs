namespace Alrinor.Sprout.Data.Pcl
{
    internal sealed partial class PtgExport
    {
        /// <summary>
        /// Opens the PTG file through the native writer.
        /// </summary>
        public PtgExport(string fileName)
        {
            PclNativeFile.OpenWriter(fileName);
        }
    }
}
