/*
 * Configures a modular application bootstrapper that loads only the named modules and checks the
 * signature of each main module it loads. The constructor builds the module name list from a
 * required name plus an optional argument, and ShouldLoadModule uses that list as the load filter.
 * After the base class loads modules, VerifyAssembly compares each main module's public key token
 * and calls a native strong-name check obtained at runtime. Any mismatch, failed check or
 * exception starts StartBackgroundTasks, which logs, sends telemetry and ends the process after a
 * random delay.
 */
namespace AppBootstrap
{
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Telemetry;
    using Alrinor.Sprout.Telemetry.Contracts;
    using Alrinor.Sprout.Telemetry.Contracts.Configuration;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Threading.Tasks;
    using Caliburn.Micro;
    
    internal sealed class ModuleBootstrapper : SproutBootstrapper   
    {
        /// <summary>
        /// An empty or null moduleName throws before any argument is read.
        /// </summary>
        internal ModuleBootstrapper(string moduleName, string[] args)   
        {   
            StartupBootstrap.MM8gTuTmJY13xUTXXB.lUtR8vTzikaTg();   
            moduleNames = new List<string>();   
            if (string.IsNullOrEmpty(moduleName))   
            {   
                throw new ArgumentNullException(ResourceProvider.OBgxb1nZlbSs7Sy3ux.NAmJ0DZy9S(1114));   
            }   
            moduleNames.Add(moduleName);   
            string[] parts = null;   
            // Any stops at the first argument that has the resource-string prefix and splits into
            // exactly two parts on '='. Such an argument's value, split on ';', adds more module
            // names. A value that itself contains '=' gives three parts and is skipped.
            if (args != null && System.Linq.Enumerable.Any(args, (string arg) =>   
                            {   
                                if (arg.StartsWith(ResourceProvider.OBgxb1nZlbSs7Sy3ux.NAmJ0DZy9S(5070), StringComparison.Ordinal))   
                                {   
                                    string[] keyValuePair = arg.Split('=');   
                                    parts = keyValuePair;   
                                    return keyValuePair.Length == 2;   
                                }   
                                return false;   
                            }))   
            {   
                moduleNames.AddRange(parts[1].Split(';'));   
            }   
            // Each name gets a resource-string suffix, and the results are joined with a
            // resource-string separator.
            ModuleSearchPattern = string.Join(ResourceProvider.OBgxb1nZlbSs7Sy3ux.NAmJ0DZy9S(1138), moduleNames.Select(name => name + ResourceProvider.OBgxb1nZlbSs7Sy3ux.NAmJ0DZy9S(5090)));   
        }   

        /// <summary>
        /// The cast requires DefaultCatalog to be an AggregateCatalog, or it throws
        /// InvalidCastException. Adding this assembly first puts its exports in the catalog before
        /// the base configuration runs.
        /// </summary>
        protected override void ConfigureDefaultCatalog()   
        {   
            ((AggregateCatalog)DefaultCatalog).Catalogs.Add(new AssemblyCatalog(GetType().Assembly));   
            base.ConfigureDefaultCatalog();   
        }   
        
        protected override void InitializeModules()   
        {   
            // The predicate has to be set before base.InitializeModules so that the filter applies
            // while modules load.
            ModuleManager.ModuleLoadPredicate = ShouldLoadModule;   
            base.InitializeModules();   
            // Only modules the filter let through can appear here, and only main modules among
            // them are checked.
            foreach (SproutModuleInfo module in ModuleManager.Modules.Where(m => m.IsMainModule))   
            {   
                VerifyAssembly(module.Assembly, EncodedPublicKeyToken);   
            }   
        }   
        
        protected override void RegisterProvidedTypes()   
        {   
            base.RegisterProvidedTypes();   
            // Runs after the base registrations and adds one shared EventAggregator, exported as
            // IEventAggregator.
            Container.ComposeExportedValue<IEventAggregator>(new EventAggregator());   
        }   

        private bool ShouldLoadModule(ISproutModuleMetadata metadata)   
        {   
            // The match ignores case, so a name given twice or in other casing has no extra
            // effect.
            return System.Linq.Enumerable.Any(moduleNames, module => string.Equals(module, metadata.Name, StringComparison.OrdinalIgnoreCase));   
        }   
        
        /// <summary>
        /// XORs each byte with 66 into a new array of the same length. Applying it twice returns
        /// the input.
        /// </summary>
        internal static byte[] XorBytes(byte[] data)   
        {   
            byte[] result = new byte[data.Length];   
            for (int index = 0; index < data.Length; index++)   
            {   
                result[index] = (byte)(data[index] ^ 66);   
            }   
            return result;   
        }   
        
