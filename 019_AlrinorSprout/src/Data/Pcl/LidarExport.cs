namespace Alrinor.Sprout.Data.Pcl
{
    /// <summary>
    /// Represents the LAS/LAZ export handler; the file is written by the native writer.
    /// </summary>
    internal sealed class LidarExport : PclExport
    {
        public LidarExport(string fileName, bool compressed, double scale, int unitEpsg)
        {
            PclNativeFile.OpenWriter(fileName);
        }
    }
}
