namespace Alrinor.Sprout.Utility
{
    using System.IO;

    using Alrinor.Sprout.Utility.Comparer;

    /// <summary>
    /// String helpers.
    /// </summary>
    public static partial class StringUtils
    {
        private const string Ellipsis = "...";

        /// <summary>
        /// Compares two strings as people read them (runs of digits by their number).
        /// </summary>
        public static int CompareNatural(string x, string y)
        {
            return NaturalStringComparer.DefaultInstance.Compare(x, y);
        }

        /// <summary>
        /// Shortens a path to fewer than <paramref name="length"/> characters (the length counts a
        /// terminating character) by putting an ellipsis in place of its middle, keeping the start
        /// and the file name; a file name too long alone is cut at its end. False when nothing fits.
        /// </summary>
        public static bool TryGetCompactPath(string path, int length, out string result)
        {
            result = path;
            if (path == null)
            {
                return false;
            }

            var max = length - 1;
            if (path.Length <= max)
            {
                return true;
            }

            if (max < Ellipsis.Length)
            {
                return false;
            }

            var separator = path.LastIndexOfAny(new[] { Path.DirectorySeparatorChar, '\\', '/' });
            var tail = separator < 0 ? path : path.Substring(separator);
            if (separator > 0 && Ellipsis.Length + tail.Length <= max)
            {
                result = path.Substring(0, max - Ellipsis.Length - tail.Length) + Ellipsis + tail;
            }
            else
            {
                var name = tail.TrimStart('\\', '/');
                result = name.Substring(0, System.Math.Min(name.Length, max - Ellipsis.Length)) + Ellipsis;
            }

            return true;
        }
    }
}
