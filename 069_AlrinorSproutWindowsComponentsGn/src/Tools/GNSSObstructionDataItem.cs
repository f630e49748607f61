/*
 * Keeps an editable list of elevation/azimuth points for one GNSS obstruction, ordered by azimuth,
 * and keeps it in step with the wrapped obstruction's ElevationAzimuth list and with a derived
 * vertex collection. Each added point goes into a private sorted list and, at the same index, into
 * the bindable Items collection. The obstruction's list is written at that index too, but only
 * while its count matches. Points are matched by azimuth alone, so no two held points share an
 * azimuth. Each held point's PropertyChanged is watched: an azimuth edit re-sorts the point, and
 * either edit rewrites its record and rebuilds Vertices.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.Tools {
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using Caliburn.Micro;

    public sealed class GNSSObstructionDataItem {
        private readonly IGNSSObstruction gnssObstruction;
        /// <summary>
        /// Holds the same points in the same order as Items, kept sorted by azimuth so FindIndex
        /// can binary-search it; each add, remove and reorder touches both lists at the same index.
        /// </summary>
        private readonly List<GNSSObstructionPointDataItem> sortedItems;
        private readonly string description;
        private readonly BindableCollection<GNSSObstructionPointDataItem> items;
        private readonly string name;
        /// <summary>
        /// Rebuilt from the wrapped obstruction after changes, not from Items.
        /// </summary>
        private readonly BindableCollection<GNSSObstructionPointDataItem> vertices;

        public GNSSObstructionDataItem(IGNSSObstruction gnssObstruction) {
            this.sortedItems = new List<GNSSObstructionPointDataItem>();
            this.items = new BindableCollection<GNSSObstructionPointDataItem>();
            this.vertices = new BindableCollection<GNSSObstructionPointDataItem>();
            this.gnssObstruction = gnssObstruction ?? throw new ArgumentNullException("Gnss Obstruction");
            this.name = gnssObstruction.Name;
            this.description = gnssObstruction.Description;
            if (gnssObstruction.ElevationAzimuth != null) {
                // The points come from the obstruction itself, so they are not written back into
                // it; Items ends up sorted by azimuth, and a point whose azimuth matches one
                // already added is dropped.
                this.AddItems(gnssObstruction.ElevationAzimuth.Select(i => new GNSSObstructionPointDataItem(i.Azimuth, i.Elevation, AngularUnit.Degree)), false, true);
            }
        }

        /// <summary>
        /// With no obstruction, CanModifyGNSSObstruction returns false, so later edits stay in this
        /// wrapper's own lists.
        /// </summary>
        public GNSSObstructionDataItem(string name, string description) {
            this.sortedItems = new List<GNSSObstructionPointDataItem>();
            this.items = new BindableCollection<GNSSObstructionPointDataItem>();
            this.vertices = new BindableCollection<GNSSObstructionPointDataItem>();
            this.name = name;
            this.description = description;
        }

        public GNSSObstructionDataItem(GNSSObstructionDataItem other) {
            this.sortedItems = new List<GNSSObstructionPointDataItem>();
            this.items = new BindableCollection<GNSSObstructionPointDataItem>();
            this.vertices = new BindableCollection<GNSSObstructionPointDataItem>();
            if (other == null) {
                throw new ArgumentNullException("Gnss Obstruction");
            }
            // The obstruction is shared rather than copied, while each point is rebuilt with new,
            // so this wrapper subscribes to its own point objects; nothing is written back because
            // the shared obstruction already holds those points.
            this.gnssObstruction = other.gnssObstruction;
            this.name = other.Name;
            this.description = other.Description;
            this.AddItems(other.sortedItems.Select(item => new GNSSObstructionPointDataItem(item)), false, true);
        }

        public string Description => this.description;
        public BindableCollection<GNSSObstructionPointDataItem> Items => this.items;
        public string Name => this.name;
        public BindableCollection<GNSSObstructionPointDataItem> Vertices => this.vertices;
        internal IGNSSObstruction GNSSObstruction => this.gnssObstruction;

        /// <summary>
        /// Public adds write the point into the obstruction (when in step) and rebuild Vertices.
        /// </summary>
        public void AddItem(GNSSObstructionPointDataItem dataItem) {
            this.AddItem(dataItem, true, true);
        }

        public void AddItems(IEnumerable<GNSSObstructionPointDataItem> dataItems) => this.AddItems(dataItems, true, true);

        public void Clear() {
            // Unsubscribes first so cleared points no longer drive this wrapper's handler.
            foreach (GNSSObstructionPointDataItem gnssObstructionPointDataItem in this.Items) {
                gnssObstructionPointDataItem.PropertyChanged -= new PropertyChangedEventHandler(this.OnDataItemPropertyChanged);
            }
            this.Items.Clear();
            this.sortedItems.Clear();
            IGNSSObstruction obstruction = this.gnssObstruction;
            if (obstruction != null) {
                // Empties the wrapped obstruction's own point list as well, not only this view.
                obstruction.ElevationAzimuth?.Clear();
            }
            // Cleared directly instead of being rebuilt through UpdateVertices.
            this.Vertices.Clear();
        }

        public bool Contains(GNSSObstructionPointDataItem dataItem) {
            return dataItem != null && this.FindIndex(dataItem) >= 0;
        }

        public bool Contains(double rawAzimuth) {
            if (!double.IsNaN(rawAzimuth)) {
                // The elevation given here has no effect, since matching compares azimuth alone.
                return this.Contains(new GNSSObstructionPointDataItem(rawAzimuth, 0, AngularUnit.Degree));
            }
            return false;
        }

        public void Remove(GNSSObstructionPointDataItem dataItem) {
            if (dataItem == null) {
                return;
            }
            // Located by azimuth through binary search, so the removed slot is the one whose
            // azimuth matches the argument's.
            int index = this.FindIndex(dataItem);
            if (index < 0) {
                return;
            }
            dataItem.PropertyChanged -= new PropertyChangedEventHandler(this.OnDataItemPropertyChanged);
            // Tested before the local lists shrink, because the check compares the obstruction's
            // count with sortedItems.
            if (this.CanModifyGNSSObstruction()) {
                this.gnssObstruction.ElevationAzimuth.RemoveAt(index);
            }
            this.sortedItems.RemoveAt(index);
            this.Items.RemoveAt(index);
            this.UpdateVertices();
        }

        private void AddItem(GNSSObstructionPointDataItem dataItem, bool updateGnssObstruction, bool updateVertices) {
            List<GNSSElevationAzimuth> list;
            int index;
            // Rejects null points, NaN coordinates and any azimuth already held within the
            // comparer's tolerance.
            if (dataItem == null || double.IsNaN(dataItem.RawAzimuth) || double.IsNaN(dataItem.RawElevation) || this.Contains(dataItem)) {
                return;
            }
            // The point is known to be absent, so BinarySearch returns the complement of the
            // insertion point; with azimuths [10, 30], adding 20 gives ~1 = -2, and ~(-2) = 1
            // places it between them.
            if ((index = this.FindIndex(dataItem)) < 0) {
                index = ~index;
            }
            this.sortedItems.Insert(index, dataItem);
            if (updateGnssObstruction) {
                IGNSSObstruction obstruction = this.gnssObstruction;
                if (obstruction == null) {
                    list = null;
                } else {
                    list = obstruction.ElevationAzimuth;
                }
                // Items has not received the point yet, so this asks whether the obstruction list
                // was in step before this add; if it was not, it is left untouched.
                if (list != null && this.gnssObstruction.ElevationAzimuth.Count == this.Items.Count) {
                    this.gnssObstruction.ElevationAzimuth.Insert(index, new GNSSElevationAzimuth(dataItem.RawElevation, dataItem.RawAzimuth));
                }
            }
            // Inserted at the same index as in sortedItems so the two lists stay aligned.
            this.Items.Insert(index, dataItem);
            dataItem.PropertyChanged += new PropertyChangedEventHandler(this.OnDataItemPropertyChanged);
            if (updateVertices) {
                this.UpdateVertices();
            }
        }

        private void AddItems(IEnumerable<GNSSObstructionPointDataItem> dataItems, bool updateGnssObstruction, bool updateVertices) {
            if (dataItems == null) {
                return;
            }
            // Notifications are suspended so bound views get one Refresh instead of one event per
            // point.
            this.Items.IsNotifying = false;
            // A point with only one NaN coordinate passes this filter, but AddItem still rejects
            // it.
            foreach (GNSSObstructionPointDataItem item in dataItems.Where(dataItem => !double.IsNaN(dataItem.RawAzimuth) || !double.IsNaN(dataItem.RawElevation))) {
                this.AddItem(item, updateGnssObstruction, false);
            }
            this.Items.IsNotifying = true;
            this.Items.Refresh();
            if (updateVertices) {
                this.UpdateVertices();
            }
        }

        /// <summary>
        /// Index-based edits of the obstruction's list are allowed only when it exists and has
        /// exactly as many entries as sortedItems, so an index in one list means the same point in
        /// the other.
        /// </summary>
        private bool CanModifyGNSSObstruction() {
            List<Alrinor.Sprout.Dom.Gnss.GNSSElevationAzimuth> list;
            IGNSSObstruction obstruction = this.gnssObstruction;
            if (obstruction == null) {
                list = null;
            } else {
                list = obstruction.ElevationAzimuth;
            }
            if (list == null) {
                return false;
            }
            return this.gnssObstruction.ElevationAzimuth.Count == this.sortedItems.Count;
        }

        /// <summary>
        /// Returns the point's index, or the bitwise complement of its insertion point when absent;
        /// it relies on sortedItems staying sorted.
        /// </summary>
        private int FindIndex(GNSSObstructionPointDataItem dataItem) => this.sortedItems.BinarySearch(dataItem, GNSSObstructionPointDataItemComparer.Instance);
        /// <summary>
        /// Item1 is passed as azimuth and Item2 as elevation, matching the argument order used in
        /// the first constructor.
        /// </summary>
        private IEnumerable<GNSSObstructionPointDataItem> GetVertices() => from v in ChartUtility.GetGNSSObstructionVertices(this.GNSSObstruction) select new GNSSObstructionPointDataItem(v.Item1, v.Item2, AngularUnit.Degree);

        private void OnDataItemPropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (sender is GNSSObstructionPointDataItem item) {
                if (string.Equals(e.PropertyName, nameof(GNSSObstructionPointDataItem.RawAzimuth))) {
                    // Searched by reference and linearly, because the changed azimuth may leave
                    // the list out of order for a binary search.
                    int index = this.sortedItems.FindIndex(i => i == item);
                    if (index == -1) {
                        return;
                    }
                    // Checks whether any other point already sits at the new azimuth; the list is
                    // scanned in full because it is not ordered again until after this check.
                    bool hasDuplicate = this.sortedItems.Any(i => i != item && GNSSObstructionPointDataItemComparer.Instance.Compare(i, item) == 0);
                    // When another point already has the new azimuth, the edit is reverted and the
                    // record and the order are left as they were.
                    if (hasDuplicate) {
                        item.Revert();
                        this.UpdateVertices();
                        return;
                    }
                    // The record is first written at the point's old index, so the move below
                    // carries the new values.
                    var elevationAzimuth = new GNSSElevationAzimuth(item.RawElevation, item.RawAzimuth);
                    if (this.CanModifyGNSSObstruction()) {
                        this.gnssObstruction.ElevationAzimuth[index] = elevationAzimuth;
                    }
                    // For example, with azimuths [10, 20, 30] and 10 changed to 25, index is 0,
                    // the sort gives [20, 25, 30], and the new index is 1.
                    this.sortedItems.Sort(GNSSObstructionPointDataItemComparer.Instance);
                    int rawAzimurthIndex = this.FindIndex(item);
                    if (rawAzimurthIndex != index) {
                        this.Items.IsNotifying = false;
                        // Items was not re-sorted, so the point is moved by hand to match
                        // sortedItems.
                        this.Items.RemoveAt(index);
                        this.Items.Insert(rawAzimurthIndex, item);
                        this.Items.IsNotifying = true;
                        this.Items.Refresh();
                        if (this.CanModifyGNSSObstruction()) {
                            // The same move is repeated on the obstruction's list so its order
                            // follows the points.
                            this.gnssObstruction.ElevationAzimuth.RemoveAt(index);
                            this.gnssObstruction.ElevationAzimuth.Insert(rawAzimurthIndex, elevationAzimuth);
                        }
                    }
                    this.UpdateVertices();
                    return;
                }

                // An elevation change leaves the order unchanged, so only the record at the same
                // index is rewritten.
                if (string.Equals(e.PropertyName, nameof(GNSSObstructionPointDataItem.RawElevation))) {
                    int index = this.sortedItems.FindIndex(i => i == item);
                    if (index < 0) {
                        return;
                    }
                    if (this.CanModifyGNSSObstruction()) {
                        this.gnssObstruction.ElevationAzimuth[index] = new GNSSElevationAzimuth(item.RawElevation, item.RawAzimuth);
                    }
                    this.UpdateVertices();
                }
            }
        }

        private void UpdateVertices() {
            // Vertices is refilled with notifications off, then refreshed once.
            this.Vertices.IsNotifying = false;
            this.Vertices.Clear();
            this.Vertices.AddRange(this.GetVertices());
            this.Vertices.IsNotifying = true;
            this.Vertices.Refresh();
        }

        private class GNSSObstructionPointDataItemComparer : IComparer<GNSSObstructionPointDataItem> {
            /// <summary>
            /// A single shared comparer instance, created on first use.
            /// </summary>
            private static readonly Lazy<GNSSObstructionPointDataItemComparer> InstanceFactory = new Lazy<GNSSObstructionPointDataItemComparer>(() => new GNSSObstructionPointDataItemComparer());

            public static GNSSObstructionPointDataItemComparer Instance => InstanceFactory.Value;

            public int Compare(GNSSObstructionPointDataItem x, GNSSObstructionPointDataItem y) {
                if (x == null) {
                    throw new ArgumentNullException("X");
                }
                if (y == null) {
                    throw new ArgumentNullException("Y");
                }
                double item = x.RawAzimuth;
                // Azimuths that MathPrecision.AlmostEqual treats as equal within 1E-09 compare as
                // 0, which makes them duplicates; elevation is never compared.
                return Alrinor.Sprout.Math.MathPrecision.AlmostEqual(x.RawAzimuth, y.RawAzimuth, 1E-09) ? 0 : item.CompareTo(y.RawAzimuth);
            }
        }
    }
}
