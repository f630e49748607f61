using System;

namespace Alrinor.Sprout.Data.Pcl
{
    /// <summary>
    /// Represents the export of scans to a stream server; the stream is written by the native writer.
    /// </summary>
    internal sealed class JetStreamExport : IDisposable
    {
        private readonly string target;

        public JetStreamExport(string licenseServerHosts, string hostname, int port)
        {
            target = hostname + ":" + port;
        }

        public void Export(DataContext context, string storage, string project, string projectId)
        {
            PclNativeFile.OpenWriter(target + "/" + storage + "/" + project);
        }

        public void Dispose()
        {
        }
    }
}
