/*
 * Sets up an encoder sink with one of three targets: none, a blob directory, or a catalog work
 * unit. Each constructor resets the cloud list and both memory totals to zero. The constructors
 * that take a directory or a work unit reject a missing value after the fields are assigned. Begin
 * must run before slices are used, because it creates the slice list.
 */
using System;
using System.Collections.Generic;
using Leo.Core;
using Alrinor.Sprout.EditingEngine;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Persistence.Contracts;
namespace Alrinor.Sprout.Pcl.Core
{
    internal class PclEncoderSinkImpl : IPclEncoderSink
    {
        Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit workUnit;
        String blobDirectory;
        Boolean createCloud;
        PointCloudSourceFormat sourceFormat;
        /// <summary>
        /// Stays null until Begin creates it.
        /// </summary>
        List<PointCloudSlice> slices;
        List<IPointCloudRevision> clouds;
        double memTotal;
        double memTotalUncompressed;
        /// <summary>
        /// Returns the live list held by the sink, so callers see clouds added later.
        /// </summary>
        public List<IPointCloudRevision> Clouds
        {
            get { return clouds; }
        }
        public double CompressionRatio
        {
            // Uncompressed size divided by compressed size, for example 300 / 100 = 3.0. It is NaN
            // while memTotal is zero, which avoids dividing by zero.
            get { if (memTotal > 0) return memTotalUncompressed / memTotal; else return double.NaN; }
        }
        public PclEncoderSinkImpl(bool _createCloud, PointCloudSourceFormat _sourceFormat)
        {
            workUnit = null;
            blobDirectory = null;

            createCloud = _createCloud;
            sourceFormat = _sourceFormat;
            clouds = new List<IPointCloudRevision>();

            memTotal = 0;
            memTotalUncompressed = 0;
        }
        public PclEncoderSinkImpl(String _blobDirectory, bool _createCloud, PointCloudSourceFormat _sourceFormat)
        {
            workUnit = null;
            blobDirectory = _blobDirectory;
            createCloud = _createCloud;
            sourceFormat = _sourceFormat;
            clouds = new List<IPointCloudRevision>();

            memTotal = 0;
            memTotalUncompressed = 0;

            // An empty string is rejected as well as null, and both throw ArgumentNullException.
            if (String.IsNullOrEmpty(blobDirectory))
            {
                throw new ArgumentNullException("blobDirectory");
            }
        }
        public PclEncoderSinkImpl(Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit _workUnit, bool _createCloud, PointCloudSourceFormat _sourceFormat)
        {
            workUnit = _workUnit;
            blobDirectory = null;
            createCloud = _createCloud;
            sourceFormat = _sourceFormat;
            clouds = new List<IPointCloudRevision>();

            memTotal = 0;
            memTotalUncompressed = 0;

            if (workUnit == null)
            {
                throw new ArgumentNullException("workUnit");
            }
        }
        public PclEncoderSinkImpl(Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit _workUnit, bool _createCloud)
        {
            workUnit = _workUnit;
            createCloud = _createCloud;
            // This overload uses PtgArtSceneFiles as the source format and leaves blobDirectory at
            // its default null.
            sourceFormat = PointCloudSourceFormat.PtgArtSceneFiles;

            clouds = new List<IPointCloudRevision>();

            memTotal = 0;
            memTotalUncompressed = 0;

            if (workUnit == null)
            {
                throw new ArgumentNullException("workUnit");
            }
        }
        public virtual void Begin()
        {
            // Each call replaces the slice list with a new empty one, so slices from an earlier
            // pass are no longer held here.
            slices = new List<PointCloudSlice>();
        }
    }
}
