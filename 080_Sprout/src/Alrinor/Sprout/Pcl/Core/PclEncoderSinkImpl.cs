/*
 * Holds the state of a point cloud encoding sink: an optional destination, a flag for whether
 * clouds are created, the source format, the list of produced cloud revisions, and byte totals for
 * the compression ratio. The destination depends on the constructor: none, a blob directory, or a
 * catalog operation unit. The directory and work unit constructors reject missing destinations.
 * Begin must run before slices are used, because the slice list is null until then.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Pcl.Core
{
    internal class PclEncoderSinkImpl : IPclEncoderSink
    {
        public List<IPointCloudRevision> Clouds
        {
            get
            {
                return clouds;
            }
        }

        /// <summary>
        /// Uncompressed total divided by compressed total, e.g. 1000 and 250 give 4.0. NaN means
        /// nothing has been counted yet, and it is returned instead of dividing by zero.
        /// </summary>
        public double CompressionRatio
        {
            get
            {
                if (memTotal > 0)
                {
                    return memTotalUncompressed / memTotal;
                }
                else
                {
                    return double.NaN;
                }
            }
        }

        /// <summary>
        /// Constructor with no destination: both workUnit and blobDirectory stay null and nothing
        /// is validated.
        /// </summary>
        public PclEncoderSinkImpl(bool _createCloud, PointCloudSourceFormat _sourceFormat)
        {
            workUnit         = null;
            blobDirectory    = null;
            createCloud      = _createCloud;
            sourceFormat     = _sourceFormat;
            clouds           = new List<IPointCloudRevision>();

            memTotal         = 0;
            memTotalUncompressed = 0;
        }

        public PclEncoderSinkImpl(string _blobDirectory, bool _createCloud, PointCloudSourceFormat _sourceFormat)
        {
            workUnit            = null;
            blobDirectory       = _blobDirectory;
            createCloud         = _createCloud;
            sourceFormat        = _sourceFormat;
            clouds              = new List<IPointCloudRevision>();

            memTotal            = 0;
            memTotalUncompressed = 0;

            // An empty string is rejected as well, but it is still reported as
            // ArgumentNullException.
            if (string.IsNullOrEmpty(blobDirectory))
            {
                throw new ArgumentNullException("blobDirectory");
            }
        }

        public PclEncoderSinkImpl(ICatalogOperationUnit _workUnit, bool _createCloud, PointCloudSourceFormat _sourceFormat)
        {
            workUnit         = _workUnit;
            blobDirectory    = null;
            createCloud      = _createCloud;
            sourceFormat     = _sourceFormat;
            clouds           = new List<IPointCloudRevision>();

            memTotal         = 0;
            memTotalUncompressed = 0;

            if (workUnit == null)
            {
                throw new ArgumentNullException("workUnit"); 
            }
        }

        /// <summary>
        /// Leaves blobDirectory at its default null and sets the source format to Undefined.
        /// </summary>
        public PclEncoderSinkImpl(ICatalogOperationUnit _workUnit, bool _createCloud)
        {
            workUnit         = _workUnit;
            createCloud      = _createCloud;
            sourceFormat     = PointCloudSourceFormat.Undefined;
            clouds           = new List<IPointCloudRevision>();

            memTotal         = 0;
            memTotalUncompressed = 0;

            if (workUnit == null)
            {
                throw new ArgumentNullException("workUnit");
            }
        }

        /// <summary>
        /// Replaces any previous slice list with an empty one, so each call starts a fresh set of
        /// slices.
        /// </summary>
        public virtual void Begin()
        {
            slices = new List<PointCloudSlice>();
        }

        private ICatalogOperationUnit     workUnit;
        private string                    blobDirectory;
        private bool                      createCloud;
        private PointCloudSourceFormat    sourceFormat;
        private List<PointCloudSlice>     slices;
        private List<IPointCloudRevision> clouds;
        /// <summary>
        /// Denominator of CompressionRatio; zero means no ratio is available yet.
        /// </summary>
        private double                    memTotal;
        private double                    memTotalUncompressed;
    }

}
