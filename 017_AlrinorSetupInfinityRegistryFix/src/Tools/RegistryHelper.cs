/*
 * Finds the packed product codes registered under a fixed Windows Installer upgrade code. For any
 * one of these codes, it blanks the matching value under a fixed installer component key and
 * deletes the InfinityMvsNotifications value from the machine-wide Run key.
 * FindInfinityMsiEncodedProductCodes supplies the codes, and
 * CleanupMvsNotificationStartupRegistryKeys is then called with them one at a time. A missing key
 * or value is logged and ends or skips the step instead of throwing.
 */
using Alrinor.Setup.Infinity.RegistryFix.Logging;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Setup.Infinity.RegistryFix.Tools
{
    internal static class RegistryHelper
    {
        /// <summary>
        /// This is kept in braced GUID form and packed by RegistryKeyEncoder before use as a key
        /// name.
        /// </summary>
        private const string InfinityMsiUpgradeCode = "{0F047F35-CA9C-4C5F-B42D-2AC69DBFFA08}";

        private const string KeyNameClassesInstallerUpgradeCodesRoot = @"SOFTWARE\Classes\Installer\UpgradeCodes\";

        private const string KeyNameComponentMvsNotificationAutorun =
            @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData\S-1-5-18\Components\FCA83CB01D00CCB5D9D8AE1EB001D6D9";

        private const string KeyNameWindowsRun = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

        private const string ValueNameMvsNotificationProcess = @"InfinityMvsNotifications";

        public static void CleanupMvsNotificationStartupRegistryKeys(string encodedProductCode)
        {
            // Opening the 64-bit view makes a 32-bit process reach the native HKLM keys instead of
            // the redirected Wow6432Node ones.
            var hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);

            RegistryKey keyMvsNotificationAutorun;
            try
            {
                // This opens the key for writing; if that throws, for example when access is
                // denied, cleanup for this code ends here and the Run key is left untouched.
                keyMvsNotificationAutorun = hklm.OpenSubKey(KeyNameComponentMvsNotificationAutorun, true);
            }
            catch (Exception ex)
            {
                Log.Error($"Couldn't open key {KeyNameComponentMvsNotificationAutorun} for write. Exception: {ex}");
                return;
            }
            
            if (keyMvsNotificationAutorun == null)
            {
                Log.Info($"Registry key not found: HKLM\\{KeyNameComponentMvsNotificationAutorun}. Skipping cleanup");
                return;
            }

            // match for comparison is case-insensitive
            string value = keyMvsNotificationAutorun.GetValueNames()
                .FirstOrDefault(x => string.Equals(x, encodedProductCode, StringComparison.InvariantCultureIgnoreCase));
            
            // The value name found here is spelled as it is stored in the registry, which may
            // differ in case from the argument, so SetValue writes to the existing name and does
            // not create a second one.
            if (string.IsNullOrEmpty(value))
            {
                Log.Info($"Value '{encodedProductCode}' not found in registry key HKLM\\{KeyNameComponentMvsNotificationAutorun}. Skipping cleanup");
                return;
            }

            try
            {
                Log.Info($"Cleaning up value '{value}' from registry key HKLM\\{KeyNameComponentMvsNotificationAutorun}");
                // The value is overwritten with an empty string, not deleted, so the name stays in
                // the key.
                keyMvsNotificationAutorun.SetValue(value, string.Empty, RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                // A failure here is only logged, and the Run key cleanup below still runs.
                Log.Error($"Exception occurred when tried to set registry value. Exception: {ex}");
            }

            #region Cleanup Windows Startup

            RegistryKey keyWindowsStartup;
            try
            {
                keyWindowsStartup = hklm.OpenSubKey(KeyNameWindowsRun, true);
            }
            catch (Exception ex)
            {
                Log.Error($"Couldn't open key {KeyNameWindowsRun} for write. Exception: {ex}");
                return;
            }
            
            if (keyWindowsStartup == null)
            {
                Log.Warning($"Registry key HKLM\\{KeyNameWindowsRun} not found.");
                return;
            }

            // Contains is an exact, case-sensitive comparison, unlike the lookup above.
            if (keyWindowsStartup.GetValueNames().Contains(ValueNameMvsNotificationProcess))
            {
                Log.Info($"Value {ValueNameMvsNotificationProcess} found in key HKLM\\{KeyNameWindowsRun}. Removing.");

                try
                {
                    keyWindowsStartup.DeleteValue(ValueNameMvsNotificationProcess);
                }
                catch (Exception ex)
                {
                    Log.Error($"Exception occurred when tried to delete registry value. Exception: {ex}");
                }
            }
            else
            {
                Log.Info($"Value {ValueNameMvsNotificationProcess} not found in key HKLM\\{KeyNameWindowsRun}. Ignoring.");
            }
            #endregion
        }

        public static List<string> FindInfinityMsiEncodedProductCodes()
        {
            var result = new List<string>();
            // For example, {12345678-90AB-CDEF-1234-567890ABCDEF} becomes
            // 87654321BA09FEDC2143658709BADCFE: the first three groups are reversed whole and the
            // remaining sixteen hex digits are reversed in pairs.
            var encodedInfinityMsiPackageGuid = RegistryKeyEncoder.EncodeToInstallerRegistryFormat(InfinityMsiUpgradeCode);
            var infinityUpgradeCodeSubKey = Registry.LocalMachine.OpenSubKey(KeyNameClassesInstallerUpgradeCodesRoot + @"\" +
                                                                             encodedInfinityMsiPackageGuid);
            
            // OpenSubKey returns null when no such key exists, and the method then returns an
            // empty list.
            if (infinityUpgradeCodeSubKey != null)
            {
                // if at least one version of infinity is installed there's the UpgradeCode registered at:
                // HKLM\SOFTWARE\Classes\Installer\UpgradeCodes\[encoded {0F047F35-CA9C-4C5F-B42D-2AC69DBFFA08}]
                // Every installed version adds a value with a name of UpgradeCode and data = Product code
                // we'll use that information later on in order to find and fix all files and registry entries
                // relevant to registry key: HKLM\SOFTWARE\Microsoft\Windows\CurrentVersion\Run
                foreach (var productCode in infinityUpgradeCodeSubKey.GetValueNames())
                {
                    // Only the value names are collected, not their data; these names are the
                    // packed codes that the cleanup matches against.
                    result.Add(productCode);
                }
            }

            return result;
        }


    }
}
