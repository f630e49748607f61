/*
 * Starts the MVS worker executable as a separate process for one job and turns its output into job
 * results. GetProcessStartInfo resolves the task, builds the configuration, writes it to a per-job
 * temp file, opens the progress mailslot and returns the command line. OnProgress turns mailslot
 * messages into job progress. Completed builds the kernel result from the configuration kept by
 * GetProcessStartInfo, so that method must have run first.
 */
using System;
using System.Diagnostics;
using System.IO;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Mvs;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Persistence.KeyValue;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Jobs;
using Alrinor.Sprout.Remoting.Mailslots;
using NLog;

namespace Alrinor.Sprout.Geomatics.Mvs.Host
{
    /// <summary>
    /// Runs an MVS job (its "Task" argument) in the MVS worker program beside the host: the job's
    /// configuration goes to a file the worker reads and deletes, progress comes back over a
    /// mailslot, and the worker's exit code decides completion.
    /// </summary>
    [ExportJobWorker(MvsProcessingJobWorkers.ID.Default)]
    public sealed class ProcessJobWorker : JobWorker
    {
        public const string WorkerFileName = "Alrinor.Sprout.Geomatics.Mvs.Worker.exe";

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private MailslotListener progressListener;

        private MvsConfiguration configuration;

        public ProcessJobWorker(JobQueue jobQueue, JobInfo jobInfo)
            : base(jobInfo, jobQueue, JobWorkerKind.AsynchronousProcess)
        {
        }

        public override void Dispose()
        {
            // Stops progress messages before the base disposes; nulling the field makes a repeated
            // Dispose a no-op for the listener.
            this.progressListener?.Dispose();
            this.progressListener = null;
            base.Dispose();
        }

        protected override ProcessStartInfo GetProcessStartInfo()
        {
            var arguments = this.JobInfo.Arguments;
            // Without arguments or the task key, null is returned before any file or mailslot
            // exists.
            if (arguments == null || !arguments.TryGetValue(MvsProcessingJobWorkers.Arguments.ProcessingTask, out var taskArgument))
            {
                return null;
            }

            // The task may arrive as the enum itself or as a string Enum.Parse accepts (name or
            // number); any other string throws before the file is written.
            var task = taskArgument is MvsProcessingTask value ? value : (MvsProcessingTask)Enum.Parse(typeof(MvsProcessingTask), Convert.ToString(taskArgument));
            this.configuration = MvsJobWorker.CreateConfiguration(this.JobInfo);

            // The job id in N format (32 hex digits, no hyphens) keeps each job's file apart in
            // the shared temp folder.
            var configurationFile = Path.Combine(Path.GetTempPath(), $"mvs-{this.JobInfo.Id:N}.config");
            File.WriteAllBytes(configurationFile, new PersistenceSerializer().Serialize(this.configuration, PersistenceSerializerEncoding.None));

            var mailslotName = $"mvs_worker_{this.JobInfo.Id:N}";
            try
            {
                this.progressListener = new MailslotListener($"\\\\.\\mailslot\\{mailslotName}");
                this.progressListener.MessageReceived += this.OnProgress;
                this.progressListener.Start();
            }
            catch (Exception e)
            {
                // No mailslots on this system: the job runs without progress reports.
                Logger.Warn(e, "No progress mailslot for job {0}", this.JobInfo.Id);
            }

            var worker = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, WorkerFileName);
            // Order: temp folder, asset id, job id, task name, configuration file, mailslot short
            // name; both paths are quoted so spaces stay within one argument.
            var commandLine = $"\"{Path.GetTempPath()}\" {this.JobInfo.AssetId} {this.JobInfo.Id} {task} \"{configurationFile}\" {mailslotName}";
            return new ProcessStartInfo(worker, commandLine) { UseShellExecute = false, CreateNoWindow = true };
        }

        protected override void Completed(JobInfo jobInfo)
        {
            MvsJobWorker.CreateKernelResult(jobInfo, this.configuration, this.Results);
        }

        private void OnProgress(object sender, MailslotMessageEventArgs e)
        {
            // Messages under four bytes are ignored; the first four are read as a float in machine
            // byte order, and the rest is unused.
            if (e.Message.Length >= 4)
            {
                this.UpdateJobProgress(BitConverter.ToSingle(e.Message, 0));
            }
        }
    }
}
