using System.Globalization;

namespace Alrinor.Sprout.Media
{
    public partial struct Color
    {
        /// <summary>
        /// Gets the color as "#AARRGGBB" with upper-case hex digits, the form of the known color table.
        /// </summary>
        public string HexadecimalARGB => "#" + this.ToAbgr().ToString("X8", CultureInfo.InvariantCulture);
    }
}
