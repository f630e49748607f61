namespace Alrinor.Sprout.Utility
{
    using Microsoft.Win32;

    public static partial class RegistryUtils
    {
        /// <summary>
        /// Stores <paramref name="value"/> under HKCU\<paramref name="keyPath"/> as the value named
        /// <paramref name="valueName"/>, creating the key when it is missing (what <see cref="GetValue"/> reads back).
        /// </summary>
        public static void SaveValue(string valueName, string keyPath, object value)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(keyPath))
            {
                key.SetValue(valueName, value ?? string.Empty);
            }
        }
    }
}
