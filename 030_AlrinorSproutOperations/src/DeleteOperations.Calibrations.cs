/*
 * Deletion operations for the two calibration kinds, each of which refuses to delete a calibration
 * that is still in use. A TPS calibration counts as unused when the query cache maps it to zero
 * instrument measurements. A camera calibration counts as unused when no cached image has an
 * interior orientation whose calibration is identical to it. Each instance CanDelete forwards the
 * inherited QueryCache and Entity to a static overload, so the same rule can also be checked
 * without building an operation.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Operations
{
	[Serializable, SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
	internal sealed class DeleteTPSCalibrationOperation : GenericDeleteOperation<TPSCalibration>
	{
		internal DeleteTPSCalibrationOperation(DeleteContext deleteContext) : base(deleteContext)
		{
			ModifyLiveUpdateFlags(OperationLiveUpdateFlags.None, OperationLiveUpdateFlags.UpdateAll);
		}

		internal static bool CanDelete(QueryCache queryCache, TPSCalibration calibration)
		{
			if(calibration == null)
				throw new ArgumentNullException("calibration");
			// A calibration with no instrument measurements yields a count of 0 and is deletable.
			return queryCache.TPSCalibrationToTPSInstrumentMeasurement[calibration].Count == 0;
		}

		protected override bool CanDelete(OperationUnit operationUnit)
		{
			return CanDelete(QueryCache, Entity);
		}
	}


	[Serializable, SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
	internal sealed class DeleteCameraCalibrationOperation : GenericDeleteOperation<CameraCalibration>
	{
		internal DeleteCameraCalibrationOperation(DeleteContext deleteContext) : base(deleteContext)
		{
			ModifyLiveUpdateFlags(OperationLiveUpdateFlags.None, OperationLiveUpdateFlags.UpdateAll);
		}

		internal static bool CanDelete(QueryCache queryCache, CameraCalibration cameraCalibration)
		{
			if(cameraCalibration == null)
				throw new ArgumentNullException("cameraCalibration");
			// Matching uses IsIdentical, not reference equality, and images with no interior
			// orientation are skipped, so one matching image is enough to block deletion.
			return !queryCache.Images.Any(i => i.InteriorOrientation != null && i.InteriorOrientation.CameraCalibration.IsIdentical(cameraCalibration));
		}

		protected override bool CanDelete(OperationUnit operationUnit)
		{
			return CanDelete(QueryCache, Entity);
		}
	}
}
