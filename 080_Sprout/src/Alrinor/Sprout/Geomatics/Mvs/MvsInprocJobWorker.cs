/*
 * Runs a Multi-View-Stereo job on an asynchronous thread. Run reads the "Task" argument from the
 * job, builds a configuration from the job info, and hands both to MvsProcessing.Process while
 * forwarding its progress events. The configuration is kept in a field because Completed and
 * Failed run after Run and pass it to CreateKernelResult, which fills this worker's Results
 * dictionary.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Mvs;
using Alrinor.Sprout.Remoting.Jobs;

namespace Alrinor.Sprout.Geomatics.Mvs
{
    // An implementation of the job worker interface intended for serving dense reconstruction jobs creating using our MVS code.
    [ExportJobWorker(ID)]
    public sealed class MvsInprocJobWorker : MvsJobWorker
    {
        internal MvsInprocJobWorker(JobQueue jobQueue, JobInfo jobInfo) : base(JobWorkerKind.AsynchronousThread, jobQueue, jobInfo)
        {
            // Stays null until Run builds the configuration, so Completed and Failed see null if
            // Run never got that far.
            configuration = null;
        }

        protected sealed override void Run(JobInfo jobInfo)
        {
            MvsProcessingTask processingTask = default(MvsProcessingTask);
            // Process switches on this task to choose the pipeline step, so without it no step can
            // be dispatched.
            if (!MvsJobWorker.TryParseArgument(JobInfo, "Task", ref processingTask))
            {
                throw new InvalidOperationException("Missing mvs task argument");
            }

            // Setup processing.
            configuration                                                   = MvsJobWorker.CreateConfiguration(jobInfo);
            // The handler is subscribed only for the duration of Process, and the finally block
            // removes it even when Process throws.
            EventHandler<MvsProcessingProgressEventArgs> progressHandler    = ProcessingProgressHandler;
            MvsProcessing                     mvsProcessing     = new MvsProcessing();
            mvsProcessing.ProcessingProgress += progressHandler;

            try 
            {
                mvsProcessing.Process(processingTask, configuration);
            }
            finally
            {
                mvsProcessing.ProcessingProgress -= progressHandler;
            }
        }

        protected sealed override void Completed(JobInfo jobInfo)
        {
            IDictionary<string, object> results = Results;
            MvsJobWorker.CreateKernelResult(jobInfo, configuration, results);
        }

        protected sealed override void Failed(JobInfo jobInfo, Exception exception)
        {
            IDictionary<string, object> results = Results;
            // A failed job fills Results the same way a successful one does.
            MvsJobWorker.CreateKernelResult(jobInfo, configuration, results);
        }

        /// <summary>
        /// The same identifier is passed to the ExportJobWorker attribute on the class.
        /// </summary>
        public const string ID = "4FAC16B6-04DE-4450-B138-CFF8EC9E586C";
        private MvsConfiguration configuration;
    }
}
