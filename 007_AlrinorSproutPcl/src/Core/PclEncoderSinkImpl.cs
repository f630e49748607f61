/*
 * Encoder sink whose constructors record a create-cloud flag and a source format, plus either a
 * blob directory, a catalog work unit, or neither. The directory and work-unit constructors reject
 * a missing target, while the flag-only constructor leaves both null. Begin installs a fresh slice
 * list; until it runs, slices is null. Clouds exposes the revision list, and CompressionRatio is
 * derived from two memory totals that start at zero.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Pcl.Core
{
    internal partial class PclEncoderSinkImpl : IPclEncoderSink
    {
        private List<Alrinor.Sprout.Pcl.Contracts.IPointCloudRevision> clouds;
        /// <summary>
        /// Returns the internal list itself rather than a copy, so callers see later additions and
        /// can change its contents.
        /// </summary>
        public List<Alrinor.Sprout.Pcl.Contracts.IPointCloudRevision> Clouds
        {
            get { return this.clouds; }
        }

        private double memTotal;
        private double memTotalUncompressed;
        /// <summary>
        /// Ratio of uncompressed to compressed totals; for example, 300 over 100 gives 3.0. A total
        /// of zero or less, or NaN, fails the test and yields NaN instead of a division by zero.
        /// </summary>
        public double CompressionRatio
        {
            get
            {
                double mem = memTotal;
                if (mem > 0.0)
                    return memTotalUncompressed / mem;
                return double.NaN;
            }
        }

        private ICatalogOperationUnit workUnit;
        private string blobDirectory;
        private bool createCloud;
        private PointCloudSourceFormat sourceFormat;
        private List<PointCloudSlice> slices;

        /// <summary>
        /// Leaves both workUnit and blobDirectory null, so this sink has neither target.
        /// </summary>
        public PclEncoderSinkImpl([MarshalAs(UnmanagedType.U1)]bool _createCloud, PointCloudSourceFormat _sourceFormat)
        {
            this.workUnit = null;
            this.blobDirectory = null;
            this.createCloud = _createCloud;
            this.sourceFormat = _sourceFormat;
            this.clouds = new List<IPointCloudRevision>();
            this.memTotal = 0;
            this.memTotalUncompressed = 0;
        }

        /// <summary>
        /// The check runs only after every field is set; both null and empty directories throw,
        /// with the exception naming blobDirectory.
        /// </summary>
        public PclEncoderSinkImpl(string _blobDirectory, [MarshalAs(UnmanagedType.U1)]bool _createCloud, PointCloudSourceFormat _sourceFormat)
        {
            this.workUnit = null;
            this.blobDirectory = _blobDirectory;
            this.createCloud = _createCloud;
            this.sourceFormat = _sourceFormat;
            this.clouds = new List<IPointCloudRevision>();
            this.memTotal = 0;
            this.memTotalUncompressed = 0;

            if (string.IsNullOrEmpty(this.blobDirectory))
                throw new ArgumentNullException("blobDirectory");
        }

        /// <summary>
        /// A null work unit throws, and blobDirectory stays null on this path.
        /// </summary>
        public PclEncoderSinkImpl(ICatalogOperationUnit _workUnit, [MarshalAs(UnmanagedType.U1)]bool _createCloud, PointCloudSourceFormat _sourceFormat)
        {
            this.workUnit = _workUnit;
            this.blobDirectory = null;
            this.createCloud = _createCloud;
            this.sourceFormat = _sourceFormat;
            this.clouds = new List<IPointCloudRevision>();
            this.memTotal = 0;
            this.memTotalUncompressed = 0;

            if (this.workUnit == null)
                throw new ArgumentNullException("workUnit");
        }

        /// <summary>
        /// Defaults the source format to DataPortal; blobDirectory is not assigned, so it keeps the
        /// reference default of null.
        /// </summary>
        public PclEncoderSinkImpl(ICatalogOperationUnit _workUnit, [MarshalAs(UnmanagedType.U1)]bool _createCloud)
        {
            this.workUnit = _workUnit;
            this.createCloud = _createCloud;
            this.sourceFormat = PointCloudSourceFormat.DataPortal;
            this.clouds = new List<IPointCloudRevision>();
            this.memTotal = 0;
            this.memTotalUncompressed = 0;

            if (this.workUnit == null)
                throw new ArgumentNullException("workUnit");
        }

        /// <summary>
        /// Each call replaces the list, so slices gathered before a repeated Begin are dropped.
        /// </summary>
        public virtual void Begin()
        {
            this.slices = new List<PointCloudSlice>();
        }
    }
}
