/*
 * Reads a running process's full command line through a WMI query on Win32_Process by process id.
 * Exceptions are logged and give an empty string, and a null process gives one as well.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Management;
using Alrinor.Setup.Infinity.Preprocess.Logging;

namespace Alrinor.Setup.Infinity.Preprocess.Extensions;

internal static class ProcessExtensions
{
    public static string GetCommandLine(this Process process)
    {
        if (process == null)
        {
            return string.Empty;
        }

        try
        {
            using (var ms = new ManagementObjectSearcher($"SELECT CommandLine FROM Win32_Process WHERE ProcessId = {process.Id}"))
            using (var results = ms.Get())
            {
                // Gives null rather than an empty string when no row matches, for example when the
                // process has already exited, or when CommandLine itself is null.
                return results.Cast<ManagementBaseObject>()
                           .SingleOrDefault()?["CommandLine"]
                           ?.ToString();
            }
        }
        catch (Win32Exception ex)
        {
            Log.Error($"Couldn't get command line arguments: {ex}");
        }
        catch (Exception ex)
        {
            Log.Error($"Couldn't get command line arguments: {ex}");
        }

        return string.Empty;
    }
}
