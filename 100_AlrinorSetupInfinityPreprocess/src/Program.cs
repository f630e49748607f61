/*
 * Entry point. It parses the arguments, points the log at the configured file and records the raw
 * arguments. It then handles each /kill request in order. The exit code is 0 on success and 1 when
 * any exception escapes.
 */
using System;
using Alrinor.Setup.Infinity.Preprocess.Configuration;
using Alrinor.Setup.Infinity.Preprocess.Logging;
using Alrinor.Setup.Infinity.Preprocess.Stages;

namespace Alrinor.Setup.Infinity.Preprocess;

internal class Program
{
    private static void KillProcesses(Config config)
    {
        foreach (var processKey in config.ProcessesToClose)
        {
            Processes.Kill(processKey);
        }
    }

    private static void Main(string[] args)
    {
        try
        {
            var config = new Config(args);

            // Set before the first log call so the start messages reach the file.
            Log.LogFilePath = config.LogFilePath;

            Log.Info("Starting Alrinor Infinity setup preprocess");
            Log.Info($"Command line arguments: {string.Join(" ", args)}");

            KillProcesses(config);

            Environment.Exit(0);
        }
        catch (Exception ex)
        {
            // Argument errors from Config land here before Log.LogFilePath is set, so they appear
            // on the console only.
            Log.Error($"Failed to execute Alrinor Infinity setup preprocess: {ex}");
            Environment.Exit(1);
        }
    }
}
