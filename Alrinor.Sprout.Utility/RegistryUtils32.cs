namespace Alrinor.Sprout.Utility
{
    using Microsoft.Win32;

    /// <summary>
    /// Values under a key of the local machine's 32-bit registry view.
    /// </summary>
    public static partial class RegistryUtils
    {
        /// <summary>
        /// Returns the value named <paramref name="valueName"/> under HKLM\<paramref name="keyPath"/>
        /// (32-bit view), or <paramref name="defaultValue"/> when the key or the value is missing.
        /// </summary>
        public static object GetValue32(string valueName, string keyPath, object defaultValue)
        {
            using (var root = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            using (var key = root.OpenSubKey(keyPath))
            {
                return key == null ? defaultValue : key.GetValue(valueName, defaultValue);
            }
        }

        /// <summary>
        /// Stores <paramref name="value"/> as text under HKLM\<paramref name="keyPath"/> (32-bit
        /// view), creating the key when it is missing; null is stored as an empty text.
        /// </summary>
        public static void SaveValue32(string valueName, string keyPath, object value)
        {
            using (var root = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            using (var key = root.CreateSubKey(keyPath))
            {
                key.SetValue(valueName, value == null ? string.Empty : value.ToString());
            }
        }
    }
}
