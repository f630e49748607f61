/*
 * Defines the bundle adjustment step of MVS processing. Execution enqueues a job for the unit, and
 * preparation checks the group's ground control points before the shared base preparation runs.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Operations;

namespace Alrinor.Sprout.Operations.Mvs
{
	[Serializable]
	public sealed class BundleAdjustmentOperation : MvsProcessingOperation
	{
		public override string AuditLogEntryKind => "AuditLogEntryKind_BundleAdjustment";

		public BundleAdjustmentOperation(ImagingSettings imagingSettings, IImageGroup imageGroup)
			: base(MvsProcessingTask.BundleAdjustment, imagingSettings, imageGroup)
		{
		}

		protected override void Execute(OperationUnit operationUnit)
		{
			EnqueueJob(operationUnit);
		}

		protected override void Prepare(OperationUnit operationUnit)
		{
			object mvsApplication = ImageGroup.MvsApplication;
			// A group without an MVS application yields a null list, which is treated like too few
			// points.
			List<IStereoPair> list = mvsApplication != null ? ((IMvsApplication)mvsApplication).GroundControlPoints : null;
			// With two points or none, a failed feedback is published unless feedback is
			// suppressed, and base preparation runs either way.
			if ((list == null || list.Count < 3) && !SuppressFeedback)
			{
				MvsProcessingFeedback mvsProcessingFeedback = new MvsProcessingFeedback(Context, OperationState.Failed, MvsHostSettings.ServiceUrl ?? "ApplicationName", MvsProcessingFeedback.ReasonKind.BundleAdjustmentMissingGCPs);
				PublishFeedback(mvsProcessingFeedback);
			}
			base.Prepare(operationUnit);
		}
	}
}
