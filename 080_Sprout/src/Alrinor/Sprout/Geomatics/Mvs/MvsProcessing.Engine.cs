/*
 * Every MVS step, public or private, goes through RunEngineTask, which shares the fields
 * progressOffset, progressBlocks and kernelResult with the rest of the class, so each task
 * replaces the kernel result of the one before it. The step name passed to the engine is the task
 * enum's name. Helpers that need no progress pass a null callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Mvs;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Pcl.Shapes;

namespace Alrinor.Sprout.Geomatics.Mvs
{
    // The half of MvsProcessing that drives the native MVS engine: each task prepares the output
    // directory, runs its engine step with the progress scaled to the overall range, and reads the
    // kernel result the engine leaves in the output directory. An engine failure ends the task
    // with the engine's message.
    public sealed partial class MvsProcessing
    {
        public void Sfm(MvsConfiguration configuration)
        {
            RunEngineTask(MvsProcessingTask.SfM, configuration, configuration.InputDataFile);
        }

        public void DenseReconstruction(MvsConfiguration configuration)
        {
            RunEngineTask(MvsProcessingTask.DenseReconstruction, configuration, configuration.DenseReconstructionDirectory);
        }

        public void CreateOrthophoto(MvsConfiguration configuration)
        {
            RunEngineTask(MvsProcessingTask.CreateOrthophoto, configuration, configuration.DenseReconstructionDirectory);
        }

        private void BundleAdjustment(MvsConfiguration configuration)
        {
            RunEngineTask(MvsProcessingTask.BundleAdjustment, configuration, configuration.OrientationDirectory);
        }

        private void FilterDensePointCloud(MvsConfiguration configuration)
        {
            RunEngineTask(MvsProcessingTask.FilterDensePointCloud, configuration, configuration.DenseReconstructionDirectory);
        }

        /// <summary>
        /// Prepare must run before the engine does. The KernelResult file is read only after
        /// RunEngine returns, so a failing step throws before kernelResult is replaced.
        /// </summary>
        private void RunEngineTask(MvsProcessingTask task, MvsConfiguration configuration, string input)
        {
            Prepare(configuration);
            Logger.Info("Processing {0} in {1}", task, configuration.OutputDirectory);

            progressOffset = 0.0F;
            progressBlocks = 1;
            // A null input falls back to the output directory. Engine progress is scaled by
            // overallProgressScale and shifted by progressOffset, which is zero here; with a scale
            // of 0.5, an engine value of 40 is raised as 20.
            RunEngine(task.ToString(), input ?? configuration.OutputDirectory, progress => RaiseProcessingProgressEvent(new MvsProcessingProgressEventArgs(progressOffset + progress * overallProgressScale)));

            kernelResult = Deserialize<MvsKernelResult>(Path.Combine(configuration.OutputDirectory, "KernelResult"));
            RaiseProcessingProgressEvent(new MvsProcessingProgressEventArgs(100.0F));
        }

        private static void WriteGcpFile(Dictionary<ITechnicalPoint, Dictionary<int, Vector2D>> pointPairs, double imagePositionSigma, double positionSigma2D, double positionSigma1D, string gcpFile)
        {
            RunEngine("WriteGcpFile", gcpFile, null);
        }

        private static PointCloud EncodePointCloud(string filename, string blobDirectory)
        {
            RunEngine("EncodePointCloud", filename, null);
            throw new NotSupportedException("The encoded point cloud comes from the native engine only");
        }

        /// <summary>
        /// Zero is the engine's success code. Any other code becomes an InvalidOperationException
        /// carrying the engine's message for that code, so callers never see the raw number.
        /// </summary>
        private static void RunEngine(string step, string path, Action<float> progress)
        {
            int result = MvsEngine.Run(step, path, progress);
            if (result != 0)
            {
                throw new InvalidOperationException(MvsEngine.ErrorString(result));
            }
        }
    }
}
