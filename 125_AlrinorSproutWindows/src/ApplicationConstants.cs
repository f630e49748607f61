/*
 * Shared numeric limits, angle values in radians, and sets of characters forbidden in paths, layer
 * names and code names. The static constructor builds the character sets once, each from the
 * previous one. As a result the layer set holds every path character, and the code-name set holds
 * all of those except '*'.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Alrinor.Sprout.Windows
{
    public static class ApplicationConstants
    {
        /// <summary>
        /// Extra characters rejected in layer names on top of the file-system invalid characters.
        /// </summary>
        private static readonly char[] InvalidLayerNameChars = { '<', '>', '\\', '"', ':', ';', '?', '*', '|', '=', '\'' };

        /// <summary>
        /// Ten thousand arc-seconds in radians: 10000 / 3600 = 2.7778 degrees, times π / 180 gives
        /// 0.04848.
        /// </summary>
        public const double Angle10000Seconds = 0.0484813681109536;

        public const double Angle10000SecondsMinus = -Angle10000Seconds;

        /// <summary>An angle of 1 degree</summary>
        public const double Angle1Degree = 0.017453292519943295;

        public const double Angle1DegreeMinus = -Angle1Degree;

        /// <summary>An angle of 15 degrees</summary>
        public const double Angle15Degrees = 0.2617993877991494;

        /// <summary>An angle of 180 degrees in radians</summary>
        public const double Angle180Degrees = 3.141592653589793;

        /// <summary>An negative angle of 180 degrees in radians</summary>
        public const double Angle180DegreesMinus = -Angle180Degrees;

        /// <summary>An angle of 360 degrees in radians</summary>
        public const double Angle360Degrees = 6.283185307179586;

        public const double Angle360DegreesMinus = -Angle360Degrees;

        /// <summary>An angle of 90 degrees</summary>
        public const double Angle90Degrees = 1.5707963267948966;

        public const double Angle90DegreesMinus = -Angle90Degrees;

        /// <summary>A hyphen</summary>
        public const string EmptyText = "-";

        public const int MaxDelay = 500;

        public const int MaxNameLength13 = 13;

        public const int MaxNameLength16 = 16;

        public const int MaxNameLength32 = 32;

        public const int MaxNameLength = 64;

        public const int MaxDescriptionLength64 = 64;

        public const int MaxPrecision = 10;

        public const int ScaleFactorPrecision = 12;

        public static readonly TimeSpan TimeSpan24Hours = TimeSpan.FromHours(24.0);

        public static readonly TimeSpan TimeSpan24HoursMinus = TimeSpan.FromHours(-24.0);

        public static readonly string InvalidPathCharacters;

        public static readonly string InvalidLayerNameCharacters;

        public static readonly string InvalidCodeNameCharacters;

        static ApplicationConstants()
        {
            // Invalid file-name and path characters overlap, so the HashSet keeps each character
            // once before the string is built; the order of characters in the result follows the
            // set's enumeration.
            HashSet<char> invalidPathSet = new HashSet<char>(Path.GetInvalidFileNameChars().Concat(Path.GetInvalidPathChars()));
            InvalidPathCharacters = new string(invalidPathSet.ToArray());
            // Reads InvalidPathCharacters, so it must run after the line above assigns it.
            HashSet<char> invalidLayerNameSet = new HashSet<char>(InvalidLayerNameChars.Concat(InvalidPathCharacters));
            InvalidLayerNameCharacters = new string(invalidLayerNameSet.ToArray());

            // * is allowed in code names
            HashSet<char> invalidCodeNameSet = new HashSet<char>(InvalidLayerNameCharacters.Except(new[] { '*' }));
            InvalidCodeNameCharacters = new string(invalidCodeNameSet.ToArray());
        }
    }
}
