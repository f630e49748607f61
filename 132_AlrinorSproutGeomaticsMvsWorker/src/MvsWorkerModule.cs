/*
 * Runs one MVS processing job in the worker process, driven by command-line arguments: two GUIDs,
 * a task name, a serialized configuration file and a mailslot name. Execute validates these
 * arguments, deserializes the configuration and logs an estimate of the image data size. It then
 * calls Process synchronously while a background thread logs CPU and memory load. Progress events
 * are forwarded as raw bytes to the mailslot. The finally block deletes the configuration file,
 * disposes the mailslot client and aborts the monitor thread, whether processing succeeded or
 * threw.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Mvs;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Persistence.KeyValue;
using Alrinor.Sprout.Remoting.Mailslots;
using NLog;
using Resolution = Alrinor.Sprout.Dom.Imaging.Applications.Resolution;

namespace Alrinor.Sprout.Geomatics.Mvs.Worker
{
    [SproutMainModule("Alrinor.Sprout.Geomatics.Mvs.Worker", 1)]
    public class MvsWorkerModule : ISproutMainModule
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private MailslotClient mailslotClient;
        private Thread thread;

        public void Execute()
        {
            string[] arguments = Environment.GetCommandLineArgs();
            string configurationFile = null;
            MvsProcessing mvsProcessing = new MvsProcessing();

            try
            {
                // GetCommandLineArgs puts the executable path at index 0, so seven entries means
                // six passed arguments. Index 1 is the log directory, which Program.Main reads as
                // its own arguments[0].
                if (arguments.Length != 7)
                {
                    throw new ArgumentException("Invalid number of arguments");
                }

                string productIdentifier = arguments[2];
                // The product identifier is only checked to be a GUID; the parsed value is
                // discarded.
                if (!Guid.TryParse(productIdentifier, out _))
                {
                    throw new ArgumentException($"Invalid asset id {productIdentifier}");
                }

                string modelIdentifier = arguments[3];
                if (!Guid.TryParse(modelIdentifier, out Guid modelId))
                {
                    throw new ArgumentException($"Invalid asset id {modelIdentifier}");
                }

                string processingTask = arguments[4];
                // The generic Enum.TryParse overload used here is case-sensitive and also accepts
                // numeric strings, so "0" parses to the enum member with value zero.
                if (!Enum.TryParse(processingTask, out MvsProcessingTask task))
                {
                    throw new ArgumentException($"Invalid processing task {processingTask}");
                }

                // Surrounding single or double quotes are stripped. The field is set before the
                // existence check, so the finally block still deletes the file if a later step
                // throws.
                configurationFile = arguments[5].Trim('"', '\'');
                if (!File.Exists(configurationFile))
                {
                    throw new FileNotFoundException($"Mvs configuration {configurationFile} does not exists");
                }

                Logger.Debug("Configuration file {0}", configurationFile);

                string mailslotName = arguments[6].Trim('"', '\'');
                if (string.IsNullOrEmpty(mailslotName))
                {
                    throw new ArgumentException("Missing mailslot name.");
                }

                // The name becomes a local mailslot path of the form \\.\mailslot\name. The client
                // is kept in a field because the progress handler writes to it.
                mailslotClient = new MailslotClient($"\\\\.\\mailslot\\{mailslotName}");
                Logger.Debug("Mailslot name {0}", mailslotName);

                PersistenceSerializer serializer = new PersistenceSerializer();
                MvsConfiguration mvsConfiguration = serializer.Deserialize<MvsConfiguration>(File.ReadAllBytes(configurationFile));
                Logger.Debug("Output directory {0}", mvsConfiguration.OutputDirectory);

                Dom.Imaging.ICameraCalibration camera = mvsConfiguration.AprioriCameraInteriorOrientation?.CameraCalibration;
                // The size estimate is logged only when camera dimensions, the image list and the
                // parameters are all present; otherwise processing continues without it.
                if (camera != null && camera.Width > 0 && camera.Height > 0 && mvsConfiguration.ImageIdentifiers != null && mvsConfiguration.Parameters != null)
                {
                    const double gPix = 1e-9;
                    // Result is in gigapixels. For example, 6000 x 4000 pixels with 50 images
                    // gives 1e-9 * 24e6 * 50 = 1.2 Gpx.
                    double inputImageLoad = gPix * camera.Width * camera.Height * mvsConfiguration.ImageIdentifiers.Count;
                    // The factor scales pixel count, not edge length: Half gives 1/4, Quarter 1/16
                    // and Eight 1/64. So 1.2 Gpx at Quarter logs 0.075 Gpx. Any other value counts
                    // as full resolution.
                    double resolutionScale = mvsConfiguration.Parameters.Resolution switch
                    {
                        Resolution.Half => 1.0 / 4.0,
                        Resolution.Quarter => 1.0 / 16.0,
                        Resolution.Eight => 1.0 / 64.0,
                        _ => 1.0,
                    };

                    Logger.Info("Total image data size {0:F2}Gpx, scaled image data size {1:F2}Gpx", inputImageLoad, inputImageLoad * resolutionScale);
                }

                // Subscribed before Process starts so that early progress reaches the mailslot;
                // the finally block unsubscribes.
                mvsProcessing.ProcessingProgress += ProcessingProgressHandler;

                Logger.Debug("Start processing {0}", task);
                // A background thread does not keep the process alive if the abort below never
                // completes.
                thread = new Thread(MonitorSystemLoad) { IsBackground = true };
                thread.Start();
                // Blocks until the task ends. Exceptions propagate to the caller after the finally
                // block has cleaned up.
                mvsProcessing.Process(task, mvsConfiguration);
            }
            finally
            {
                mvsProcessing.ProcessingProgress -= ProcessingProgressHandler;

                // configurationFile is still null if validation failed before the path was read,
                // for example on a wrong argument count.
                if (configurationFile is not null && File.Exists(configurationFile))
                {
                    File.Delete(configurationFile);
                }

                mailslotClient?.Dispose();
                Logger.Debug("Processing has been terminated");

                if (thread is not null)
                {
                    // The field is cleared before the abort, and Join waits for the monitor to
                    // exit so that it logs nothing after Execute returns.
                    Thread threadToAbort = thread;
                    thread = null;
                    threadToAbort.Abort();
                    threadToAbort.Join();
                }
            }
        }

        public void Initialize()
        {
            // Exposes a persistence serializer to other modules through the service provider under
            // the IPersistenceSerializer contract.
            ServiceProvider.Current.RegisterExport<IPersistenceSerializer>(new PersistenceSerializer(), null);
        }

        public void Uninitialize()
        {
        }

        /// <summary>
        /// Samples total CPU, this process's CPU and available memory once per second. It keeps a
        /// sliding window of ten samples per counter and logs only when the window average shifts
        /// enough.
        /// </summary>
        private static void MonitorSystemLoad()
        {
            try
            {
                var processorCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                var processorLoadHistory = new System.Collections.Generic.List<double>(10);

                var workerProcessorCounter = new PerformanceCounter("Process", "% Processor Time", Process.GetCurrentProcess().ProcessName);
                var workerProcessorLoadHistory = new System.Collections.Generic.List<double>(10);
                double prevLoad = -100; // ensure that first actual load value is logged

                var memoryCounter = new PerformanceCounter("Memory", "Available MBytes");
                var memoryLoadHistory = new System.Collections.Generic.List<double>(10);
                double prevAvailableMemory = -100; // ensure that first actual load value is logged
 
                while (true)
                {
                    processorLoadHistory.Add(processorCounter.NextValue());
                    // The per-process counter sums over all cores, so dividing by ProcessorCount
                    // puts it on the same 0–100 scale as the total: 400 on 8 cores becomes 50%.
                    workerProcessorLoadHistory.Add(workerProcessorCounter.NextValue() / Environment.ProcessorCount);
                    memoryLoadHistory.Add(memoryCounter.NextValue());

                    // Once full, the window stays at ten entries, because each pass appends one
                    // sample and removes the oldest at the bottom of this block.
                    if (workerProcessorLoadHistory.Count >= 10)
                    {
                        // log processor load averaged over the last 10 seconds
                        double load = workerProcessorLoadHistory.Average();
                        // Logs only on a change of at least 5 points. For example, a change from
                        // 42.0 to 47.0 is logged, but a change to 46.9 is not.
                        if (System.Math.Abs(load - prevLoad) >= 5.0)
                        {
                            Logger.Info($"CPU load worker {load:F1}%, total {processorLoadHistory.Average():F1}%");
                            prevLoad = load;
                        }

                        // log available if system is limited
                        double availableMemory = memoryLoadHistory.Average();
                        // The baseline moves on every 100 MB change even when nothing is logged,
                        // so later comparisons are made against the latest level.
                        if (System.Math.Abs(availableMemory - prevAvailableMemory) >= 100.0)
                        {
                            if (availableMemory < 1000.0)
                            {
                                Logger.Info($"Memory available {availableMemory:F1}MB");
                            }

                            prevAvailableMemory = availableMemory;
                        }

                        memoryLoadHistory.RemoveAt(0);
                        workerProcessorLoadHistory.RemoveAt(0);
                        processorLoadHistory.RemoveAt(0);
                    }

                    // The one-second interval makes ten samples span roughly ten seconds.
                    Thread.Sleep(1000);
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception exc)
            {
                // Any other failure, such as a performance counter category that cannot be opened,
                // ends monitoring but not processing.
                Logger.Error(exc);
            }
        }

        private void ProcessingProgressHandler(object sender, MvsProcessingProgressEventArgs eventArgs)
        {
            try
            {
                // Sends the BitConverter encoding of the progress value, in machine byte order.
                // All write failures are swallowed, so a missing or closed reader cannot interrupt
                // processing.
                mailslotClient.Write(BitConverter.GetBytes(eventArgs.Progress));
            }
            catch
            {
            }
        }
    }
}
