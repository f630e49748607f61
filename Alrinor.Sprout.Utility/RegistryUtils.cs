namespace Alrinor.Sprout.Utility
{
    using Microsoft.Win32;

    /// <summary>
    /// Reads values under a key of the current user's registry hive.
    /// Partial so that other callers' members can be added in files of their own.
    /// </summary>
    public static partial class RegistryUtils
    {
        /// <summary>
        /// Returns the value named <paramref name="valueName"/> under HKCU\<paramref name="keyPath"/>,
        /// or <paramref name="defaultValue"/> when the key or the value is missing.
        /// </summary>
        public static object GetValue(string valueName, string keyPath, object defaultValue)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(keyPath))
            {
                return key == null ? defaultValue : key.GetValue(valueName, defaultValue);
            }
        }
    }
}
