using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Mvs;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Persistence.KeyValue;
using Xunit;

namespace Alrinor.Sprout.Geomatics.Mvs.Worker.Tests
{
    public class MvsWorkerTests
    {
        // The job's processing as the worker module runs it: the configuration file the host
        // writes is read back, the output directory is prepared (a stale kernel result goes) and
        // the task reaches the engine, whose stand-in answers that it is not available.
        [Fact]
        public void DenseReconstructionJobEndsWithTheEngineAnswer()
        {
            var output = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(output);
            var staleResult = Path.Combine(output, "KernelResult");
            File.WriteAllText(staleResult, "stale");
            try
            {
                var serializer = new PersistenceSerializer();
                var file = serializer.Serialize(new MvsConfiguration { OutputDirectory = output }, PersistenceSerializerEncoding.None);
                var configuration = serializer.Deserialize<MvsConfiguration>(file);
                var progress = new List<float>();
                var processing = new MvsProcessing();
                processing.ProcessingProgress += (s, e) => progress.Add(e.Progress);

                var error = Assert.Throws<InvalidOperationException>(() => processing.Process(MvsProcessingTask.DenseReconstruction, configuration));

                Assert.Equal(MvsEngine.ErrorString(MvsEngine.EngineNotAvailable), error.Message);
                Assert.False(File.Exists(staleResult));
                Assert.Empty(progress);
                Assert.Null(processing.Result);
            }
            finally
            {
                Directory.Delete(output, true);
            }
        }

        [Fact]
        public void ProcessRejectsATaskItDoesNotRunBeforeTouchingTheOutput()
        {
            var output = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

            Assert.Throws<ArgumentException>(() => new MvsProcessing().Process(MvsProcessingTask.OrthoMosaicBundle, new MvsConfiguration { OutputDirectory = output }));
            Assert.False(Directory.Exists(output));
        }

        // The program's start as the host does it (log dir, asset id, job id, task, configuration
        // file, mailslot): it refuses to run unless its parent process is signed like it, which
        // the Mono runtime is not, so it ends with -1 and leaves the configuration unread.
        [Fact]
        public void WorkerRefusesAJobWhenItsParentIsNotSignedLikeIt()
        {
            var configurationFile = Path.GetTempFileName();
            File.WriteAllBytes(configurationFile, new PersistenceSerializer().Serialize(new MvsConfiguration { OutputDirectory = Path.GetTempPath() }, PersistenceSerializerEncoding.None));
            try
            {
                var worker = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Alrinor.Sprout.Geomatics.Mvs.Worker.exe");
                var arguments = $"\"{worker}\" \"{Path.GetTempPath()}\" {Guid.NewGuid()} {Guid.NewGuid()} DenseReconstruction \"{configurationFile}\" mvs_worker_test";
                using (var process = Process.Start(new ProcessStartInfo("mono", arguments) { UseShellExecute = false, CreateNoWindow = true }))
                {
                    Assert.True(process.WaitForExit(60000));
                    Assert.Equal(-1, (int)(sbyte)process.ExitCode);
                }

                Assert.True(File.Exists(configurationFile));
            }
            finally
            {
                File.Delete(configurationFile);
            }
        }
    }
}
