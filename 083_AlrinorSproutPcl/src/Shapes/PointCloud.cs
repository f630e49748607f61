using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Utility;
using System.IO;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using NLog;

namespace Alrinor.Sprout.Pcl.Shapes
{
  /// <summary>
  /// This class represents a point cloud with revisions, which is a set of point cloud chunks.
  /// </summary>
  [Serializable]
  [SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "Legacy code")]
  public sealed class PointCloud : PointCloudShape, IPointCloudRevision, IContainsPointCloud, IEquatable<IShape>
  {
    /// <summary>
    /// Transformation
    /// </summary>
    [DataMember(Name = "m")]
    private Matrix4D transform;

    /// <summary>
    /// Revisions
    /// </summary>
    [DataMember(Name = "r")]
    private List<PointCloudRevision> revisions;

    /// <summary>
    /// Current revision
    /// </summary>
    [DataMember(Name = "c")]
    private PointCloudRevision current;

    /// <summary>
    /// Representation display revision
    /// </summary>
    [DataMember(Name = "d")]
    private PointCloudRevision display;

    /// <summary>
    /// Color schema
    /// </summary>
    [DataMember(Name = "cs")]
    private PointCloudColorSchema colorSchema;

    /// <summary>
    /// Input file has to be classified
    /// </summary>
    [DataMember(Name = "pcc")]
    private PointCloudClassifier classifier;

    #region Public Members

    /// <summary>
    /// Gets the identifier (GUID) as string.
    /// </summary>
    /// <value>The identifier.</value>
    public string Id
    {
      // Null until a revision has been added, because the identity comes from the current revision
      // and the cloud has none of its own.
      get { return current?.Id; }
    }

    /// <summary>
    /// Gets or sets the classifier.
    /// </summary>
    /// <value>The classifier.</value>
    public PointCloudClassifier Classifier
    {
      get { return classifier; }
      set { classifier = value; }
    }

    /// <summary>
    /// Gets the bounding box.
    /// </summary>
    /// <value>The bounding box.</value>
    public AxisAlignedBox BoundingBox
    {
      // With no current revision this reports an undefined box rather than throwing, so callers
      // can ask for bounds before any slices exist.
      get { return current?.BoundingBox ?? AxisAlignedBox.UndefinedBox; }
    }

    /// <summary>
    /// Gets the raw bounding box (without applying any transformation).
    /// </summary>
    /// <value>The raw bounding box.</value>
    public AxisAlignedBox RawBoundingBox
    {
      get { return current?.RawBoundingBox ?? AxisAlignedBox.UndefinedBox; }
    }

    /// <summary>
    /// Gets or sets the transformation of this <see cref="PointCloud"/>.
    /// </summary>
    /// <value>The transformation matrix.</value>
    public Matrix4D Transform
    {
      get { return transform; }
      set
      {
        // Store the new matrix before pushing it out, because UpdateTransform reads the field and
        // copies it to every revision and to the display revision.
        transform = value;
        UpdateTransform();
      }
    }

    /// <summary>
    /// Gets the untransformed transformation matrix.
    /// </summary>
    /// <value>The raw transform.</value>
    public Matrix4D RawTransform
    {
      // Falls back to identity when there is no current revision, so a missing revision reads as
      // untransformed.
      get { return current?.RawTransform ?? Matrix4D.Identity; }
    }

    /// <summary>
    /// Gets the untransformed inverse transformation matrix.
    /// </summary>
    /// <value>The raw transform inverse.</value>
    public Matrix4D RawTransformInverse
    {
      get { return current?.RawTransformInverse ?? Matrix4D.Identity; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance consists of colored points.
    /// </summary>
    public bool HasColor
    {
      // The capability flags read false when there is no current revision.
      get { return current?.HasColor ?? false; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance consists of intensity enriched points.
    /// </summary>
    public bool HasIntensity
    {
      get { return current?.HasIntensity ?? false; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance consists of snr enriched points.
    /// </summary>
    public bool HasSnr
    {
      get { return current?.HasSnr ?? false; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance consists of row/column enriched points.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance has grid index, <c>false</c> otherwise.
    /// </value>
    public bool HasGridIndex
    {
      get { return current?.HasGridIndex ?? false; }
    }

    /// <summary>
    /// Gets the source format.
    /// </summary>
    /// <value>The source format.</value>
    public PointCloudSourceFormat SourceFormat
    {
      get { return current?.SourceFormat ?? PointCloudSourceFormat.Undefined; }
    }

    /// <summary>
    /// Gets the minimum intensity.
    /// </summary>
    /// <value>The minimum intensity.</value>
    public double MinIntensity
    {
      // The intensity and SNR bounds are NaN without a current revision, so compare them with
      // double.IsNaN rather than with == or <.
      get { return current?.MinIntensity ?? Double.NaN; }
    }

    /// <summary>
    /// Gets the maximum intensity.
    /// </summary>
    /// <value>The maximum intensity.</value>
    public double MaxIntensity
    {
      get { return current?.MaxIntensity ?? Double.NaN; }
    }

    /// <summary>
    /// Gets the minimum snr.
    /// </summary>
    /// <value>The minimum snr.</value>
    public double MinSnr
    {
      get { return current?.MinSnr ?? Double.NaN; }
    }

    /// <summary>
    /// Gets the maximum snr.
    /// </summary>
    /// <value>The maximum snr.</value>
    public double MaxSnr
    {
      get { return current?.MaxSnr ?? Double.NaN; }
    }

    /// <summary>
    /// Gets the min color.
    /// </summary>
    /// <value>The min color.</value>
    public Color? MinColor
    {
      // The colour, row and column bounds are nullable and read null when there is no current
      // revision.
      get { return current?.MinColor; }
    }

    /// <summary>
    /// Gets the max color.
    /// </summary>
    /// <value>The max color.</value>
    public Color? MaxColor
    {
      get { return current?.MaxColor; }
    }

    /// <summary>
    /// Gets the minimum column index.
    /// </summary>
    /// <value>The minimum column index.</value>
    public int? MinColumnIndex
    {
      get { return current?.MinColumnIndex; }
    }

    /// <summary>
    /// Gets the maximum column index.
    /// </summary>
    /// <value>The maximum column index.</value>
    public int? MaxColumnIndex
    {
      get { return current?.MaxColumnIndex; }
    }

    /// <summary>
    /// Gets the minimum row index.
    /// </summary>
    /// <value>The minimum row index.</value>
    public int? MinRowIndex
    {
      get { return current?.MinRowIndex; }
    }

    /// <summary>
    /// Gets the maximum row index.
    /// </summary>
    /// <value>The maximum row index.</value>
    public int? MaxRowIndex
    {
      get { return current?.MaxRowIndex; }
    }

    /// <summary>
    /// Gets the number of columns.
    /// </summary>
    /// <value>The number of columns.</value>
    public int? ColumnCount
    {
      get { return current?.ColumnCount; }
    }

    /// <summary>
    /// Gets the number of rows.
    /// </summary>
    /// <value>The number of rows.</value>
    public int? RowCount
    {
      get { return current?.RowCount; }
    }

    /// <summary>
    /// Gets the number of points.
    /// </summary>
    /// <value>The number of points.</value>
    public long PointCount
    {
      // Point, slice and memory totals read 0 when there is no current revision.
      get { return current?.PointCount ?? 0; }
    }

    /// <summary>
    /// Gets the number of slices.
    /// </summary>
    /// <value>The number of slices.</value>
    public int SliceCount
    {
      get { return current?.SliceCount ?? 0; }
    }

    /// <summary>
    /// Gets the total memory in Bytes.
    /// </summary>
    /// <value>The total memory.</value>
    public long TotalMemory
    {
      get { return current?.TotalMemory ?? 0; }
    }

    /// <summary>
    /// Gets the slices.
    /// </summary>
    /// <returns></returns>
    public IList<PointCloudSlice> Slices
    {
      // Null, not an empty list, when there is no current revision.
      get { return current?.Slices; }
    }

    /// <summary>
    /// Gets the color schema.
    /// </summary>
    /// <value>The color schema.</value>
    public PointCloudColorSchema ColorSchema
    {
      get { return colorSchema; }
    }

    /// <summary>
    /// Gets all point cloud revisions.
    /// </summary>
    /// <value>The revisions.</value>
    public IList<PointCloudRevision> Revisions
    {
      get { return revisions; }
    }

    /// <summary>
    /// Gets the current revision.
    /// </summary>
    /// <value>The active revision.</value>
    public PointCloudRevision CurrentRevision
    {
      get { return current; }
    }

    /// <summary>
    /// Gets the current revision for display modification, can be set independently.
    /// </summary>
    /// <value>The display revision.</value>
    public PointCloudRevision DisplayRevision
    {
      // When no separate display revision is set, display follows the current revision, so
      // consumers never need to check both.
      get { return display ?? current; }
      set
      {
        // Setting null falls back to the current revision for display.
        display = value;

        // The display revision may not be in the revisions list, so it is given the cloud
        // transform here instead of through AddRevision.
        if (value != null)
          value.Transform = transform;
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Create simple point cloud representation from input slices.
    /// </summary>
    /// <param name="slices">The slices.</param>
    /// <returns>Point cloud</returns>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Legacy code")]
    internal static PointCloud Create(IEnumerable<PointCloudSlice> slices)
    {
      var cloud = new PointCloud();

      // The colour mode keeps the schema's default, because this overload skips the selection the
      // public overloads perform.
      var revision = PointCloudRevision.Create(slices);
      cloud.AddRevision(revision, true);

      return cloud;
    }

    /// <summary>
    /// Create simple point cloud representation from input revision.
    /// </summary>
    /// <param name="revision">The revision.</param>
    /// <returns>Point cloud</returns>
    public static PointCloud Create(PointCloudRevision revision)
    {
      var cloud = new PointCloud();
      // makeCurrent is true, so the new revision becomes both the only revision and the current
      // one.
      cloud.AddRevision(revision, true);

      PointCloudColorSchema colorSchema = cloud.colorSchema;

      // RGB wins when both colour bounds exist. Intensity and SNR are used only if both bounds are
      // real numbers and their range is strictly positive; for example, Min 5 and Max 5 give a
      // range of 0 and fall through. If nothing qualifies, the cloud uses a single colour.
      if (revision.MaxColor != null && revision.MinColor != null)
      {
        colorSchema.ColorMode = PointCloudColorMode.Rgb;
      }
      else if (revision.HasIntensity && !double.IsNaN(revision.MaxIntensity) && !double.IsNaN(revision.MinIntensity) && revision.MaxIntensity - revision.MinIntensity > 0.0)
      {
        colorSchema.ColorMode = PointCloudColorMode.Intensity;
      }
      else if (revision.HasSnr && !double.IsNaN(revision.MaxSnr) && !double.IsNaN(revision.MinSnr) && revision.MaxSnr - revision.MinSnr > 0.0)
      {
        colorSchema.ColorMode = PointCloudColorMode.Snr;
      }
      else
      {
        colorSchema.ColorMode = PointCloudColorMode.SingleColor;
        colorSchema.SingleColorSource = FeatureStyleSource.Layer;
      }

      return cloud;
    }

    /// <summary>
    /// Create simple point cloud representation from input slices with additional parameters.
    /// </summary>
    /// <param name="creationData">Additional point cloud creation parameters.</param>
    /// <param name="slices">The slices.</param>
    /// <returns>Point cloud</returns>
    /// <exception cref="System.ArgumentNullException">creationData</exception>
    public static PointCloud Create(PointCloudCreationData creationData, IEnumerable<PointCloudSlice> slices)
    {
      var cloud = new PointCloud();

      var revision = PointCloudRevision.Create(creationData, slices);
      cloud.AddRevision(revision, true);

      PointCloudColorSchema colorSchema = cloud.colorSchema;

      // Same preference order as the revision overload: RGB, then intensity with a positive range,
      // then SNR with a positive range, then a single colour.
      if (revision.MaxColor != null && revision.MinColor != null)
      {
        colorSchema.ColorMode = PointCloudColorMode.Rgb;
      }
      else if (revision.HasIntensity && !double.IsNaN(revision.MaxIntensity) && !double.IsNaN(revision.MinIntensity) && revision.MaxIntensity - revision.MinIntensity > 0.0)
      {
        colorSchema.ColorMode = PointCloudColorMode.Intensity;
      }
      else if (revision.HasSnr && !double.IsNaN(revision.MaxSnr) && !double.IsNaN(revision.MinSnr) && revision.MaxSnr - revision.MinSnr > 0.0)
      {
        colorSchema.ColorMode = PointCloudColorMode.Snr;
      }
      else
      {
        colorSchema.ColorMode = PointCloudColorMode.SingleColor;
        colorSchema.SingleColorSource = FeatureStyleSource.Layer;
      }

      return cloud;
    }

    /// <summary>
    /// Add a new revision.
    /// </summary>
    /// <param name="revision">The revision.</param>
    /// <param name="makeCurrent">if set to <c>true</c> [make current].</param>
    /// <exception cref="System.ArgumentNullException">revision</exception>
    /// <exception cref="System.ArgumentException">Revision already part of the point cloud;revision</exception>
    public void AddRevision(PointCloudRevision revision, bool makeCurrent)
    {
      if (revision == null)
        throw new ArgumentNullException("revision");

      // A revision may appear only once, because the current and display references and the
      // pairwise Equals rely on each list entry being distinct.
      if (revisions.Contains(revision))
        throw new ArgumentException("Revision already part of the point cloud", "revision");

      // Every revision carries the cloud transform, so one must be assigned before the revision is
      // listed.
      revision.Transform = transform;
      revision.ColorSchema = colorSchema;
      revisions.Add(revision);

      // The first revision added always becomes current, even when makeCurrent is false, so a
      // non-empty cloud always has a current revision.
      if (makeCurrent || current == null)
        current = revision;
    }

    /// <summary>
    /// Make the given revision current.
    /// </summary>
    /// <param name="revision">The revision.</param>
    /// <exception cref="System.ArgumentNullException">revision</exception>
    /// <exception cref="System.ArgumentException">Revision is not part of the point cloud;revision</exception>
    public void MakeCurrentRevision(PointCloudRevision revision)
    {
      if (revision == null)
        throw new ArgumentNullException("revision");

      if (!revisions.Contains(revision))
        throw new ArgumentException("Revision is not part of the point cloud", "revision");

      current = revision;
    }

    /// <summary>
    /// Removes a revision.
    /// </summary>
    /// <param name="revision">The revision.</param>
    /// <returns>True if the revision was part of point cloud and successfully removed.</returns>
    /// <exception cref="System.ArgumentNullException">revision</exception>
    public bool RemoveRevision(PointCloudRevision revision)
    {
      if (revision == null)
        throw new ArgumentNullException("revision");

      // Removing the current or display revision does not clear those fields, so they can still
      // point at a revision that is no longer listed.
      return revisions.Remove(revision);
    }

    /// <summary>
    /// Adds a slice to the current revision.
    /// </summary>
    /// <param name="slice">The slice.</param>
    /// <exception cref="System.InvalidOperationException">Missing current point cloud revision</exception>
    public void AddSlice(PointCloudSlice slice)
    {
      // The slice and load operations all work on the current revision and fail fast without one,
      // unlike the read-only properties, which return defaults.
      if (current == null)
        throw new InvalidOperationException("Missing current point cloud revision");

      current.AddSlice(slice);
    }

    /// <summary>
    /// Loads the slices of current revision.
    /// </summary>
    /// <param name="workUnit">The WorkUnit.</param>
    /// <param name="forceReload">if set to <c>true</c> [force reload].</param>
    /// <param name="action">The action.</param>
    /// <exception cref="System.InvalidOperationException">Missing current point cloud revision</exception>
    public void LoadSlices(ICatalogOperationUnit workUnit, bool forceReload, Action<PointCloudRevision, PointCloudSlice> action)
    {
      if (current == null)
        throw new InvalidOperationException("Missing current point cloud revision");

      current.LoadSlices(workUnit, forceReload, action);
    }

    /// <summary>
    /// Loads the slices of current revision asynchronous.
    /// </summary>
    /// <param name="workUnit">The WorkUnit.</param>
    /// <param name="forceReload">if set to <c>true</c> [force reload].</param>
    /// <param name="action">The action.</param>
    /// <exception cref="System.InvalidOperationException">Missing current point cloud revision</exception>
    public void LoadSlicesAsync(ICatalogOperationUnit workUnit, bool forceReload, Action<PointCloudRevision, PointCloudSlice> action)
    {
      if (current == null)
        throw new InvalidOperationException("Missing current point cloud revision");

      current.LoadSlicesAsync(workUnit, forceReload, action);
    }

    /// <summary>
    /// Loads the slices of current revision parallel.
    /// </summary>
    /// <param name="workUnit">The WorkUnit.</param>
    /// <param name="forceReload">if set to <c>true</c> [force reload].</param>
    /// <param name="action">The action.</param>
    /// <exception cref="System.InvalidOperationException">Missing current point cloud revision</exception>
    public void LoadSlicesParallel(ICatalogOperationUnit workUnit, bool forceReload, Action<PointCloudRevision, PointCloudSlice> action)
    {
      if (current == null)
        throw new InvalidOperationException("Missing current point cloud revision");

      current.LoadSlicesParallel(workUnit, forceReload, action);
    }

    /// <summary>
    /// We want to break the linkage between the point cloud revision and referenced
    /// blob files.
    /// </summary>
    /// <returns>A list of send byte arrays/</returns>
    /// <exception cref="System.InvalidOperationException">Missing current point cloud revision</exception>
    public List<byte[]> DetachSlices()
    {
      if (current == null)
        throw new InvalidOperationException("Missing current point cloud revision");

      return current.DetachSlices();
    }

    /// <summary>
    /// To be implemented by the specialized shape class. Extends the bounding box given, if
    /// not empty.
    /// </summary>
    /// <param name="existingBoundingBox">The existing bounding box.</param>
    [SuppressMessage("Microsoft.Usage", "CA1062", Justification = "Legacy code")]
    public override sealed void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
    {
      // Uses the display revision, which falls back to the current one, so the bounds follow what
      // is shown.
      PointCloudRevision revision = DisplayRevision;

      if (revision != null)
        revision.ExtendBoundingBox(ref existingBoundingBox);
    }

    /// <summary>
    /// Gets the construction vertices.
    /// </summary>
    /// <returns></returns>
    public override sealed IEnumerable<IPoint3> GetConstructionVertices()
    {
      return new List<IPoint3>();
    }

    /// <summary>
    /// Removes a distinct point. If this shape does not affect by the point removal it returns
    /// itself. If the remained point count is less then the minimal point count, a default,
    /// valid shape of the same type merges results together with successfully remained points.
    /// In this case it returns a new shape. Its the callers decision to keep or dispose the instance on which
    /// this method was called.
    /// </summary>
    /// <param name="point">The point to be removed</param>
    /// <param name="equalityComparer">The equality comparer defining the permissibility to remove a point</param>
    /// <returns>
    /// itself if point count is greater or equal then the minimum point count of the shape otherwise
    /// a default, valid shape of the same type with all still valid points
    /// </returns>
    public override sealed IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
    {
      // A point cloud has no removable construction points, so it always returns itself unchanged.
      return this;
    }

    /// <summary>
    /// Applies the geometric shape transformation.
    /// The exact behaviour is defined by <paramref name="shapeTransform"/> and <paramref name="context"/> being passed.
    /// </summary>
    /// <param name="shapeTransform">The shape transform instance.</param>
    /// <param name="context">The transformation context to be applied while transforming.</param>
    /// <returns>
    /// True if the shape has been changed, false if the transformation was not successful.
    /// </returns>
    /// <exception cref="System.InvalidOperationException"></exception>
    public override bool ShapeTransform(IShapeTransform shapeTransform, TransformationContext context)
    {
      // Point clouds change position only through the Transform property, and both ShapeTransform
      // overloads always throw.
      throw new InvalidOperationException();
    }

    /// <summary>
    /// Applies a transformation matrix to this shape instance.
    /// </summary>
    /// <param name="transform">The transformation matrix to be applied</param>
    /// <param name="context">The transformation context to be applied while transforming.</param>
    /// <exception cref="System.InvalidOperationException"></exception>
    public override void ShapeTransform(ref Matrix4D transform, TransformationContext context)
    {
      throw new InvalidOperationException();
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance;
    /// otherwise, <c>false</c>.
    /// </returns>
    public override sealed bool Equals(object obj)
    {
      return Equals(obj as IShape);
    }

    /// <summary>
    /// Determines whether the specified <see cref="IShape" />, is equal to this instance.
    /// </summary>
    /// <param name="shape">The shape to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance;
    /// otherwise, <c>false</c>.
    /// </returns>
    public override sealed bool Equals(IShape shape)
    {

      // shortcut for x = x
      var other = shape as PointCloud;
      // A null other falls through here, because only non-PointCloud input makes the cast null and
      // ReferenceEquals(this, null) is false.
      if (!ReferenceEquals(this, other))
      {
        // shortcut for x = NULL
        if (other == null)
          return false;

        // test the more trivial properties first
        if (revisions != null)
        {
          // Revisions are compared in order, so two clouds with the same revisions in a different
          // order are not equal.
          if (other.revisions == null || revisions.Count != other.revisions.Count)
            return false;

          for (int i = 0; i < revisions.Count; i++)
          {
            if (!revisions[i].Equals(other.revisions[i]))
              return false;
          }
        }
        else
        {
          if (other.revisions != null)
            return false;
        }

        if (display != null)
        {
          // Compares the display field itself, not DisplayRevision, so a cloud whose display is
          // unset is not equal to one whose display is explicitly set to its current revision.
          if (!display.Equals(other.display))
            return false;
        }
        else
        {
          if (other.display != null)
            return false;
        }

        // The current revision is not compared directly; clouds that differ only in which listed
        // revision is current count as equal.
        if (GetDimension() != other.GetDimension() || transform != other.transform || !PointCloudColorSchema.AreEqual(colorSchema, other.ColorSchema))
          return false;
      }

      // same reference or equal
      return true;
    }

    /// <summary>
    /// Gets the hash code of this instance.
    /// </summary>
    /// <returns>
    /// Hash code representation of this instance.
    /// </returns>
    public override sealed int GetHashCode()
    {
      int hashCode = 17;

      List<PointCloudRevision> locRevisions = revisions;
      if (locRevisions != null)
      {
        for (int i = 0; i < locRevisions.Count; i++)
        {
          // XOR makes the order of revisions irrelevant and lets duplicate hashes cancel. This is
          // looser than Equals, which is allowed, but hash collisions increase.
          hashCode ^= (revisions[i].GetHashCode() * 23);
        }
      }

      PointCloudRevision locDisplay = display;
      if (locDisplay != null)
        hashCode ^= (locDisplay.GetHashCode() * 31);

      hashCode ^= GetDimension().GetHashCode();
      hashCode ^= transform.GetHashCode();

      // The hash depends on mutable state, so changing a cloud while it is a key in a hash-based
      // collection loses it.
      return colorSchema.GetHashCode() ^ hashCode;
    }

    #endregion

    #region Private members

    /// <summary>
    /// Initializes a new instance of the <see cref="PointCloud"/> class.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Legacy code")]
    protected PointCloud()
      : base(DimensionKind.XYZ)
    {
      // Starts with an identity transform, an empty revision list, no current revision and a
      // default colour schema. The Create methods then add the first revision.
      transform = Matrix4D.Identity;
      revisions = new List<PointCloudRevision>();
      current = null;
      colorSchema = new PointCloudColorSchema();
    }

    /// <summary>
    /// Called when the dimension changes. Offers the chance to derived
    /// classes to call methods that need to known the dimension in advance.
    /// </summary>
    /// <param name="oldDimension">The old dimension.</param>
    /// <param name="newDimension">The new dimension.</param>
    /// <returns></returns>
    protected override sealed DimensionKind DimensionChanging(DimensionKind oldDimension, DimensionKind newDimension)
    {
      return newDimension;
    }

    /// <summary>
    /// Accepts the specified visitor.
    /// </summary>
    /// <param name="visitor">The visitor.</param>
    /// <returns></returns>
    protected override sealed Shape Accept(ShapeVisitor visitor)
    {
      return this;
    }

    /// <summary>
    /// Called after deserialization is finished.
    /// </summary>
    /// <param name="context">Deserialization context.</param>
    [OnDeserialized]
    private void OnDeserialized(StreamingContext context)
    {
      // The revisions' Transform and ColorSchema are set here after deserialization, because the
      // cloud restores them for each revision and the display revision when loading.
      InitializeRevisions();
    }

    /// <summary>
    /// Initialize point cloud revisions.
    /// </summary>
    private void InitializeRevisions()
    {
      var revisionList = revisions;
      if (revisionList != null)
      {
        foreach (var revision in revisionList)
        {
          revision.Transform = transform;
          // Every revision shares the cloud's single colour schema instance, so a change to the
          // schema is seen by all of them.
          revision.ColorSchema = colorSchema;
        }
      }

      var locDisplay = display;
      if (locDisplay != null)
      {
        // The display revision may be outside the list, so it is set up separately.
        locDisplay.Transform = transform;
        locDisplay.ColorSchema = colorSchema;
      }
    }


    /// <summary>
    /// Update point cloud transformation.
    /// </summary>
    private void UpdateTransform()
    {
      var revisionList = revisions;
      if (revisionList != null)
      {
        foreach (var revision in revisionList)
          revision.Transform = transform;
      }

      var locDisplay = display;
      if (locDisplay != null)
        locDisplay.Transform = transform;
    }

    #endregion
  }
}
