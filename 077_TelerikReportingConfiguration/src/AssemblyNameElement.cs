using System;
using System.Configuration;
using System.Globalization;
using System.Reflection;

namespace Telerik.Reporting.Configuration
{
    public class AssemblyNameElement: ConfigurationElement
    {
        /// <summary>
        /// XML attribute names, used by each ConfigurationProperty declaration and by its matching
        /// indexer lookup, so both places must use the same string.
        /// </summary>
        static class Keys
        {
            public const string Name = "name";
            public const string Version = "version";            
            public const string Culture = "culture";
            public const string PublicKeyToken = "publicKeyToken";
        }

        #region Properties
        [ConfigurationProperty(AssemblyNameElement.Keys.Name, IsRequired = true, DefaultValue = "")]
        public string Name
        {
            get { return (string)this[AssemblyNameElement.Keys.Name]; }
            set { this[AssemblyNameElement.Keys.Name] = value; }
        }

        [ConfigurationProperty(AssemblyNameElement.Keys.Version, IsRequired = false, DefaultValue = "")]
        public string Version
        {
            get { return (string)this[AssemblyNameElement.Keys.Version]; }
            set { this[AssemblyNameElement.Keys.Version] = value; }
        }

        [ConfigurationProperty(AssemblyNameElement.Keys.Culture, IsRequired = false, DefaultValue = "")]
        public string Culture
        {
            get { return (string)this[AssemblyNameElement.Keys.Culture]; }
            set { this[AssemblyNameElement.Keys.Culture] = value; }
        }

        [ConfigurationProperty(AssemblyNameElement.Keys.PublicKeyToken, IsRequired = false, DefaultValue = "")]
        public string PublicKeyToken
        {
            get { return (string)this[AssemblyNameElement.Keys.PublicKeyToken]; }
            set { this[AssemblyNameElement.Keys.PublicKeyToken] = value; }
        }
        #endregion

        internal AssemblyName AssemblyName
        {
            get
            {
                // A new instance is built on every read, so edits to the returned object are not
                // kept.
                AssemblyName assemblyName = new AssemblyName();
                assemblyName.Name = this.Name;
                assemblyName.CultureInfo = this.GetCultureInfo();
                assemblyName.Version = this.GetVersion();
                assemblyName.SetPublicKeyToken(GetPublicKeyToken());

                return assemblyName;
            }
        }

        private CultureInfo GetCultureInfo()
        {
            try
            {
                string cultureString = this.Culture;
                if(!String.IsNullOrEmpty(cultureString))
                {
                    return new CultureInfo(cultureString);
                }
            }
            catch
            {
                //Do nothing
            }

            // Both an empty culture and an unknown culture name, which the CultureInfo constructor
            // rejects, end up here.
            return CultureInfo.InvariantCulture;
        }

        private Version GetVersion()
        {
            try
            {
                string versionString = this.Version;
                if(!String.IsNullOrEmpty(versionString))
                    return new Version(versionString);
            }
            catch
            {
                //Do nothing
            }
            // Fallback for an empty or unparsable version, e.g. "1.x" makes the Version
            // constructor throw and lands here.
            return new Version(1,0,0,0);
        }

        private byte[] GetPublicKeyToken()
        {
            try
            {
                string publicKeyToken = this.PublicKeyToken;
                // "null" in any letter case means no token, as in PublicKeyToken=null of an
                // assembly display name.
                if(String.IsNullOrEmpty(publicKeyToken) || "null".Equals(publicKeyToken, StringComparison.InvariantCultureIgnoreCase))
                    return null;

                // Two hex digits per byte: "0a1b" gives 2 bytes, 10 and 27; with an odd length the
                // last character is ignored.
                byte[] tokenBytes = new byte[publicKeyToken.Length / 2];
                for (int index = 0; index < tokenBytes.Length; index++)
                    tokenBytes[index] = Convert.ToByte(publicKeyToken.Substring(index * 2, 2), 16);
                return tokenBytes;
            }
            catch(Exception)
            {
                // A non-hex pair makes Convert.ToByte throw, and the resulting name then carries
                // no token.
                return null;
            }
        }
    }
}
