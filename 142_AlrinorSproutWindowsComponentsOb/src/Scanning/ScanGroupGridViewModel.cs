/*
 * Grid row view model mirroring a ScanGroup: UpdateScanGroup passes the new object to the
 * inherited ReplaceDomainObject, and the OnReplaceDomainObject override copies its label, date,
 * description, scan count and summed point count into this object. All setters are private, so
 * those values change only there.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Scanning
{
    internal sealed partial class ScanGroupGridViewModel : DomainItemViewModel
    {
        private DateTime dateTime;
        private string description;
        private int scanCount;
        private long totalPoints;

        #region DateTime

        public override DateTime DateTime
        {
            get { return dateTime; }
        }

        #endregion

        #region Description

        public string Description
        {
            get => description;
            private set
            {
                if (Equals(description, value)) return;
                Set(ref description, value);
            }
        }

        #endregion

        #region ScanCount

        public int ScanCount
        {
            get => scanCount;
            private set
            {
                if (Equals(scanCount, value)) return;
                Set(ref scanCount, value);
            }
        }

        #endregion

        #region TotalPoints

        public long TotalPoints
        {
            get => totalPoints;
            private set
            {
                if (Equals(totalPoints, value)) return;
                Set(ref totalPoints, value);
            }
        }

        #endregion

        #region UpdateScanGroup

        public void UpdateScanGroup(ScanGroup modifiedScanGroup)
        {
            ReplaceDomainObject(modifiedScanGroup, modifiedScanGroup.Representation());
        }

        protected override void OnReplaceDomainObject(Model.IDomainObject oldObject, Model.IDomainObject newObject)
        {
            // The cast throws InvalidCastException for a non-ScanGroup; running it first means the
            // properties already hold new values when the base method runs.
            SetScanGroup((ScanGroup) newObject);
            base.OnReplaceDomainObject(oldObject, newObject);
        }

        private void SetScanGroup(ScanGroup scanGroup)
        {
            Sorting = scanGroup.Representation().Label;

            // Written straight to the field because DateTime is a get-only override, so no Set
            // call happens here.
            dateTime = scanGroup.DateTime;

            Description = scanGroup.Description;
            ScanCount = scanGroup.Scans.Count;
            // OfType keeps only PointCloud shapes and drops nulls: scans of 100 and 250 points
            // plus a non-point-cloud scan give 350; none gives 0.
            TotalPoints = scanGroup.Scans.Select(s => s.Shape).OfType<PointCloud>().Sum(pointCloud => pointCloud.PointCount);
        }

        #endregion
    }
}
