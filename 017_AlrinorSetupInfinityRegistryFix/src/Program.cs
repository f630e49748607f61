/*
 * Entry point that parses the command line into a Config, points the static Log at the chosen log
 * file and then runs the registry repair once. The repair asks RegistryHelper for the encoded
 * product codes and cleans up the startup-related entries for each of them, logging every step.
 */
using System;
using System.Linq;
using Alrinor.Setup.Infinity.RegistryFix.Configuration;
using Alrinor.Setup.Infinity.RegistryFix.Logging;
using Alrinor.Setup.Infinity.RegistryFix.Tools;

namespace Alrinor.Setup.Infinity.RegistryFix
{
    class Program
    {
        private static void ApplyFixRemoveRegistryKeyWindowsStartup()
        {
            Log.Info($"Applying fix to resolve problem with invalid removal of registry key: " +
                     @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Run");

            var productCodes = RegistryHelper.FindInfinityMsiEncodedProductCodes();

            Log.Info($"Identified following msi product codes (encoded): {string.Join(", ", productCodes)}");

            // An empty code list skips the loop, and the run just logs its exit line.
            foreach (var p in productCodes)
            {
                // Each code gets its own try block, so an exception for one code is logged and the
                // loop goes on with the next.
                try
                {
                    RegistryHelper.CleanupMvsNotificationStartupRegistryKeys(p);
                }
                catch (Exception ex)
                {
                    Log.Error($"Fixing registry for product code {p} failed because of exception: {ex}");
                }
            }

            Log.Info("Exiting registry fix procedure");
        }

        static void Main(string[] args)
        {
            var config = new Config(args);
            // This is set before the first log call, so every line, including the first, also
            // reaches the file.
            Log.LogFilePath = config.LogFilePath;

            ApplyFixRemoveRegistryKeyWindowsStartup();
        }
    }
}
