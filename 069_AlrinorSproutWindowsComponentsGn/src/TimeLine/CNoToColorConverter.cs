/*
 * Maps each byte value to a colour from a table filled once in the static constructor: red for
 * 0–50, then orange, yellow and yellow-green in bands of ten up to 80, and green from 81 up.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    public sealed class CNoToColorConverter
    {
        private static readonly Dictionary<byte, Color> Cache;

        static CNoToColorConverter()
        {
            Cache = new Dictionary<byte, Color>();

            for (byte count = 0; count < 51; count++)
            {
                Cache[count] = Color.FromRgb(0xFF, 0x00, 0x00);
            }

            for (byte count = 51; count < 61; count++)
            {
                Cache[count] = Color.FromRgb(0xFF, 0x80, 0x00);
            }

            for (byte count = 61; count < 71; count++)
            {
                Cache[count] = Color.FromRgb(0xFF, 0xFF, 0x00);
            }

            for (byte count = 71; count < 81; count++)
            {
                Cache[count] = Color.FromRgb(0xB6, 0xFF, 0x00);
            }

            // The loop stops at 254 because a byte counter tested against 255 inclusive would wrap
            // to 0 and never end, so 255 is set on its own below.
            for (byte count = 81; count < 255; count++)
            {
                Cache[count] = Color.FromRgb(0x00, 0xFF, 0x00);
            }

            Cache[255] = Color.FromRgb(0x00, 0xFF, 0x00);
        }

        /// <summary>
        /// All 256 keys exist, so this lookup cannot miss; for example 65 lies in 61–70 and gives
        /// yellow.
        /// </summary>
        public static Color ToColor(byte givenCNo) => Cache[givenCNo];
    }
}