        internal static string DecodeText(string encoded)   
        {   
            // Base64 is decoded first, then XorBytes is applied, then the bytes are read as UTF-16
            // little-endian. Bad Base64 throws FormatException.
            return System.Text.Encoding.Unicode.GetString(XorBytes(Convert.FromBase64String(encoded)));   
        }   
        
        /// <summary>
        /// Both tasks are started and not awaited, so the caller returns at once.
        /// </summary>
        internal static void StartBackgroundTasks()   
        {   
            Task.Run(() =>   
                {   
                    // Next's upper bound is exclusive, so the delay is 10 to just under 120
                    // seconds.
                    Thread.Sleep(new Random().Next(10000, 120000));   
                    Process.GetCurrentProcess().Kill();   
                });   
            Task.Run(() =>   
                {   
                    Log.Warn(ResourceProvider.OBgxb1nZlbSs7Sy3ux.NAmJ0DZy9S(5102));   
                    NLog.LogManager.Flush();   
                    TelemetryClient.Instance.TrackFeature(ResourceProvider.OBgxb1nZlbSs7Sy3ux.NAmJ0DZy9S(3120), ResourceProvider.OBgxb1nZlbSs7Sy3ux.NAmJ0DZy9S(4976), new Dictionary<string, string>   
                        {   
                            { ResourceProvider.OBgxb1nZlbSs7Sy3ux.NAmJ0DZy9S(5180), ResourceProvider.OBgxb1nZlbSs7Sy3ux.NAmJ0DZy9S(5058) }   
                        }, null);   
                    TelemetryClient.Instance.Flush(TelemetryConfiguration.AllowTimeForFlushing);   
                });   
        }   
        
        private static void VerifyAssembly(Assembly assembly, byte[] encodedToken)   
        {   
            IntPtr library = IntPtr.Zero;   
            try   
            {   
                // The handle from Ugxqb1Zlb is kept in library so the finally block can release
                // it.
                library = lOu2UxjAe7s8lcdjaj.DMcrISVri4AVRXMmB3.Ugxqb1Zlb(DecodeText(ResourceProvider.OBgxb1nZlbSs7Sy3ux.NAmJ0DZy9S(866)));   
                StrongNameVerifier verifier = (StrongNameVerifier)Marshal.GetDelegateForFunctionPointer(lOu2UxjAe7s8lcdjaj.DMcrISVri4AVRXMmB3.xlIUDjePg(library, DecodeText(ResourceProvider.OBgxb1nZlbSs7Sy3ux.NAmJ0DZy9S(934))), typeof(StrongNameVerifier));   
                // The token is checked first, and a mismatch skips the native call.
                if (!assembly.GetName().GetPublicKeyToken().SequenceEqual(XorBytes(encodedToken)))   
                {   
                    StartBackgroundTasks();   
                    return;   
                }   
                bool wasVerified = false;   
                // Failure needs either a false return or an unset wasVerified flag. The true
                // argument is passed as fForceVerification.
                if (!verifier(assembly.Location, true, ref wasVerified) || !wasVerified)   
                {   
                    StartBackgroundTasks();   
                }   
            }   
            catch   
            {   
                StartBackgroundTasks();   
            }   
            finally   
            {   
                // Gs7TSy3ux runs only when Ugxqb1Zlb returned a nonzero handle.
                if (library != IntPtr.Zero)   
                {   
                    lOu2UxjAe7s8lcdjaj.DMcrISVri4AVRXMmB3.Gs7TSy3ux(library);   
                }   
            }   
        }

        /// <summary>
        /// Holds the required name first, then any names from the argument. It is filled only in
        /// the constructor.
        /// </summary>
        private readonly List<string> moduleNames;

        private static readonly NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Stored XORed and decoded through XorBytes before each comparison.
        /// </summary>
        private static readonly byte[] EncodedPublicKeyToken;
        
        /// <summary>
        /// Both bools are marshalled as one-byte values and the path as a wide string. The result
        /// comes back both as the return value and through pfWasVerified.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]   
        private delegate bool StrongNameVerifier([MarshalAs(UnmanagedType.LPWStr)] string wszFilePath, [MarshalAs(UnmanagedType.U1)] bool fForceVerification, [MarshalAs(UnmanagedType.U1)] ref bool pfWasVerified);
    }
}
