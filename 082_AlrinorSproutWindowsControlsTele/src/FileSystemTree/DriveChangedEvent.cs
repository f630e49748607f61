/*
 * Carries the drives added and removed by one DriveCache reload, published through its
 * EventAggregator after the initial load.
 */
using System.Collections.Generic;
using System.IO;

namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree
{
    internal class DriveChangedEvent
    {
        internal DriveChangedEvent(IList<DriveInfo> addedDrives, IList<DriveInfo> removedDrives)
        {
            this.AddedDrives = addedDrives;
            this.RemovedDrives = removedDrives;
        }

        public IList<DriveInfo> AddedDrives { get; }

        public IList<DriveInfo> RemovedDrives { get; }
    }
}
