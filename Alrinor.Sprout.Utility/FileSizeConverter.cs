namespace Alrinor.Sprout.Utility
{
    using System.Globalization;

    /// <summary>
    /// Writes file sizes for display.
    /// </summary>
    public static class FileSizeConverter
    {
        private static readonly string[] Units = { "B", "KB", "MB", "GB", "TB", "PB" };

        /// <summary>
        /// The size in the largest unit (steps of 1024) that keeps the value at least 1, with one
        /// decimal beyond bytes: 1536 gives "1.5 KB" in the current culture.
        /// </summary>
        public static string ToDisplayString(long bytes)
        {
            double value = bytes;
            var unit = 0;
            while (System.Math.Abs(value) >= 1024 && unit < Units.Length - 1)
            {
                value /= 1024;
                unit++;
            }

            var number = unit == 0 ? value.ToString("0", CultureInfo.CurrentCulture) : value.ToString("0.#", CultureInfo.CurrentCulture);
            return number + " " + Units[unit];
        }
    }
}
