using System;
using System.Collections.Generic;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Pcl.Descriptors;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Pcl.Core
{
  /// <summary>
  /// Implementation of encoder sink.
  /// </summary>
  internal class PclEncoderSinkImpl : IPclEncoderSink
  {
    #region Private members

    private ICatalogOperationUnit workUnit;
    private string blobDirectory;

    private bool createCloud;
    private PointCloudSourceFormat sourceFormat;
    private List<PointCloudSlice> slices;
    private List<IPointCloudRevision> clouds;

    private double memTotal;
    private double memTotalUncompressed;

    #endregion

    #region Public interface

    /// <summary>
    /// Gets the encoded cloud list.
    /// </summary>
    /// <value>The clouds.</value>
    public List<IPointCloudRevision> Clouds
    {
      get { return clouds; }
    }

    /// <summary>
    /// Gets the compression ratio.
    /// </summary>
    public double CompressionRatio
    {
      get
      {
        // A ratio above 1 means the data compressed. For example, 400 uncompressed bytes over 100
        // stored bytes gives 4. NaN means nothing has been counted yet, which also avoids dividing
        // by zero.
        if (memTotal > 0)
          return memTotalUncompressed / memTotal;

        return double.NaN;
      }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="PclEncoderSinkImpl"/> class.
    /// </summary>
    /// <param name="_createCloud">if set to <c>true</c> [create cloud].</param>
    /// <param name="_sourceFormat">The source format.</param>
    public PclEncoderSinkImpl(bool _createCloud, PointCloudSourceFormat _sourceFormat)
    {
      // This overload has neither a work unit nor a blob directory, so the sink has no storage
      // target.
      workUnit = null;
      blobDirectory = null;

      createCloud = _createCloud;
      sourceFormat = _sourceFormat;
      clouds = new List<IPointCloudRevision>();

      memTotal = 0;
      memTotalUncompressed = 0;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PclEncoderSinkImpl"/> class.
    /// </summary>
    /// <param name="_blobDirectory">The BLOB directory.</param>
    /// <param name="_createCloud">if set to <c>true</c> [create cloud].</param>
    /// <param name="_sourceFormat">The source format.</param>
    /// <exception cref="System.ArgumentNullException">Thrown if blobDirectory is null or empty.</exception>
    public PclEncoderSinkImpl(string _blobDirectory, bool _createCloud, PointCloudSourceFormat _sourceFormat)
    {
      workUnit = null;
      blobDirectory = _blobDirectory;

      createCloud = _createCloud;
      sourceFormat = _sourceFormat;
      clouds = new List<IPointCloudRevision>();

      memTotal = 0;
      memTotalUncompressed = 0;

      // The check runs after the fields are assigned, so a failure still leaves a fully set object
      // that is never returned. Both null and an empty string are rejected.
      if (string.IsNullOrEmpty(blobDirectory))
        throw new ArgumentNullException("blobDirectory");
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PclEncoderSinkImpl"/> class.
    /// </summary>
    /// <param name="_workUnit">The WorkUnit.</param>
    /// <param name="_createCloud">if set to <c>true</c> [create cloud].</param>
    /// <param name="_sourceFormat">The source format.</param>
    /// <exception cref="System.ArgumentNullException">Thrown if workUnit is null.</exception>
    public PclEncoderSinkImpl(ICatalogOperationUnit _workUnit, bool _createCloud, PointCloudSourceFormat _sourceFormat)
    {
      workUnit = _workUnit;
      blobDirectory = null;

      createCloud = _createCloud;
      sourceFormat = _sourceFormat;
      clouds = new List<IPointCloudRevision>();

      memTotal = 0;
      memTotalUncompressed = 0;

      if (workUnit == null)
        throw new ArgumentNullException("workUnit");
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PclEncoderSinkImpl"/> class.
    /// </summary>
    /// <param name="_workUnit">The WorkUnit.</param>
    /// <param name="_createCloud">if set to <c>true</c> [create cloud].</param>
    /// <exception cref="System.ArgumentNullException">Thrown if workUnit is null.</exception>
    public PclEncoderSinkImpl(ICatalogOperationUnit _workUnit, bool _createCloud)
      : this(_workUnit, _createCloud, PointCloudSourceFormat.Undefined)
    {
    }

    #endregion

    #region IPclEncoderSink Members

    /// <summary>
    /// Begins this instance.
    /// </summary>
    public virtual void Begin()
    {
      // The slice list is created only on Begin, so slices is null until Begin has been called.
      slices = new List<PointCloudSlice>();
    }

    #endregion
  }
}
