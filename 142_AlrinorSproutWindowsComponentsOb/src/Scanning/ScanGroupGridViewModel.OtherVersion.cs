/*
 * Gives grid rows for a scan group: its description, scan count, a date and a point total. The
 * date and the total come from GetScans, while ScanCount counts Group.Scans directly.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Measurement;
using Alrinor.Sprout.UI;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Scanning
{
    internal partial class ScanGroupGridViewModel : DomainItemViewModel
    {
        #region Properties

        /// <summary>
        /// Uses the first scan's DateTime when GetScans yields any scan; otherwise falls back to
        /// the group's own DateTime.
        /// </summary>
        public DateTime DateTime { get { return this.GetScans().Any() ? this.GetScans().First().DateTime : this.Group.DateTime; } }

		public string Description => this.Group.Description;
		
		public int ScanCount => this.Group.Scans.Count;

		public long TotalPoints => this.GetScans().Select(s => s.Shape).Sum(shape => shape.PointCount);

        #endregion
    }
}
