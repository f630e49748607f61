namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    public static partial class SystemUtils
    {
        /// <summary>
        /// The path of the executable the shell associates with a file extension (e.g. ".kml"); false when none is
        /// associated or the shell can't be asked (not Windows).
        /// </summary>
        public static bool TryGetAssociatedExecutablePath(string extension, out string path)
        {
            path = null;
            if (string.IsNullOrEmpty(extension))
            {
                return false;
            }

            try
            {
                uint length = 0;
                // ASSOCSTR_EXECUTABLE = 2; a first call with no buffer returns the length (S_FALSE = 1).
                if (AssocQueryString(0, 2, extension, null, null, ref length) != 1 || length == 0)
                {
                    return false;
                }

                var buffer = new StringBuilder((int)length);
                if (AssocQueryString(0, 2, extension, null, buffer, ref length) != 0)
                {
                    return false;
                }

                path = buffer.ToString();
                return !string.IsNullOrEmpty(path);
            }
            catch (Exception exception) when (exception is DllNotFoundException || exception is EntryPointNotFoundException)
            {
                return false;
            }
        }

        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        private static extern uint AssocQueryString(uint flags, uint str, string pszAssoc, string pszExtra, StringBuilder pszOut, ref uint pcchOut);
    }
}
