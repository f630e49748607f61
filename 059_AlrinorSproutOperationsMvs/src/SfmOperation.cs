/*
 * Defines the structure-from-motion step of MVS processing, whose execution enqueues a job. For
 * asynchronous GPU processing, preparation first checks the CUDA driver and falls back to the CPU
 * before base preparation runs.
 */
using System;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Math.Cuda;
using Alrinor.Sprout.Operations;
using NLog;

namespace Alrinor.Sprout.Operations.Mvs
{
	[Serializable]
	public sealed class SfmOperation : MvsProcessingOperation
	{
		private static readonly Logger Logger;

		public override string AuditLogEntryKind => "AuditLogEntryKind_SfM";

		public SfmOperation(ImagingSettings imagingSettings, IImageGroup imageGroup)
			: base(MvsProcessingTask.SfM, imagingSettings, imageGroup)
		{
		}

		protected override void Execute(OperationUnit operationUnit)
		{
			EnqueueJob(operationUnit);
		}

		protected override void Prepare(OperationUnit operationUnit)
		{
			if (ProcessingParameters.SfmProcessingMode == ProcessingMode.Asynchronous && ProcessingParameters.SFMDevice == DeviceKind.GPU)
			{
				int num = 0;
				int num2 = 0;
				// A failed query or a driver below 9.2 triggers the fallback: 9.1 fails because
				// the major is 9 and the minor 1 is under 2, while 10.0 passes.
				if (!new QueryCudaDeviceInfo().TryGetDriverVersion(out num, out num2) || num < 9 || (num == 9 && num2 < 2))
				{
					MvsProcessingFeedback mvsProcessingFeedback = new MvsProcessingFeedback(Context, OperationState.Failed, MvsHostSettings.ServiceUrl ?? "ApplicationName", MvsProcessingFeedback.ReasonKind.CudaDriverVersionInsufficient);
					PublishFeedback(mvsProcessingFeedback);
					ProcessingParameters.SFMDevice = DeviceKind.CPU;
				}
				// This logs the queried version within the GPU branch whether or not it passed the
				// check.
				Logger.Info<int, int>("CudaDriverVersionInfoMessage", num, num2);
			}
			base.Prepare(operationUnit);
		}

		static SfmOperation()
		{
			Logger = LogManager.GetCurrentClassLogger();
		}
	}
}
