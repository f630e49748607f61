// Stand-in for the maker's temporary-folder helper (EVRILIX UAV helper library, not in the repo).
using System;
using System.IO;

namespace EVRILIX.UAV.GenericHelpers
{
    /// <summary>A folder that exists from Create() until Dispose(), which deletes it with its contents.</summary>
    public class TemporaryStorage : IDisposable
    {
        public TemporaryStorage(string path) { Path = path; }

        public string Path { get; }

        public bool Create()
        {
            try { Directory.CreateDirectory(Path); return true; }
            catch (Exception) { return false; }
        }

        public void Dispose()
        {
            if (Directory.Exists(Path))
                Directory.Delete(Path, true);
        }
    }
}
