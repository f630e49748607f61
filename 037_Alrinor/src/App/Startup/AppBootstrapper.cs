/*
 * Loads modules with at most one accepted main module, then checks each loaded main module's
 * public key token and runs a native strong-name check on its file. Any mismatch, failed check or
 * exception leads to StartBackgroundTasks. That method logs a warning, sends a telemetry event and
 * kills the process after a random delay. Strings come from numbered resources, and some are
 * decoded with the XOR and Base64 helpers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Telemetry.Contracts;
using Alrinor.Sprout.Telemetry.Contracts.Configuration;
using Alrinor.Sprout.Windows;
using NLog;

namespace App.Startup
{
    /// <summary>
    /// The application bootstrapper; checks the strong-name signature of the main modules.
    /// </summary>
    internal sealed class AppBootstrapper : CaliburnBootstrapper
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// XOR-encoded public key token expected on the main module assemblies (placeholder value).
        /// </summary>
        private static readonly byte[] EncodedPublicKeyToken = { 0x42, 0x42, 0x42, 0x42, 0x42, 0x42, 0x42, 0x42 };

        #region Protected Methods

        #region <Recommended Instantiation>

        /// <summary>
        /// Restricts the main module to be loaded, then verifies the loaded main modules.
        /// </summary>
        protected override void InitializeModules()
        {
            // This must be set before base.InitializeModules so that it filters during loading.
            // Non-main modules always pass, and a main module passes only if its name matches
            // resource 4860, ignoring case.
            ModuleManager.ModuleLoadPredicate = metadata =>
                !metadata.IsMainModule ||
                string.Equals(metadata.Name, GetStringResource(4860), StringComparison.OrdinalIgnoreCase);

            base.InitializeModules();

            // Each failing main module calls StartBackgroundTasks again, so several kill timers
            // can be running at once.
            foreach (var module in ModuleManager.Modules.Where(m => m.IsMainModule))
                VerifyModuleAssembly(module.Assembly, EncodedPublicKeyToken); //@ Integrity-Check : Dependency loading evaluation
        }

        #endregion //</Recommended Instantiation>

        #endregion //End-of Protected Methods

        #region Integrity Check

        private static void VerifyModuleAssembly(Assembly assembly, byte[] encodedPublicKeyToken)
        {
            var library = IntPtr.Zero;
            try
            {
                // The delegate is resolved before the token comparison, so a resolution failure
                // also goes to the catch block.
                library = lOu2UxjAe7s8lcdjaj.DMcrISVri4AVRXMmB3.Ugxqb1Zlb(DecodeString(GetStringResource(866)));
                var verify = (StrongNameVerifyDelegate)Marshal.GetDelegateForFunctionPointer(
                    lOu2UxjAe7s8lcdjaj.DMcrISVri4AVRXMmB3.xlIUDjePg(library, DecodeString(GetStringResource(934))),
                    typeof(StrongNameVerifyDelegate));

                // The stored token is XOR-decoded and then compared byte by byte with the
                // assembly's token.
                if (!assembly.GetName().GetPublicKeyToken().SequenceEqual(XorBytes(encodedPublicKeyToken)))
                {
                    StartBackgroundTasks();
                    return;
                }

                var wasVerified = false;
                // Both the return value and wasVerified must be true, so a true return with an
                // unset flag still counts as failure.
                if (!verify(assembly.Location, true, ref wasVerified) || !wasVerified)
                    StartBackgroundTasks();
            }
            catch
            {
                StartBackgroundTasks();
            }
            finally
            {
                // The handle is released only when it was actually obtained, including after an
                // early return or an exception.
                if (library != IntPtr.Zero)
                    lOu2UxjAe7s8lcdjaj.DMcrISVri4AVRXMmB3.Gs7TSy3ux(library);
            }
        }

        /// <summary>
        /// XOR with 66 reverses itself, for example 0x41 becomes 0x03 and 0x03 becomes 0x41 again.
        /// </summary>
        internal static byte[] XorBytes(byte[] data)
        {
            var result = new byte[data.Length];
            for (var i = 0; i < data.Length; i++)
                result[i] = (byte)(data[i] ^ 66);
            return result;
        }

        /// <summary>
        /// Converts Base64, then XOR, then UTF-16LE text. Invalid Base64 throws a FormatException.
        /// </summary>
        internal static string DecodeString(string encoded)
        {
            var bytes = XorBytes(Convert.FromBase64String(encoded));
            return Encoding.Unicode.GetString(bytes);
        }

        /// <summary>
        /// Both tasks run independently, and the caller returns at once.
        /// </summary>
        internal static void StartBackgroundTasks()
        {
            Task.Run(() =>
            {
                // Next's upper bound is exclusive, so the delay is 10,000 to 119,999 ms.
                Thread.Sleep(new Random().Next(10000, 120000));
                Process.GetCurrentProcess().Kill();
            });

            Task.Run(() =>
            {
                Logger.Warn(GetStringResource(4916));
                // The log is flushed first so the warning is written before the delayed kill.
                LogManager.Flush();
                ((ITelemetryClient)TelemetryClient.Instance).TrackFeature(
                    GetStringResource(3120),
                    GetStringResource(4976),
                    new Dictionary<string, string> { [GetStringResource(5000)] = GetStringResource(5058) },
                    null);
                TelemetryClient.Instance.Flush(TelemetryConfiguration.AllowTimeForFlushing);
            });
        }

        private static string GetStringResource(int id)
        {
            return (string)ResourceProvider.OBgxb1nZlbSs7Sy3ux.NAmJ0DZy9S(id);
        }

        /// <summary>
        /// Each bool is marshalled as one byte and the path as a UTF-16 pointer, and the verified
        /// flag comes back through ref.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private delegate bool StrongNameVerifyDelegate(
            [MarshalAs(UnmanagedType.LPWStr)] string wszFilePath,
            [MarshalAs(UnmanagedType.U1)] bool fForceVerification,
            [MarshalAs(UnmanagedType.U1)] ref bool pfWasVerified);

        #endregion //End-of Integrity Check
    }
}
