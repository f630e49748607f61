/*
 * Holds process-wide values in static fields: a constant zip password, a private and a public key,
 * and a flag for setting files that do not exist.
 */
namespace Alrinor.Sprout.Configuration
{
    public static class CryptedSettingParameter
    {
        internal const string ZipFilePassword = "<zip-file-password>";
        private static string privateKey;
        private static bool throwErrorOnNonExistingSettingFile;
        private static string publicKey;

        /// <summary>
        /// Runs once before first use, setting the private key and turning the flag on; the public
        /// key stays null until a caller assigns it.
        /// </summary>
        static CryptedSettingParameter()
        {
            privateKey = "<private-key>";
            throwErrorOnNonExistingSettingFile = true;
        }

        public static string PrivateKey
        {
            get
            {
                return privateKey;
            }

            // Assigning replaces the value for every caller in the process.
            set
            {
                privateKey = value;
            }
        }

        public static string PublicKey
        {
            get
            {
                return publicKey;
            }

            set
            {
                publicKey = value;
            }
        }

        public static bool ThrowErrorOnNonExistingSettingFile
        {
            get { return throwErrorOnNonExistingSettingFile; }

            set { throwErrorOnNonExistingSettingFile = value; }
        }
    }
}
