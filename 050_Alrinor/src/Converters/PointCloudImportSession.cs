using System;
using System.Collections.Generic;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Pcl.Shapes;

namespace Converters
{
  /// <summary>
  /// Point-cloud import state. Output goes either to a blob directory or through a catalog work
  /// unit, depending on the constructor used.
  /// </summary>
  internal class PointCloudImportSession : IPipelineHandler
  {
    private ICatalogOperationUnit _workUnit;
    private string _blobDirectory;
    private bool _createPoisson;
    private PointCloudSourceFormat _format;
    private List<PointCloudSlice> _slices;
    private List<IPointCloudRevision> _revisions;
    private double _sampleCount;
    /// <summary>
    /// The running count and sum behind AverageSample.
    /// </summary>
    private double _sampleSum;

    /// <param name="createPoisson">if set to <c>true</c> [create poisson].</param>
    public PointCloudImportSession(bool createPoisson, PointCloudSourceFormat format)
    {
      _workUnit = null;
      _blobDirectory = null;
      _createPoisson = createPoisson;
      _format = format;
      _revisions = new List<IPointCloudRevision>();
      _sampleCount = 0;
      _sampleSum = 0;
    }

    /// <summary>
    /// Imports to existing blob directory.
    /// </summary>
    /// <param name="blobDirectory">The blob directory.</param>
    /// <param name="createPoisson">if set to <c>true</c> [create poisson].</param>
    public PointCloudImportSession(string blobDirectory, bool createPoisson, PointCloudSourceFormat format)
    {
      _workUnit = null;
      _blobDirectory = blobDirectory;
      _createPoisson = createPoisson;
      _format = format;
      _revisions = new List<IPointCloudRevision>();
      _sampleCount = 0;
      _sampleSum = 0;
      // An empty string is rejected as well as null; both throw ArgumentNullException.
      if (string.IsNullOrEmpty(_blobDirectory))
      {
        throw new ArgumentNullException("blobDirectory");
      }
    }

    /// <summary>
    /// Imports to storage managed by CatalogOperationUnit
    /// </summary>
    /// <param name="workUnit">The work unit.</param>
    /// <param name="createPoisson">if set to <c>true</c> [create poisson].</param>
    public PointCloudImportSession(ICatalogOperationUnit workUnit, bool createPoisson, PointCloudSourceFormat format)
    {
      _workUnit = workUnit;
      _blobDirectory = null;
      _createPoisson = createPoisson;
      _format = format;
      _revisions = new List<IPointCloudRevision>();
      _sampleCount = 0;
      _sampleSum = 0;
      if (_workUnit == null)
      {
        throw new ArgumentNullException("workUnit");
      }
    }

    /// <summary>
    /// Imports to storage managed by CatalogOperationUnit
    /// </summary>
    /// <param name="workUnit">The work unit.</param>
    /// <param name="createPoisson">if set to <c>true</c> [create poisson].</param>
    public PointCloudImportSession(ICatalogOperationUnit workUnit, bool createPoisson)
    {
      // The format is set to Unknown; _blobDirectory stays at its default of null.
      _workUnit = workUnit;
      _createPoisson = createPoisson;
      _format = PointCloudSourceFormat.Unknown;
      _revisions = new List<IPointCloudRevision>();
      _sampleCount = 0;
      _sampleSum = 0;
      if (_workUnit == null)
      {
        throw new ArgumentNullException("workUnit");
      }
    }

    #region Virtual Methods

    /// <summary>
    /// Starts a new list of slices.
    /// </summary>
    public virtual void Begin()
    {
      // Each call replaces the list, so slices gathered before it are dropped.
      _slices = new List<PointCloudSlice>();
    }

    #endregion Virtual Methods

    #region Private Fields and Properties

    public List<IPointCloudRevision> Revisions { get { return _revisions; } }

    #endregion Private Fields and Properties

    public double AverageSample
    {
      get
      {
        double sampleCount = _sampleCount;
        // NaN is returned when there are no samples instead of dividing by zero. For example, a
        // sum of 12 over 4 samples gives 3.
        if (sampleCount > 0)
        {
          return _sampleSum / sampleCount;
        }
        return Double.NaN;
      }
    }
  }
}
