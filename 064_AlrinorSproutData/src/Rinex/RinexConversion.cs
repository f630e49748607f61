namespace Alrinor.Sprout.Data.Rinex
{
    using Alrinor.Sprout.Dom.Data;

    /// <summary>
    /// The names of the outside converters (convbin, crx2rnx), their parameters and the RINEX file extensions.
    /// </summary>
    internal static class RinexConversion
    {
        internal const string ConvbinExecutableName = "convbin";

        internal const string Crx2rnxExecutableName = "crx2rnx";

        internal const string Convbin_ParameterTargetRinexVersion211 = "2.11";

        internal const string Convbin_ParameterTargetRinexVersion302 = "3.02";

        /// <summary>The extension of a compact (Hatanaka) RINEX 3 observation file.</summary>
        internal const string HatanakaFileExtension = ".crx";

        /// <summary>The extension of a RINEX 3 observation file.</summary>
        internal const string RinexObservationFileExtension = ".rnx";

        /// <summary>The last letter of a RINEX 2 observation file's extension (.yyo; compact: .yyd).</summary>
        internal const string HatanakaObservationFileExtensionIdentifier = "o";

        /// <summary>The convbin option naming the observation output file, for a version that convbin writes.</summary>
        internal static string ToConvbinOutputFileParameter(string inputFileName, RinexVersions targetRinexVersion)
        {
            return targetRinexVersion == RinexVersions.Version211 || targetRinexVersion == RinexVersions.Version302 ? "-o" : null;
        }
    }
}
