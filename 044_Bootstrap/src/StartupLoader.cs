/*
 * Starts a desktop launcher that decrypts and loads one embedded assembly on demand, then checks a
 * license before running the embedded runner. Main registers an assembly-resolve handler before
 * entering Run, so types that Run references can be resolved through it. When the runtime asks for
 * the matching assembly name, the handler decrypts an embedded resource with a key derived from
 * that name. Resource and assembly names are stored encoded and decoded through DecodeString.
 * Licensing is initialized before verification and uninitialized only after the runner has been
 * disposed.
 */
using System;
using System.IO;
using NLog;
using System.Reflection;
using System.Text;
using Alrinor.Sprout.Utility;
using System.Security.Cryptography;
using System.Windows;
using NLog.Config;
using NLog.Targets;
using Launcher;
using EncodedStrings;

using SproutProject = Alrinor.Sprout.Branding.Product;
using Properties = Alrinor.Sprout.Tools.RoadRunnerLauncher.Properties;

namespace Bootstrap
{
    internal sealed class StartupLoader
    {
        static private readonly Logger logger = LogManager.GetCurrentClassLogger();

        static private int Main()
        {
            RegisterAssemblyResolver();
            return Run();
        }

        static private int Run()
        {
            try
            {
                SproutProject.Licensing.Initialize();

                if (SproutProject.Licensing.TryVerifyBaseFeature())
                {
                    using (EmbeddedRunner roadRunnerLauncher = new EmbeddedRunner())
                    {
                        roadRunnerLauncher.Start();
                        // KillRelatedProcesses runs after Start returns and before the runner is
                        // disposed.
                        roadRunnerLauncher.KillRelatedProcesses();
                    }
                    // Uninitialize is reached only on the licensed path with no exception. A
                    // failed check returns 1 without it.
                    SproutProject.Licensing.Uninitialize();
                }
                else
                {
                    MessageBox.Show(Properties.Resources.No_valid_license_found);
                    return 1;
                }
            }
            catch (Exception e)
            {
                logger.Fatal(e);
                // The exception is logged as fatal and then rethrown, so the process ends with the
                // exception rather than an exit code.
                throw;
            }
            return 0;
        }

        static private void RegisterAssemblyResolver()
        {
            EmbeddedAssemblyLoader loader = new EmbeddedAssemblyLoader();
            loader.initVector = new byte[32]; // placeholder value
            // The delegate is kept on the loader so that ResolveAssembly can unsubscribe this
            // exact instance.
            loader.resolveHandler = new ResolveEventHandler(loader.ResolveAssembly);
            AppDomain.CurrentDomain.AssemblyResolve += loader.resolveHandler;
        }

        /// <summary>
        /// Hashes the UTF-16 bytes of seed with SHA-256, which gives 32 bytes, and keeps the first
        /// 16 as a 128-bit key. The same seed always yields the same key.
        /// </summary>
        internal static byte[] DeriveKey(string seed)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.Unicode.GetBytes(seed));
                byte[] key = new byte[16];
                Array.Copy(hash, key, 16);
                return key;
            }
        }

        /// <summary>
        /// XORs each byte with 66, for example 67 becomes 1. Applying it twice returns the input,
        /// and the output length equals the input length.
        /// </summary>
        internal static byte[] XorWithKey(byte[] data)
        {
            byte[] result = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                result[i] = (byte)(data[i] ^ 66);
            }
            return result;
        }

        /// <summary>
        /// Base64-decodes the input, reverses the XOR, then reads the bytes as UTF-16 text.
        /// </summary>
        internal static string DecodeString(string encoded)
        {
            byte[] bytes = XorWithKey(Convert.FromBase64String(encoded));
            return Encoding.Unicode.GetString(bytes);
        }

        private sealed class EmbeddedAssemblyLoader
        {
            public byte[] initVector;
            public ResolveEventHandler resolveHandler;

            internal Assembly DecryptAndLoadAssembly(string ivSeed, Stream encryptedStream)
            {
                using (MemoryStream buffer = new MemoryStream())
                {
                    // The whole resource is buffered in memory because the decryptor takes a byte
                    // array.
                    encryptedStream.CopyTo(buffer);
                    byte[] encrypted = buffer.ToArray();
                    return Assembly.Load(EncryptionUtils.AesDecryptBytes(DeriveKey(ivSeed), initVector, encrypted));
                }
            }

            internal Assembly ResolveAssembly(object sender, ResolveEventArgs args)
            {
                AssemblyName assemblyName = new AssemblyName(args.Name);
                // For any other name the handler returns null, so the runtime continues its normal
                // probing.
                if (!assemblyName.Name.Equals(DecodeString(ResourceStrings.GetString(382)), StringComparison.Ordinal))
                {
                    return null;
                }

                // The handler unsubscribes itself before loading, so later resolve requests no
                // longer reach it, even if the load below throws.
                AppDomain.CurrentDomain.AssemblyResolve -= resolveHandler;
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(DecodeString(ResourceStrings.GetString(506))))
                {
                    // The requested assembly's simple name becomes the seed for the decryption
                    // key.
                    return DecryptAndLoadAssembly(assemblyName.Name, stream);
                }
            }
        }
    }
}
