/*
 * RevisionExporter is an export step that holds an open catalog work unit, a flag, a source
 * format, and lists of point cloud slices and revisions. It keeps a running slice count and total
 * size so it can report an average. Begin must run before slices are collected, because it creates
 * the slice list. GlobalFlags holds a static switch that starts as true.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Steps;

namespace Export
{
    internal class RevisionExporter : IExportStep
    {
        private ICatalogOperationUnit workUnit;
        private bool flag;
        private PointCloudSourceFormat sourceFormat;
        private List<PointCloudSlice> slices;
        private List<IPointCloudRevision> revisions;
        /// <summary>
        /// Kept as double so AverageSliceSize divides without integer truncation.
        /// </summary>
        private double sliceCount;
        private double totalSliceSize;

        public List<IPointCloudRevision> Revisions
        {
            get { return revisions; }
        }

        public double AverageSliceSize
        {
            get
            {
                // With no slices counted, the average is NaN rather than a division by zero. For
                // example, a total of 12 over 4 slices gives 3.
                if (sliceCount > 0d)
                {
                    return totalSliceSize / sliceCount;
                }
                return double.NaN;
            }
        }

        public RevisionExporter(ICatalogOperationUnit workUnit, bool flag, PointCloudSourceFormat sourceFormat)
        {
            this.workUnit = workUnit;
            this.flag = flag;
            this.sourceFormat = sourceFormat;
            revisions = new List<IPointCloudRevision>();
            sliceCount = 0d;
            totalSliceSize = 0d;
            // The check runs after the fields are assigned, but a null work unit still stops
            // construction with an exception.
            if (this.workUnit == null)
            {
                throw new ArgumentNullException("workUnit");
            }
        }

        /// <summary>
        /// Uses the enum's default value as the source format.
        /// </summary>
        public RevisionExporter(ICatalogOperationUnit workUnit, bool flag)
            : this(workUnit, flag, default(PointCloudSourceFormat))
        {
        }

        public virtual void Begin()
        {
            // Each call starts a fresh slice list and drops any earlier one, but it leaves the
            // revisions and counters unchanged.
            slices = new List<PointCloudSlice>();
        }
    }
}

namespace Defaults
{
    internal class GlobalFlags
    {
        public static bool Enabled = true;
    }
}
