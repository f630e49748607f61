using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Mvs;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Jobs;

namespace Alrinor.Sprout.Geomatics.Mvs
{
    // The base of the MVS job workers: it turns a job's arguments into the processing
    // configuration, hands processing progress to the job queue and collects the kernel result
    // that a processing run leaves in the output directory.
    public abstract class MvsJobWorker : JobWorker
    {
        protected MvsJobWorker(JobWorkerKind kind, JobQueue jobQueue, JobInfo jobInfo) : base(jobInfo, jobQueue, kind)
        {
        }

        // Reads the named job argument, given either as a T or, for an enum T, as its name or number.
        public static bool TryParseArgument<T>(JobInfo jobInfo, string name, ref T value)
        {
            if (jobInfo.Arguments == null || !jobInfo.Arguments.TryGetValue(name, out object argument) || argument == null)
            {
                return false;
            }

            if (argument is T typed)
            {
                value = typed;
                return true;
            }

            if (typeof(T).IsEnum)
            {
                try
                {
                    object parsed = argument is string text ? Enum.Parse(typeof(T), text) : Enum.ToObject(typeof(T), argument);
                    if (Enum.IsDefined(typeof(T), parsed))
                    {
                        value = (T)parsed;
                        return true;
                    }
                }
                catch (ArgumentException)
                {
                }
            }

            return false;
        }

        // The output goes to the local folder of the job's asset; a job without an asset has none.
        public static MvsConfiguration CreateConfiguration(JobInfo jobInfo)
        {
            MvsProcessingParameter parameters        = null;
            List<string>           densePointCloudSlices = null;
            Matrix4D               densePointCloudTransform = Matrix4D.Identity;
            List<KeyValuePair<Vector3D, Dictionary<Guid, Vector2D>>> stereoPairs = null;

            TryParseArgument(jobInfo, MvsProcessingJobWorkers.Arguments.ProcessingParameters, ref parameters);
            TryParseArgument(jobInfo, MvsProcessingJobWorkers.Arguments.DensePointCloudSlices, ref densePointCloudSlices);
            TryParseArgument(jobInfo, MvsProcessingJobWorkers.Arguments.DensePointCloudTransform, ref densePointCloudTransform);
            TryParseArgument(jobInfo, MvsProcessingJobWorkers.Arguments.SPCStereoPairs, ref stereoPairs);

            return new MvsConfiguration
            {
                Parameters               = parameters,
                DensePointCloudSlices    = densePointCloudSlices,
                DensePointCloudTransform = densePointCloudTransform,
                SPCStereoPairs           = stereoPairs,
                OutputDirectory          = RemotingServiceProvider.GetAssetContainerProvider().GetContainer().GetLocalPath(jobInfo.AssetId)
            };
        }

        // Adds the kernel result file of the run, if it wrote one, to the job's results.
        public static void CreateKernelResult(JobInfo jobInfo, MvsConfiguration configuration, IDictionary<string, object> results)
        {
            if (configuration?.OutputDirectory == null)
            {
                return;
            }

            MvsKernelResult kernelResult = MvsProcessing.Deserialize<MvsKernelResult>(Path.Combine(configuration.OutputDirectory, MvsProcessingJobWorkers.Results.KernelResult));
            if (kernelResult != null)
            {
                results[MvsProcessingJobWorkers.Results.KernelResult] = kernelResult;
            }
        }

        protected void ProcessingProgressHandler(object sender, MvsProcessingProgressEventArgs eventArgs)
        {
            UpdateJobProgress(eventArgs.Progress);
        }
    }
}
