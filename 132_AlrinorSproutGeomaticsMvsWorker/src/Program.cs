/*
 * Entry point of the worker process. It exits with -1 unless the parent process's main module
 * carries the same public key token as this assembly. Otherwise it optionally redirects the NLog
 * file target to a directory given as the first argument, then runs the bootstrapper. Each kind of
 * bootstrapping failure is logged in its own way and returns -1, and success returns 0. Peak
 * memory figures are logged both on success and after any caught exception.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
using NLog;
using LogManager = NLog.LogManager;

namespace Alrinor.Sprout.Geomatics.Mvs.Worker
{
    internal sealed class Program
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public static int Main(string[] arguments)
        {
            // Logs exceptions that escape on any thread; this handler does not stop the process
            // from terminating.
            AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
                                                          {
                                                              Logger.Error(args.ExceptionObject);
                                                          };

            Process thisProcess = Process.GetCurrentProcess();
            // Forces the Normal priority class, whatever the process started with.
            thisProcess.PriorityClass = ProcessPriorityClass.Normal;

            try
            {
                Process parent = thisProcess.Parent();
                // The parent's main module is loaded as an assembly to read its token. A parent
                // that cannot be inspected or loaded throws, and the catch below turns that into
                // -1 as well.
                if (parent is null || !Sequence.Equals(Assembly.LoadFrom(parent.MainModule.FileName).GetName().GetPublicKeyToken(), typeof(Program).Assembly.GetName().GetPublicKeyToken()))
                {
                    // terminate if started manually
                    Logger.Debug("Unexpected termination");
                    return -1;
                }
            }
            catch
            {
                return -1;
            }

            // The first argument is the log directory; quotes are removed and environment
            // variables such as %TEMP% are expanded. The path is echoed to the console between
            // blank lines.
            if (arguments.Length > 0)
            {
                var outPath = Environment.ExpandEnvironmentVariables(arguments[0].Trim('"', '\''));

                Console.WriteLine();
                Console.WriteLine(outPath);
                Console.WriteLine();

                var fileTarget = (NLog.Targets.FileTarget) LogManager.Configuration.FindTargetByName("logfile");
                // The cached date renderer evaluates once, so a whole run writes to a single file
                // named from its start time and process id.
                fileTarget.FileName = Path.Combine(outPath, "mvs-worker-${cached:cached=true:inner=${date:format=yyyyMMddHHmmss}}-${processid}.log");
                // Required for loggers that already exist, including the static ones, to pick up
                // the changed file name.
                LogManager.ReconfigExistingLoggers();
            }

            var bootstrapper = new MvsWorkerBootstrapper();
            try
            {
                bootstrapper.Run();
            }
            catch (AggregateException exc)
            {
                Logger.Error(exc);
                foreach (Exception innerExc in exc.InnerExceptions)
                {
                    Logger.Fatal(innerExc, "InnerException:");
                }
                return -1;
            }
            catch (ReflectionTypeLoadException exc)
            {
                Logger.Fatal(exc, "Failed to load an assembly", exc);
                foreach (Exception e in exc.LoaderExceptions)
                {
                    // For a FileNotFoundException, the log names the assembly that failed to load.
                    if (e is FileNotFoundException f)
                    {
                        Logger.Fatal(e, $"The assembly {f.FileName} could not be loaded");
                    }
                    else
                    {
                        Logger.Fatal(e, "LoaderException:");
                    }
                }
                return -1;
            }
            catch (ModularityException exc)
            {
                // We want to know where the bootstrapping error came from.
                Logger.Fatal(exc, string.Format(CultureInfo.InvariantCulture, "Bootstrapping failed. Possible source: " + "module {0} version {1}", exc.ModuleName, exc.ModuleVersion));
                return -1;
            }
            catch (Exception exc)
            {
                Logger.Error(exc);
                return -1;
            }
            finally
            {
                // The finally block also runs before each catch block's return, so peak memory is
                // logged on failure too.
                Process current = Process.GetCurrentProcess();
                // Bytes are divided by 1000 three times, giving decimal gigabytes: 2,500,000,000
                // bytes logs as 2.50GB. The lambdas defer formatting until Info logging is
                // enabled.
                Logger.Info(() => $"Peak paged memory {current.PeakPagedMemorySize64 / 1000.0 / 1000.0 / 1000.0:F2}GB");
                Logger.Info(() => $"Peak virtual memory {current.PeakVirtualMemorySize64 / 1000.0 / 1000.0 / 1000.0:F2}GB");
                Logger.Info(() => $"Peak working set {current.PeakWorkingSet64 / 1000.0 / 1000.0 / 1000.0:F2}GB");
            }

            return 0;
        }
    }
}
