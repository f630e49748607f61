using System;
using System.IO;

namespace Alrinor.Sprout.Service.Clients.Telematics
{
    public partial class TelematicsService
    {
        /// <summary>
        /// Writes the file at <paramref name="path"/> anew: an existing file is removed first, so nothing of it remains.
        /// </summary>
        private static void Refresh(Action<string> write, string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            write(path);
        }

        private void RaiseUserChangedEvent()
        {
            UserChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
