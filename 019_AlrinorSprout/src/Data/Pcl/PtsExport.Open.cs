namespace Alrinor.Sprout.Data.Pcl
{
    internal sealed partial class PtsExport
    {
        /// <summary>
        /// Opens the PTS file through the native writer; points are written in the given linear scale.
        /// </summary>
        public PtsExport(string fileName, double scale)
        {
            this.scale = scale;
            PclNativeFile.OpenWriter(fileName);
        }
    }
}
