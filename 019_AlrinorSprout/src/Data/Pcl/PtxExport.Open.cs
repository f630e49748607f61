namespace Alrinor.Sprout.Data.Pcl
{
    internal sealed partial class PtxExport
    {
        /// <summary>
        /// Opens the PTX file through the native writer.
        /// </summary>
        public PtxExport(string fileName)
        {
            PclNativeFile.OpenWriter(fileName);
        }
    }
}
