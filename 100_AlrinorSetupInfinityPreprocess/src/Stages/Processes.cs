/*
 * Closes running processes described by a /kill string of the form name:arg:arg. The name selects
 * processes by process name. Each later part is URL-decoded and must occur in the process's
 * command line. Kill splits and decodes the string, and FindProcesses filters candidates through
 * the WMI command-line lookup. Each match is killed in turn, with failures logged per process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Alrinor.Setup.Infinity.Preprocess.Extensions;
using Alrinor.Setup.Infinity.Preprocess.Logging;

namespace Alrinor.Setup.Infinity.Preprocess.Stages;

internal static class Processes
{
    public static void Kill(string processString)
    {
        if (string.IsNullOrWhiteSpace(processString))
        {
            Log.Warning("Trying to kill process, but no process name is provided");
            return;
        }

        // For "app:%2Fsvc:mode%3Dfast" this gives the name "app" and the arguments "/svc" and
        // "mode=fast". Encoding lets an argument contain a colon, and '+' decodes to a space.
        var parts = processString.Split(new[] { ':' });
        var processName = parts[0];
        var commandLineArguments = new List<string>();

        for (var i = 1; i < parts.Length; i++)
        {
            var commandLineArgument = System.Web.HttpUtility.UrlDecode(parts[i]);
            commandLineArguments.Add(commandLineArgument);
        }

        var processes = FindProcesses(processName, commandLineArguments);

        foreach (var process in processes)
        {
            Log.Info($"Killing process: {processName} {string.Join(" ", commandLineArguments)}");

            try
            {
                // A failure is logged and the loop moves on to the next match.
                process.Kill();
            }
            catch (Exception ex)
            {
                Log.Error($"An exception when trying to kill process: ->{processName} {string.Join(" ", commandLineArguments)}<-. Exception: {ex}");
            }
        }
    }

    private static List<Process> FindProcesses(string processName, List<string> commandLineArguments)
    {
        var result = new List<Process>();

        var processes = Process.GetProcessesByName(processName);

        foreach (var process in processes)
        {
            var processCommandLine = process.GetCommandLine();

            // Processes whose command line can't be read are skipped, even when no arguments are
            // required.
            if (string.IsNullOrWhiteSpace(processCommandLine))
            {
                continue;
            }

            var commandLineMatch = true;

            foreach (var commandLineArgument in commandLineArguments)
            {
                // The test is a case-insensitive substring match, so "mode" also matches "model".
                // The first missing argument rejects the process.
                if (processCommandLine.IndexOf(commandLineArgument, StringComparison.InvariantCultureIgnoreCase) < 0)
                {
                    commandLineMatch = false;
                    break;
                }
            }

            if (commandLineMatch)
            {
                result.Add(process);
            }
        }

        if (result.Count == 0)
        {
            Log.Info($"Didn't found any process: {processName} {string.Join(" ", commandLineArguments)}");
        }

        return result;
    }
}
