using System;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Pcl.Descriptors;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Persistence.Contracts;
using Environment = Alrinor.Sprout.Utility.Environment;

namespace Alrinor.Sprout.Pcl.Core
{
  /// <summary>
  /// Implementation of point cloud decoder.
  /// </summary>
  public sealed partial class PclDecoder
  {
    #region Private members

    private ICatalogOperationUnit operationUnit;
    private PointCloudRevision pointCloudRevision;
    private unsafe PclDecoderProfile* decoderProfile;

    private unsafe PclDecoderSink* decoderSink;

    #endregion

    #region Public interface

    /// <summary>
    /// Gets the point cloud.
    /// </summary>
    /// <value>The pointCloudRevision.</value>
    public PointCloudRevision PointCloud
    {
      get { return pointCloudRevision; }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="PclDecoder"/> class.
    /// </summary>
    /// <param name="_operationUnit">The operation unit.</param>
    /// <param name="_pointCloudRevision">The point cloud.</param>
    /// <param name="_decoderProfile">The decoder profile.</param>
    public unsafe PclDecoder(ICatalogOperationUnit _operationUnit, PointCloudRevision _pointCloudRevision, PclDecoderProfile* _decoderProfile)
    {
      operationUnit = _operationUnit;
      pointCloudRevision = _pointCloudRevision;
      decoderProfile = _decoderProfile;

      // The sink is bound per Decode call, not at construction.
      decoderSink = null;

      if (operationUnit == null)
        throw new ArgumentNullException("operationUnit");

      if (pointCloudRevision == null)
        throw new ArgumentNullException("pointCloudRevision");

      // The profile pointer is stored as is. The caller keeps it valid for the decoder's lifetime.
      if (decoderProfile == null)
        throw new ArgumentNullException("decoderProfile");
    }

    #endregion

    /// <summary>
    /// Decodes the complete point cloud into the sink.
    /// </summary>
    /// <param name="_decoderSink">The point cloud sink.</param>
    /// <param name="sliceIndex">Slice to decode, -1 means all.</param>
    public unsafe void Decode(PclDecoderSink* _decoderSink, int sliceIndex)
    {
      if (_decoderSink == null)
        throw new ArgumentNullException("decoderSink");

      // SliceLoaded uses this sink, so it must be set before any slice loads. The pointer must
      // stay valid until loading finishes.
      decoderSink = _decoderSink;

      // ugly hack, but there is no way in .Net to trigger this from code...
      GC.Collect();

      // A sliceIndex of -1 decodes all slices, and forceReload is false, so slices already loaded
      // are not loaded again.
      pointCloudRevision.LoadSlice(operationUnit, sliceIndex, false, SliceLoaded);
    }
  }
}
