namespace Alrinor.Sprout.Data.Pcl
{
    /// <summary>
    /// Represents the .bririvo export handler; the file is written by the native writer.
    /// </summary>
    internal sealed class BririvoExport : PclExport
    {
        public BririvoExport(string licenseServerHosts, string fileName, string project, string projectId)
        {
            PclNativeFile.OpenWriter(fileName);
        }
    }
}
