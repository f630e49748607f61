namespace Alrinor.Sprout.Data.Pcl
{
    /// <summary>
    /// Represents the PLY export handler; the file is written by the native writer.
    /// </summary>
    internal sealed class PlyExport : PclExport
    {
        public PlyExport(string fileName)
        {
            PclNativeFile.OpenWriter(fileName);
        }
    }
}
