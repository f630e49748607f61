/*
 * Models one revision of a point cloud as an ordered list of slices plus summary data: flags,
 * bounding box, a raw transform, intensity and SNR ranges, color range and grid index ranges. The
 * two Create factories build a revision and feed each slice through AddSlice. AddSlice grows the
 * stored box and keeps the point and memory totals current. Several values are cached lazily in
 * non-serialized nullable fields and rebuilt on first read: point count, total memory, the inverse
 * raw transform and the raw bounding box. Loading is delegated to each slice, either sequentially,
 * started asynchronously, or in parallel for larger lists.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Pcl.Shapes {
    /// <summary>
    /// Point cloud consists of a series of revisions. Each revision internally consists of an ordered list of slices.
    /// Each slice is a record of points stored in a serialized format that in turn consist of a series of attribute lists.
    /// For example the x attribute of each point in the slice is listed.
    /// </summary>
    [Serializable]
    public sealed class PointCloudRevision : PointCloudShape, IPointCloudRevision, IEquatable<IPointCloudRevision> {
        /// <summary>
        /// Unique id for the instance, set to a fresh GUID string by the constructor. Each
        /// DataMember Name is the key under which the data contract serializer stores the field, so
        /// changing a Name changes the stored form.
        /// </summary>
        [DataMember(Name = "x")] private String xid;
        /// <summary>
        /// Slices in insertion order; the order matters for Equals and for DetachSlices, which both
        /// walk the list by index.
        /// </summary>
        [DataMember(Name = "s")] private List<PointCloudSlice> slices;
        /// <summary>
        /// Bit set tested by the Has* properties; Create may add HasIntensity and HasSnr to the
        /// flags copied from the creation data.
        /// </summary>
        [DataMember(Name = "flg")] private PointCloudFlags flags;
        [DataMember(Name = "sf")] private PointCloudSourceFormat sourceFormat;
        /// <summary>
        /// Stored box. The constructor sets it to UndefinedBox, Create copies it from the creation
        /// data, and AddSlice grows it. ExtendBoundingBox places it in the scene through Transform.
        /// </summary>
        [DataMember(Name = "aab")] private AxisAlignedBox boundingBox;
        /// <summary>
        /// Cache for RawBoundingBox; not persisted, so it is rebuilt on first read.
        /// </summary>
        [NonSerialized] private Nullable<AxisAlignedBox> rawBoundingBox;
        /// <summary>
        /// Runtime placement transform, not persisted; while null, Transform reports the identity
        /// matrix.
        /// </summary>
        [NonSerialized] private Nullable<Matrix4D> transform;
        /// <summary>
        /// Persisted transform; it is only assigned in the constructor (identity) and in Create.
        /// </summary>
        [DataMember(Name = "rtrf")] private Matrix4D rawTransform;
        /// <summary>
        /// Cache for the inverse of rawTransform, filled on first read of RawTransformInverse.
        /// </summary>
        [NonSerialized] private Nullable<Matrix4D> rawTransformInverse;
        /// <summary>
        /// NaN in these four doubles means no value; the constructor sets NaN, and Create
        /// overwrites only with usable numbers.
        /// </summary>
        [DataMember(Name = "mini")] private double minIntensity;
        [DataMember(Name = "maxi")] private double maxIntensity;
        [DataMember(Name = "minsnr")] private double minSnr;
        [DataMember(Name = "maxsnr")] private double maxSnr;
        /// <summary>
        /// Color range is optional; null means the revision has no recorded range.
        /// </summary>
        [DataMember(Name = "minc")] private Nullable<Color> minColor;
        [DataMember(Name = "maxc")] private Nullable<Color> maxColor;
        /// <summary>
        /// Grid index bounds; ColumnCount and RowCount are null unless both ends of their pair are
        /// set.
        /// </summary>
        [DataMember(Name = "minci")] private Nullable<int> minColumnIndex;
        [DataMember(Name = "maxci")] private Nullable<int> maxColumnIndex;
        [DataMember(Name = "minri")] private Nullable<int> minRowIndex;
        [DataMember(Name = "maxri")] private Nullable<int> maxRowIndex;
        /// <summary>
        /// Lazy totals over all slices. AddSlice only adds to them once they hold a value, so a
        /// first read always sums the full list.
        /// </summary>
        [NonSerialized] private Nullable<long> pointCount;
        [NonSerialized] private Nullable<long> totalMemory;
        /// <summary>
        /// Not persisted; holds whatever the internal ColorSchema setter last stored, which is
        /// never null.
        /// </summary>
        [NonSerialized] private PointCloudColorSchema colorSchema;

        /// <summary>
        /// Returns the GUID string made by the constructor. Equals does not compare it.
        /// </summary>
        public String Id => xid;

        /// <summary>
        /// <see cref="IPointCloudRevision.BoundingBox"/>
        /// </summary>
        public AxisAlignedBox BoundingBox {
            // Delegates to GetBoundingBox from the base shape rather than returning the stored
            // boundingBox field directly.
            get { return GetBoundingBox(); }
        }

        /// <summary>
        ///     <see cref="IPointCloudRevision.RawBoundingBox"/>
        /// </summary>
        public AxisAlignedBox RawBoundingBox {
            get {
                // Computed once by mapping the stored box's Min and Max corners through the
                // inverse raw transform. For a raw transform that translates by (10,0,0), a stored
                // Min of (10,0,0) becomes (0,0,0). The cache is not reset when AddSlice later
                // grows boundingBox, so the value reflects the box at the time of the first read.
                if (!rawBoundingBox.HasValue) {
                    var inverseTransform = RawTransformInverse;
                    rawBoundingBox = new AxisAlignedBox(Vector3D.Transform(boundingBox.Min, inverseTransform),
                                                        Vector3D.Transform(boundingBox.Max, inverseTransform));
                }

                return rawBoundingBox.Value;
            }
        }

        /// <summary>
        /// <see cref="IPointCloudRevision.Transform"/>
        /// </summary>
        public Matrix4D Transform {
            get {
                // A null field stands for "not set"; the identity matrix is returned so callers
                // can always multiply by the result.
                if (transform.HasValue) {
                    return transform.Value;
                }

                return Matrix4D.Identity;
            }

            set { this.transform = value; }
        }

        /// <summary>
        /// <see cref="IPointCloudRevision.RawTransform"/>
        /// </summary>
        public Matrix4D RawTransform { get { return rawTransform; } }

        /// <summary>
        /// <see cref="IPointCloudRevision.RawTransformInverse"/>
        /// </summary>
        public Matrix4D RawTransformInverse {
            get {
                // Inverted once and kept. The constructor and Create are the only places that
                // assign rawTransform, and both run before any read.
                if (!rawTransformInverse.HasValue) {
                    rawTransformInverse = Matrix4D.Invert(rawTransform);
                }

                return rawTransformInverse.Value;
            }
        }

        /// <summary>
        /// <see cref="IPointCloudRevision.HasColor"/>
        /// </summary>
        public Boolean HasColor {
            // Each Has* property tests one bit of flags. The U1 marshalling returns the Boolean as
            // a single byte to native callers.
            [return: MarshalAs(UnmanagedType.U1)] get { return (flags & PointCloudFlags.HasColor) != 0; }
        }

        /// <summary>
        /// <see cref="IPointCloudRevision.HasIntensity"/>
        /// </summary>
        public Boolean HasIntensity {
            [return: MarshalAs(UnmanagedType.U1)] get { return (flags & PointCloudFlags.HasIntensity) != 0; }
        }

        /// <summary>
        /// <see cref="IPointCloudRevision.HasSnr"/>
        /// </summary>
        public Boolean HasSnr {
            [return: MarshalAs(UnmanagedType.U1)] get { return (flags & PointCloudFlags.HasSnr) != 0; }
        }

        /// <summary>
        /// <see cref="IPointCloudRevision.HasGridIndex"/>
        /// </summary>
        public Boolean HasGridIndex {
            [return: MarshalAs(UnmanagedType.U1)] get { return (flags & PointCloudFlags.HasGridIndex) != 0; }
        }

        /// <summary>
        /// <see cref="IPointCloudRevision.SourceFormat"/>
        /// </summary>
        public PointCloudSourceFormat SourceFormat { get { return sourceFormat; } }

        /// <summary>
        /// <see cref="IPointCloudRevision.MinIntensity"/>
        /// </summary>
        public double MinIntensity { get { return minIntensity; } }

        /// <summary>
        /// <see cref="IPointCloudRevision.MaxIntensity"/>
        /// </summary>
        public double MaxIntensity { get { return maxIntensity; } }

        /// <summary>
        /// <see cref="IPointCloudRevision.MinSnr"/>
        /// </summary>
        public double MinSnr { get { return minSnr; } }

        /// <summary>
        /// <see cref="IPointCloudRevision.MaxSnr"/>
        /// </summary>
        public double MaxSnr { get { return maxSnr; } }

        /// <summary>
        /// <see cref="IPointCloudRevision.MinColor"/>
        /// </summary>
        public Color? MinColor { get { return minColor; } }

        /// <summary>
        /// <see cref="IPointCloudRevision.MaxColor"/>
        /// </summary>
        public Color? MaxColor { get { return maxColor; } }

        /// <summary>
        /// <see cref="IPointCloudRevision.PointCount"/>
        /// </summary>
        public Int64 PointCount {
            get {
                // The first read sums PointCount over all slices and keeps the total. An empty
                // list yields 0.
                if (!pointCount.HasValue) {
                    pointCount = 0L;

                    foreach (var slice in slices) {
                        pointCount += slice.PointCount;
                    }
                }

                return pointCount.Value;
            }
        }

        /// <summary>
        /// <see cref="IPointCloudRevision.SliceCount"/>
        /// </summary>
        public Int32 SliceCount => slices.Count;

        /// <summary>
        /// <see cref="IPointCloudRevision.MinColumnIndex"/>
        /// </summary>
        public int? MinColumnIndex { get { return minColumnIndex; } }

        /// <summary>
        /// <see cref="IPointCloudRevision.MaxColumnIndex"/>
        /// </summary>
        public int? MaxColumnIndex { get { return maxColumnIndex; } }

        /// <summary>
        /// <see cref="IPointCloudRevision.MinRowIndex"/>
        /// </summary>
        public int? MinRowIndex { get { return minRowIndex; } }

        /// <summary>
        /// <see cref="IPointCloudRevision.MaxRowIndex"/>
        /// </summary>
        public int? MaxRowIndex { get { return maxRowIndex; } }

        /// <summary>
        /// <see cref="IPointCloudRevision.ColumnCount"/>
        /// </summary>
        public int? ColumnCount {
            get {
                // Inclusive count of columns, computed as max + (1 - min). With min 0 and max 9,
                // minToShift is 1 and the result is 10; with min 1 and max 1 it is 1. If either
                // bound is null, the result is null.
                if (minColumnIndex.HasValue && maxColumnIndex.HasValue) {
                    // ReSharper disable PossibleInvalidOperationException
                    int minToShift = 1 - minColumnIndex.Value;
                    return maxColumnIndex.Value + minToShift;
                    // ReSharper enable PossibleInvalidOperationException
                } else {
                    return default(Nullable<int>);
                }
            }
        }

        /// <summary>
        /// <see cref="IPointCloudRevision.RowCount"/>
        /// </summary>
        public int? RowCount {
            get {
                // Same inclusive count as ColumnCount. With min -2 and max 2, minToShift is 3 and
                // the result is 5.
                if (minRowIndex.HasValue && maxRowIndex.HasValue) {
                    // ReSharper disable PossibleInvalidOperationException
                    int minToShift = 1 - minRowIndex.Value;
                    return maxRowIndex.Value + minToShift;
                    // ReSharper enable PossibleInvalidOperationException
                } else {
                    return default(Nullable<int>);
                }
            }
        }

        /// <summary>
        /// <see cref="IPointCloudRevision.TotalMemory"/>
        /// </summary>
        public Int64 TotalMemory {
            get {
                // Summed and cached like PointCount, but from each slice's TotalMemory.
                if (!totalMemory.HasValue) {
                    totalMemory = 0L;

                    foreach (var slice in slices) {
                        totalMemory += slice.TotalMemory;
                    }
                }

                return totalMemory.Value;
            }
        }

        /// <summary>
        /// <see cref="IPointCloudRevision.Slices"/>
        /// </summary>
        public IList<PointCloudSlice> Slices => slices;

        /// <summary>
        /// <see cref="IPointCloudRevision.ColorSchema"/>
        /// </summary>
        public PointCloudColorSchema ColorSchema {
            get { return colorSchema; }
            internal set {
                // Null is rejected with an ArgumentException, so readers see either the initial
                // field value or a schema that was explicitly set.
                if (value == null) {
                    throw new ArgumentException(nameof(colorSchema));
                }

                colorSchema = value;
            }
        }

        /// <summary>
        /// Created a point cloud revision without a creation data that can be used in runtime
        /// </summary>
        /// <param name="slices">slices data</param>
        /// <returns>point cloud revision instance</returns>
        internal static PointCloudRevision Create(IEnumerable<PointCloudSlice> slices) {
            // Builds a revision with only the constructor defaults: no flags, undefined source
            // format, identity raw transform and NaN ranges. The bounding box comes solely from
            // what AddSlice merges in from the slices.
            if (slices == null) {
                throw new ArgumentNullException(nameof(slices));
            }

            var revision = new PointCloudRevision();

            foreach (var slice in slices) {
                revision.AddSlice(slice);
            }

            return revision;
        }

        /// <summary>
        /// Creates the specified revision goes copying every field to the new instance
        /// </summary>
        /// <param name="creationData">creation data</param>
        /// <param name="slices">slices collection</param>
        /// <returns>point cloud revision</returns>
        public static PointCloudRevision Create(PointCloudCreationData creationData,
                                                IEnumerable<PointCloudSlice> slices) {
            // Both arguments are required; a null for either throws before any instance is
            // created.
            if (creationData == null) {
                throw new ArgumentNullException(nameof(creationData));
            }

            if (slices == null) {
                throw new ArgumentNullException(nameof(slices));
            }

            // Flags, format, box and raw transform are copied as given. The creation data's
            // Transform becomes the persisted raw transform, not the runtime Transform.
            var revision = new PointCloudRevision {
                                                      flags = creationData.Flags,
                                                      sourceFormat = creationData.SourceFormat,
                                                      boundingBox = creationData.BoundingBox,
                                                      rawTransform = creationData.Transform
                                                  };

            // A range end is copied only if it is a real number and not the opposite extreme
            // (Double.MaxValue for a minimum, Double.MinValue for a maximum). Otherwise the field
            // keeps the NaN from the constructor; for example, a MinIntensity of Double.MaxValue
            // leaves minIntensity as NaN.
            if (!Double.IsNaN(creationData.MinIntensity) &&
                creationData.MinIntensity < Double.MaxValue) {
                revision.minIntensity = creationData.MinIntensity;
            }

            if (!Double.IsNaN(creationData.MaxIntensity) &&
                creationData.MaxIntensity > Double.MinValue) {
                revision.maxIntensity = creationData.MaxIntensity;
            }

            if (!Double.IsNaN(creationData.MinSnr) &&
                creationData.MinSnr < Double.MaxValue) {
                revision.minSnr = creationData.MinSnr;
            }

            if (!Double.IsNaN(creationData.MaxSnr) &&
                creationData.MaxSnr > Double.MinValue) {
                revision.maxSnr = creationData.MaxSnr;
            }

            // A feature flag is added only when both ends of its range survived the checks above.
            // The OR never clears a flag that the creation data already set, so a flag can stay on
            // even when a range is NaN.
            if (!Double.IsNaN(revision.minIntensity) && !Double.IsNaN(revision.maxIntensity)) {
                revision.flags |= PointCloudFlags.HasIntensity;
            }

            if (!Double.IsNaN(revision.minSnr) && !Double.IsNaN(revision.maxSnr)) {
                revision.flags |= PointCloudFlags.HasSnr;
            }

            // The nullable color and index bounds are copied unchanged, so null inputs keep the
            // matching counts and ranges null.
            revision.minColor = creationData.MinColor;
            revision.maxColor = creationData.MaxColor;
            revision.minColumnIndex = creationData.MinColumnIndex;
            revision.maxColumnIndex = creationData.MaxColumnIndex;
            revision.minRowIndex = creationData.MinRowIndex;
            revision.maxRowIndex = creationData.MaxRowIndex;

            // Slices are added after the box was copied, so each slice extends the box from the
            // creation data rather than an undefined one.
            foreach (var slice in slices) {
                revision.AddSlice(slice);
            }

            return revision;
        }

        /// <summary>
        /// Colours the points of a scan's revision from a panorama. The texturing ran in the native point-cloud
        /// engine on the decoded points, and that engine is not in the repo, so this refuses.
        /// </summary>
        public static PointCloudRevision Texture(ICatalogOperationUnit operationUnit,
                                                 Lazy<Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.ITransformationSetProvider> transformationSetProvider,
                                                 Alrinor.Sprout.Dom.Features.IScan scan, PointCloudRevision revision,
                                                 Alrinor.Sprout.Dom.Imaging.IPanorama panorama) {
            // The method always throws NotSupportedException and does not read any of its
            // arguments.
            throw new NotSupportedException("Texturing a scan needs its decoded points and the panorama in the native point-cloud engine, which is not available.");
        }

        /// <summary>
        /// <see cref="IPointCloudRevision.AddSlice(PointCloudSlice)"/>
        /// </summary>
        /// <param name="slice">description of the slice</param>
        public void AddSlice(PointCloudSlice slice) {
            // A null slice is rejected before the list or any cache is touched.
            if (slice == null) {
                throw new ArgumentNullException(nameof(slice));
            }

            slices.Add(slice);
            // Cached totals are adjusted in place only if they were already computed. Uncomputed
            // totals will include this slice when they are first summed.
            if (pointCount.HasValue) {
                pointCount += slice.PointCount;
            }

            if (totalMemory.HasValue) {
                totalMemory += slice.TotalMemory;
            }

            // The slice grows the stored box through a ref, so the revision's box covers every
            // slice added so far.
            slice.ExtendBoundingBox(ref boundingBox);
        }

        /// <summary>
        /// Loads the slice at the given index.
        /// </summary>
        public void LoadSlice(ICatalogOperationUnit workUnit,
                              Int32 sliceIndex,
                              [MarshalAs(UnmanagedType.U1)] Boolean forceReload,
                              Action<PointCloudRevision, PointCloudSlice> action) {
            // The work unit is checked here. An out-of-range sliceIndex makes the list indexer
            // throw ArgumentOutOfRangeException.
            if (workUnit == null) {
                throw new ArgumentNullException(nameof(workUnit));
            }

            // The slice receives this revision, the reload flag and the callback, and performs the
            // load itself.
            slices[sliceIndex].Load(workUnit, this, forceReload, action);
        }

        /// <summary>
        /// Loads all slices one after another.
        /// </summary>
        public void LoadSlices(ICatalogOperationUnit workUnit,
                               [MarshalAs(UnmanagedType.U1)] Boolean forceReload,
                               Action<PointCloudRevision, PointCloudSlice> action) {
            if (workUnit == null) {
                throw new ArgumentNullException(nameof(workUnit));
            }
            
            // Slices are loaded one at a time in list order on the calling thread.
            foreach (var slice in slices) {
                slice.Load(workUnit, this, forceReload, action);
            }
        }

        /// <summary>
        /// Starts loading all slices asynchronously.
        /// </summary>
        public void LoadSlicesAsync(ICatalogOperationUnit workUnit,
                                    [MarshalAs(UnmanagedType.U1)] Boolean forceReload,
                                    Action<PointCloudRevision, PointCloudSlice> action) {
            if (workUnit == null) {
                throw new ArgumentNullException(nameof(workUnit));
            }

            // LoadAsync is called on each slice in list order. This method does not wait on any
            // result itself and returns once every call has been made.
            foreach (var slice in slices) {
                slice.LoadAsync(workUnit, this, forceReload, action);
            }
        }

        /// <summary>
        /// Loads all slices in parallel when there are many of them.
        /// </summary>
        public void LoadSlicesParallel(ICatalogOperationUnit workUnit,
                                       [MarshalAs(UnmanagedType.U1)] Boolean forceReload,
                                       Action<PointCloudRevision, PointCloudSlice> action) {
            if (workUnit == null) {
                throw new ArgumentNullException(nameof(workUnit));
            }
            
            // Parallel loading is used only above 12 slices: 13 slices go through
            // Parallel.ForEach, while 12 or fewer take the sequential LoadSlices path.
            if (slices.Count > 12) {
                // One shared SliceLoader carries the work unit, this revision, the reload flag and
                // the callback. Parallel.ForEach hands it each slice on pool threads, so these
                // calls can overlap, and ForEach returns only after all of them end.
                SliceLoader sliceLoader = new SliceLoader();
                sliceLoader.workUnit = workUnit;
                sliceLoader.pointCloudRevision = this;
                sliceLoader.forceReload = forceReload;
                sliceLoader.action = action;
                Parallel.ForEach(slices, new Action<PointCloudSlice>(sliceLoader.LoadSlice));
            }
            else
                LoadSlices(workUnit, forceReload, action);
        }

        /// <summary>
        /// <see cref="IPointCloudRevision.DetachSlices()"/>
        /// </summary>
        public List<Byte[]> DetachSlices() {
            List<Byte[]> result;

            // Returns one byte array per slice, in slice order, taken from each slice's Detach;
            // returns null if the list is null.
            if (slices != null) {
                result = new List<Byte[]>(slices.Count);

                for (Int32 index = 0; index < slices.Count; index++) {
                    var slice = slices[index];
                    result.Add(slice.Detach());
                }
                return result;
            } else
                return null;
        }

        /// <summary>
        /// <see cref="Shape.ExtendBoundingBox"/>
        /// </summary>
        public sealed override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox) {
            // A revision with zero points leaves the caller's box untouched. Reading PointCount
            // here also fills its cache.
            if (PointCount != 0) {
                // AxisAlignedBox is a struct, so newBox is a copy. Transforming it by the runtime
                // Transform leaves the stored boundingBox unchanged before the copy is merged into
                // the caller's box.
                AxisAlignedBox newBox = boundingBox;
                newBox.Transform(Transform);
                existingBoundingBox.Merge(ref newBox);
            }
        }

        /// <summary>
        /// <see cref="Shape.GetConstructionVertices"/>
        /// </summary>
        public sealed override IEnumerable<IPoint3> GetConstructionVertices() {
            // A new empty list is returned on every call, so callers receive no construction
            // vertices.
            return new List<IPoint3>();
        }

        /// <summary>
        /// <see cref="Shape.RemovePoint"/>
        /// </summary>
        public sealed override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer) {
            // Nothing is removed; the same instance is returned.
            return this;
        }

        /// <summary>
        /// A point cloud revision cannot be transformed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override Boolean ShapeTransform(IShapeTransform shapeTransform, TransformationContext context) {
            // Both ShapeTransform overloads always throw InvalidOperationException. Within this
            // class, the Transform setter is the only way to change placement after creation.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// A point cloud revision cannot be transformed.
        /// </summary>
        public override void ShapeTransform(ref Matrix4D transform, TransformationContext context) {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// <see cref="object.Equals(object)"/>
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(Object obj) {
            // Any object that is not an IPointCloudRevision becomes null through the as cast, and
            // the typed overload returns false for it.
            return Equals(obj as IPointCloudRevision);
        }

        /// <summary>
        /// <see cref="IEquatable{T}.Equals(T)"/>
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean Equals(IPointCloudRevision revision) {
            // Only a PointCloudRevision can compare equal; any other IPointCloudRevision
            // implementation becomes null here and yields false.
            var other = revision as PointCloudRevision;
            if (object.ReferenceEquals(this, other))
                return true;
            if (other == null)
                return false;
            // Slices are compared pairwise by index, so the same slices in a different order are
            // unequal. A null list equals only another null list.
            if (slices != null) {
                if (other.slices == null ||
                    slices.Count != other.slices.Count) {
                    return false;
                }

                for (var i = 0; i < slices.Count; i++) {
                    if (!slices[i].Equals(other.slices[i])) {
                        return false;
                    }
                }
            } else if (other.slices != null) {
                return false;
            }

            // Doubles use NaN-aware approximate comparison, so two unset (NaN) ranges match. Id,
            // runtime Transform, sourceFormat, colorSchema and the caches are not compared, so
            // revisions with different ids can be equal.
            if (flags != other.flags ||
                !boundingBox.Equals(other.boundingBox) ||
                !rawTransform.Equals(other.rawTransform) ||
                !MathPrecision.AlmostEqualNaNAware(minIntensity, other.minIntensity) ||
                !MathPrecision.AlmostEqualNaNAware(maxIntensity, other.maxIntensity) ||
                !MathPrecision.AlmostEqualNaNAware(minSnr, other.minSnr) ||
                !MathPrecision.AlmostEqualNaNAware(maxSnr, other.maxSnr) ||
                !minColor.NullableEquals(other.minColor) ||
                !maxColor.NullableEquals(other.maxColor) ||
                !minColumnIndex.NullableEquals(other.minColumnIndex) ||
                !maxColumnIndex.NullableEquals(other.maxColumnIndex) ||
                !minRowIndex.NullableEquals(other.minRowIndex) ||
                !maxRowIndex.NullableEquals(other.maxRowIndex)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// <see cref="object.GetHashCode"/>
        /// </summary>
        public sealed override Int32 GetHashCode() {
            unchecked {
                // Starts at 17 and XORs in each part; unchecked lets the multiplications wrap
                // instead of throwing on overflow.
                Int32 hash = 17;

                if (slices != null) {
                    for (Int32 i = 0; i < slices.Count; ++i) {
                        // Each slice hash is multiplied by 23 and XORed in. Because XOR is
                        // order-independent, slice order does not change the result.
                        hash ^= slices[i].GetHashCode() * 23;
                    }
                }

                // The same fields that Equals compares are mixed in, each by its own hash code.
                hash ^= flags.GetHashCode();
                hash ^= boundingBox.GetHashCode();
                hash ^= rawTransform.GetHashCode();
                hash ^= minIntensity.GetHashCode();
                hash ^= maxIntensity.GetHashCode();
                hash ^= minSnr.GetHashCode();
                hash ^= maxSnr.GetHashCode();
                hash ^= minColor.GetNullableHashCode();
                hash ^= maxColor.GetNullableHashCode();
                hash ^= minColumnIndex.GetNullableHashCode();
                hash ^= maxColumnIndex.GetNullableHashCode();
                hash ^= minRowIndex.GetNullableHashCode();
                hash ^= maxRowIndex.GetNullableHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Sets the defaults that the Create factories rely on and always reports the XYZ dimension
        /// to the base shape.
        /// </summary>
        protected PointCloudRevision()
            : base(DimensionKind.XYZ) {
            // Every instance, including one built by either Create, gets a new GUID-based id.
            this.xid = FastConvert.ToString(Guid.NewGuid());
            this.slices = new List<PointCloudSlice>();
            this.flags = PointCloudFlags.None;
            this.sourceFormat = PointCloudSourceFormat.Undefined;
            this.boundingBox = AxisAlignedBox.UndefinedBox;
            this.rawTransform = Matrix4D.Identity;
            // NaN marks the ranges as unset, which keeps Create from adding HasIntensity or HasSnr
            // unless real values are supplied.
            this.minIntensity = Double.NaN;
            this.maxIntensity = Double.NaN;
            this.minSnr = Double.NaN;
            this.maxSnr = Double.NaN;
        }

        /// <summary>
        /// <see cref="Shape.DimensionChanging"/>
        /// </summary>
        protected sealed override DimensionKind DimensionChanging(DimensionKind oldDimension,
                                                                  DimensionKind newDimension) {
            // Any requested dimension change is accepted as given.
            return newDimension;
        }

        protected sealed override Shape Accept(ShapeVisitor visitor) {
            // The visitor is never called; the revision is returned unchanged.
            return this;
        }
    }
}
