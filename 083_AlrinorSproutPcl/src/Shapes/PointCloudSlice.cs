using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Pcl.Shapes
{
  /// <summary>
  /// Represents a point cloud slice.
  /// </summary>
  [Serializable]
  public sealed class PointCloudSlice : PointCloudShape, IEquatable<PointCloudSlice>
  {
    #region Fields

    /// <summary>
    /// The point data is held in memory only while loaded and is never serialized. After
    /// deserialization IsLoaded is false, and the data must be fetched again through blobKey.
    /// </summary>
    [NonSerialized]
    private Blob blob;

    [DataMember(Name = "pv")]
    private int pointCount;

    [DataMember(Name = "aab")]
    private AxisAlignedBox boundingBox;

    /// <summary>
    /// The byte length of the blob data. It is set at construction and is not updated by the
    /// instance Persist methods.
    /// </summary>
    [DataMember(Name = "tm")]
    private int totalMemory;

    /// <summary>
    /// This key is what Load uses to find the blob in the catalogue. An empty key means it was
    /// never stored.
    /// </summary>
    [DataMember(Name = "bk")]
    private string blobKey;

    #endregion

    #region Properties

    /// <summary>
    /// Gets the bounding box.
    /// </summary>
    /// <value>
    /// The bounding box.
    /// </value>
    public AxisAlignedBox BoundingBox
    {
      get
      {
        return this.boundingBox;
      }
    }

    /// <summary>
    /// Gets the point count.
    /// </summary>
    /// <value>
    /// The point count.
    /// </value>
    public int PointCount
    {
      get
      {
        return this.pointCount;
      }
    }

    /// <summary>
    /// Gets the total memory.
    /// </summary>
    /// <value>
    /// The total memory.
    /// </value>
    public int TotalMemory
    {
      get
      {
        return this.totalMemory;
      }
    }

    /// <summary>
    /// Gets a value indicating whether [is loaded].
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is loaded; otherwise, <c>false</c>.
    /// </value>
    public bool IsLoaded
    {
      get
      {
        // This only tells whether data is in memory. A slice can have a valid key and still not be
        // loaded.
        return this.blob != null;
      }
    }

    /// <summary>
    /// Gets the Blob.
    /// </summary>
    /// <value>
    /// The Blob.
    /// </value>
    public Blob Blob
    {
      get
      {
        return this.blob;
      }
    }

    /// <summary>
    /// Gets the id (ie Blob Key).
    /// </summary>
    /// <value>The id.</value>
    public string Id
    {
      get
      {
        // Empty, not null, for slices built through the constructors here until they are
        // persisted.
        return this.blobKey;
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Creates a slice.
    /// </summary>
    /// <param name="pointCount">The point count.</param>
    /// <param name="boundingBox">The bounding box.</param>
    /// <param name="data">The data.</param>
    /// <returns>A PointCloudSlice instance.</returns>
    /// <exception cref="System.ArgumentNullException">If <paramref name="data"/> isNull.</exception>
    public static PointCloudSlice Create(int pointCount, AxisAlignedBox boundingBox, byte[] data)
    {
      if (data == null)
      {
        throw new ArgumentNullException("data");
      }

      // The new slice is loaded but not stored. If the blob is transient, the key stays empty
      // until Persist is called.
      return new PointCloudSlice(pointCount, boundingBox, new Blob(data));
    }

    /// <summary>
    /// Persists the specified work unit.
    /// </summary>
    /// <param name="workUnit">The work unit.</param>
    /// <exception cref="System.ArgumentNullException">If <paramref name="workUnit"/> isNull.</exception>
    /// <exception cref="System.InvalidOperationException">If no Blob is defined.</exception>
    internal void Persist(ICatalogOperationUnit workUnit)
    {
      if (workUnit == null)
      {
        throw new ArgumentNullException("workUnit");
      }

      Blob blob = this.blob;
      if (blob == null)
      {
        throw new InvalidOperationException("Undefined blob");
      }

      // A transient blob gets a new id from the work unit before it is stored, so the key and the
      // stored entry match. A blob that already has an id keeps it. The blob stays in memory
      // afterwards.
      this.blobKey = blob.IsTransient() ? this.blob.GenerateAndUpdateId(workUnit) : this.blob.Id;
      workUnit.Put(this.blob, true);
    }

    /// <summary>
    /// Persists the specified work unit.
    /// </summary>
    /// <param name="workUnit">The work unit.</param>
    /// <param name="data">The data.</param>
    /// <exception cref="System.ArgumentNullException">If <paramref name="data"/> isNull.</exception>
    public void Persist(ICatalogOperationUnit workUnit, byte[] data)
    {
      if (workUnit == null)
      {
        throw new ArgumentNullException("workUnit");
      }

      if (data == null)
      {
        throw new ArgumentNullException("data");
      }

      // The current blob is replaced and always gets a fresh id, even if the slice was stored
      // before. Point count, bounding box and total memory are kept as they were.
      this.blob = new Blob(data);
      this.blob.GenerateAndUpdateId(workUnit);

      workUnit.Put(this.blob, true);

      // The key is read after the Put so it matches the stored entry.
      this.blobKey = this.blob.Id;
      // The data is released once stored, so IsLoaded is false after this call and the next use
      // needs a Load.
      this.blob = null;
    }

    /// <summary>
    /// Persists the specified file name.
    /// </summary>
    /// <param name="blobFilename">The file name.</param>
    /// <param name="blobKey">The identifier.</param>
    /// <param name="pointCount">The point count.</param>
    /// <param name="boundingBox">The bounding box.</param>
    /// <param name="data">The data.</param>
    /// <exception cref="System.ArgumentNullException">If <paramref name="blobFilename"/> isNull.</exception>
    /// <exception cref="System.ArgumentNullException">If <paramref name="blobKey"/> isNull.</exception>
    /// <exception cref="System.ArgumentNullException">If <paramref name="data"/> isNull.</exception>
    public static PointCloudSlice Persist(string blobFilename, string blobKey, int pointCount, AxisAlignedBox boundingBox, byte[] data)
    {
      if (blobFilename == null)
      {
        throw new ArgumentNullException("blobFilename");
      }

      if (blobKey == null)
      {
        throw new ArgumentNullException("blobKey");
      }

      if (data == null)
      {
        throw new ArgumentNullException("data");
      }

      // The caller's key is used as is; no id is generated.
      Blob blob = new Blob(data);
      blob.Id = blobKey;

      // File.WriteAllBytes creates the file or overwrites an existing one.
      File.WriteAllBytes(blobFilename, blob.Value);

      // The returned slice holds only the key and sizes. It is not loaded.
      return new PointCloudSlice(pointCount, boundingBox, blob.Id, data.Length);
    }

    /// <summary>
    /// Persists the specified work unit.
    /// </summary>
    /// <param name="workUnit">The work unit.</param>
    /// <param name="pointCount">The point count.</param>
    /// <param name="boundingBox">The bounding box.</param>
    /// <param name="data">The data.</param>
    /// <exception cref="System.ArgumentNullException">If <paramref name="workUnit"/> isNull.</exception>
    /// <exception cref="System.ArgumentNullException">If <paramref name="data"/> isNull.</exception>
    public static PointCloudSlice Persist(ICatalogOperationUnit workUnit, int pointCount, AxisAlignedBox boundingBox, byte[] data)
    {
      if (workUnit == null)
      {
        throw new ArgumentNullException("workUnit");
      }

      if (data == null)
      {
        throw new ArgumentNullException("data");
      }

      Blob blob = new Blob(data);
      // The id must be generated before Put so the slice below can record it as its key.
      blob.GenerateAndUpdateId(workUnit);

      workUnit.Put(blob, true);

      // The returned slice is not loaded. Call Load with the same catalogue to get the data back.
      return new PointCloudSlice(pointCount, boundingBox, blob.Id, data.Length);
    }

    /// <summary>
    /// Loads the specified work unit.
    /// </summary>
    /// <param name="workUnit">The work unit.</param>
    /// <param name="pointCloudRevision">The point cloud revision.</param>
    /// <param name="forceReload">if set to <c>true</c> [force reload].</param>
    /// <param name="action">The action.</param>
    /// <exception cref="System.ArgumentNullException">If <paramref name="workUnit"/> isNull.</exception>
    /// <exception cref="System.ArgumentNullException">If <paramref name="pointCloudRevision"/> isNull.</exception>
    /// <exception cref="System.InvalidOperationException">If no Blob is defined</exception>
    public void Load(ICatalogOperationUnit workUnit, PointCloudRevision pointCloudRevision, bool forceReload, Action<PointCloudRevision, PointCloudSlice> action)
    {
      if (workUnit == null)
      {
        throw new ArgumentNullException("workUnit");
      }

      if (pointCloudRevision == null)
      {
        throw new ArgumentNullException("pointCloudRevision");
      }

      if (action == null)
      {
        throw new ArgumentNullException("action");
      }

      // The key is checked even when data is already in memory, so a slice that was never stored
      // cannot run the action.
      if (string.IsNullOrEmpty(this.blobKey))
      {
        throw new InvalidOperationException("Undefined blob key");
      }

      // Without forceReload, data already in memory is reused as is.
      if (forceReload || !this.IsLoaded)
      {
        this.Load(workUnit);
      }

      // The action always runs on the calling path, after any load has finished.
      action(pointCloudRevision, this);
    }

    /// <summary>
    /// Loads the specified data.
    /// </summary>
    /// <param name="workUnit">The work unit.</param>
    /// <exception cref="System.ArgumentNullException">If <paramref name="workUnit"/> isNull.</exception>
    /// <exception cref="System.InvalidOperationException">If no Blob is defined.</exception>
    public void Load(ICatalogOperationUnit workUnit)
    {
      if (workUnit == null)
      {
        throw new ArgumentNullException("workUnit");
      }

      if (string.IsNullOrEmpty(this.blobKey))
      {
        throw new InvalidOperationException("Undefined blob key");
      }

      // This replaces any data already held.
      this.blob = workUnit.Get<Blob, string>(this.blobKey);
    }

    /// <summary>
    /// Loads asynchronous the specified work unit.
    /// </summary>
    /// <param name="workUnit">The work unit.</param>
    /// <param name="pointCloudRevision">The point cloud revision.</param>
    /// <param name="forceReload">if set to <c>true</c> [force reload].</param>
    /// <param name="action">The action.</param>
    /// <exception cref="System.ArgumentNullException">If <paramref name="workUnit"/> isNull.</exception>
    /// <exception cref="System.ArgumentNullException">If <paramref name="pointCloudRevision"/> isNull.</exception>
    /// <exception cref="System.InvalidOperationException">If no Blob is defined</exception>
    public void LoadAsync(ICatalogOperationUnit workUnit, PointCloudRevision pointCloudRevision, bool forceReload, Action<PointCloudRevision, PointCloudSlice> action)
    {
      if (workUnit == null)
      {
        throw new ArgumentNullException("workUnit");
      }

      if (pointCloudRevision == null)
      {
        throw new ArgumentNullException("pointCloudRevision");
      }

      if (action == null)
      {
        throw new ArgumentNullException("action");
      }

      if (string.IsNullOrEmpty(this.blobKey))
      {
        throw new InvalidOperationException("Undefined blob key");
      }

      // The key and argument checks above run before any work is handed off, so they throw to the
      // caller directly.
      if (forceReload || !this.IsLoaded)
      {
        // Load is passed as a delegate together with the action, the revision and this slice.
        var worker = new AsyncSliceLoader(new Action<ICatalogOperationUnit>(this.Load), workUnit, action, pointCloudRevision, this);
        worker.Start();
      }
      else
      {
        // When the data is already in memory, the action runs here before LoadAsync returns.
        // Callers must not assume it is called later.
        action(pointCloudRevision, this);
      }
    }

    /// <summary>
    /// Detaches this instance.
    /// </summary>
    /// <returns>The data.</returns>
    public byte[] Detach()
    {
      byte[] result = null;
      Blob blob = this.blob;
      if (blob != null)
      {
        // The blob stays attached, so the slice is still loaded after Detach. The result is null
        // when nothing is loaded.
        result = blob.Value;
      }

      return result;
    }

    /// <summary>
    /// Frees the slice.
    /// </summary>
    public void Free()
    {
      // Only the in-memory data is dropped. The key is kept, so Load can bring it back.
      this.blob = null;
    }

    /// <summary>
    /// Gets the construction vertices for this shape.
    /// </summary>
    /// <returns>Construction vertices.</returns>
    public override IEnumerable<IPoint3> GetConstructionVertices()
    {
      // A slice has no construction vertices, so the list is always empty.
      return new List<IPoint3>();
    }

    /// <summary>
    /// Checks if the point occurs in the construction vertices.
    /// </summary>
    /// <param name="point">The point.</param>
    /// <param name="equalityComparer">The point's equality comparer.</param>
    /// <returns>This shape instance.</returns>
    public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
    {
      // There are no vertices to remove, so the shape is returned unchanged.
      return this;
    }

    /// <summary>
    /// Extends the bounding box with the bounding box of this shape.
    /// </summary>
    /// <param name="existingBoundingBox">The existing bounding box.</param>
    public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
    {
      existingBoundingBox.Merge(ref this.boundingBox);
    }

    /// <summary>
    /// Applies the specified shape transform.
    /// </summary>
    /// <param name="shapeTransform">The shape transform.</param>
    /// <param name="context">The transformation context.</param>
    /// <returns>Never returns.</returns>
    /// <exception cref="System.InvalidOperationException">Always thrown.</exception>
    public override bool ShapeTransform(IShapeTransform shapeTransform, TransformationContext context)
    {
      // Slices cannot be transformed. Every call throws.
      throw new InvalidOperationException();
    }

    /// <summary>
    /// Applies the specified transformation <paramref name="transform"/> to this shape.
    /// </summary>
    /// <param name="transform">The transformation.</param>
    /// <param name="context">The transformation context.</param>
    /// <exception cref="System.InvalidOperationException">Always thrown.</exception>
    public override void ShapeTransform(ref Matrix4D transform, TransformationContext context)
    {
      // This overload throws as well, whatever the matrix.
      throw new InvalidOperationException();
    }

    #endregion

    #region IEquatable<PointCloudSlice> Members

    /// <summary>
    /// Determines whether the specified <see cref="PointCloudSlice"/> is equal to this instance.
    /// </summary>
    /// <param name="slice">The <see cref="PointCloudSlice"/> to compare with this instance.</param>
    /// <returns><see langword="true"/> if the specified <see cref="PointCloudSlice"/> is equal to this instance; otherwise, <see langword="false" />.</returns>
    public bool Equals(PointCloudSlice slice)
    {
      // The reference check comes first, so comparing an instance with itself returns true without
      // looking at fields.
      if (ReferenceEquals(this, slice))
      {
        return true;
      }

      if (slice == null)
      {
        return false;
      }

      // The blob content and loaded state are not part of equality. A loaded slice and an unloaded
      // copy with the same key and metadata are equal.
      return this.pointCount == slice.pointCount &&
             this.boundingBox.Equals(slice.boundingBox) &&
             this.totalMemory == slice.totalMemory &&
             string.Equals(this.blobKey, slice.blobKey);
    }

    #endregion

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>
    /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
    /// </returns>
    public override int GetHashCode()
    {
      int result = this.pointCount.GetHashCode() ^ 17;
      result ^= this.boundingBox.GetHashCode();
      result ^= this.totalMemory.GetHashCode();

      // A null key adds nothing to the hash, so it hashes like no key at all.
      if (this.blobKey != null)
      {
        result ^= this.blobKey.GetHashCode();
      }

      return result;
    }

    /// <summary>
    /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
    /// <returns><see langword="true" /> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <see langword="false" />.</returns>
    public override bool Equals(object obj)
    {
      return this.Equals(obj as PointCloudSlice);
    }

    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="PointCloudSlice"/> class.
    /// </summary>
    /// <param name="pointCount">The point count.</param>
    /// <param name="boundingBox">The bounding box.</param>
    /// <param name="blobKey">The blob key.</param>
    /// <param name="totalMemory">The total memory.</param>
    protected PointCloudSlice(int pointCount, AxisAlignedBox boundingBox, string blobKey, int totalMemory)
      : base(DimensionKind.XYZ)
    {
      this.pointCount = pointCount;
      this.boundingBox = boundingBox;
      this.totalMemory = totalMemory;

      // A null key is stored as an empty string, and Load then treats the slice as never stored.
      this.blobKey = string.IsNullOrEmpty(blobKey) ? string.Empty : blobKey;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PointCloudSlice"/> class.
    /// </summary>
    /// <param name="pointCount">The point count.</param>
    /// <param name="boundingBox">The bounding box.</param>
    /// <param name="blob">The Blob.</param>
    /// <exception cref="System.ArgumentNullException">If <paramref name="blob"/> isNull.</exception>
    protected PointCloudSlice(int pointCount, AxisAlignedBox boundingBox, Blob blob)
      : base(DimensionKind.XYZ)
    {
      this.pointCount = pointCount;
      this.boundingBox = boundingBox;
      // This stays 0 when the blob has no value.
      this.totalMemory = 0;
      this.blob = blob;

      // The check runs after the field is assigned. A null blob still ends construction before
      // blobKey is read.
      Blob currentBlob = this.blob;
      if (currentBlob == null)
      {
        throw new ArgumentNullException("blob");
      }

      // A transient blob has no id yet, so the key stays empty until Persist assigns one.
      this.blobKey = currentBlob.IsTransient() ? string.Empty : this.blob.Id;

      if (this.blob.Value != null)
      {
        this.totalMemory = this.blob.Value.Length;
      }
    }

    #endregion

    #region IShape Members

    /// <summary>
    /// Called when the dimension of the shape changes and operation needs to be performed to prepare the migration.
    /// </summary>
    /// <param name="oldDimension">The old dimension of the shape.</param>
    /// <param name="newDimension">The new dimension that the shape will be updated to.</param>
    /// <returns>Resultant dimension of the shape after migration.</returns>
    protected override DimensionKind DimensionChanging(DimensionKind oldDimension, DimensionKind newDimension)
    {
      // Any dimension change is accepted as requested.
      return newDimension;
    }

    /// <summary>
    /// Accepts the specified visitor.
    /// </summary>
    /// <param name="visitor">The visitor.</param>
    /// <returns>The same shape instance.</returns>
    protected override Shape Accept(ShapeVisitor visitor)
    {
      // The visitor is not applied. The same instance comes back.
      return this;
    }

    #endregion
  }
}
