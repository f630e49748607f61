/*
 * Defines dense point cloud filtering: it hands the FilterDensePointCloud task, the imaging
 * settings and the image group to the MVS processing base, and executes by enqueuing a job. Unlike
 * orthophoto creation, it adds no preparation check of its own.
 */
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using System;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Operations.Mvs
{
    #region FilterDensePointCloudOperation

    [Serializable]
    public sealed class FilterDensePointCloudOperation
        : MvsProcessingOperation
    {
        public FilterDensePointCloudOperation(ImagingSettings imagingSettings, IImageGroup imageGroup)
            : base(MvsProcessingTask.FilterDensePointCloud, imagingSettings, imageGroup)
        { }

        public override string AuditLogEntryKind
            => @"FilterDensePointCloudOperation";

        protected override void Execute(OperationUnit operationUnit)
            => EnqueueJob(operationUnit);
    }
    #endregion FilterDensePointCloudOperation
}
