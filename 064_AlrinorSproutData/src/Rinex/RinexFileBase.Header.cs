namespace Alrinor.Sprout.Data.Rinex
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using Alrinor.Sprout.Dom.Data;

    /// <summary>
    /// Reads the version, the satellite system and the file type from the first header line
    /// ("RINEX VERSION / TYPE", or "CRINEX VERS   / TYPE" for a compact file, followed by the RINEX line).
    /// </summary>
    internal partial class RinexFileBase
    {
        protected static void GetRinexFileProperties(string fullName, ref RinexVersions rinexVersion, ref string satelliteSystemDescription, ref bool isCompactFormat, ref bool isObservationFile)
        {
            if (!File.Exists(fullName))
            {
                return;
            }

            using (var reader = File.OpenText(fullName))
            {
                var line = reader.ReadLine();
                if (line != null && line.Length > 60 && line.Substring(60).StartsWith("CRINEX VERS", StringComparison.Ordinal))
                {
                    isCompactFormat = true;
                    reader.ReadLine();
                    line = reader.ReadLine();
                }

                if (line == null || line.Length <= 60 || !line.Substring(60).StartsWith("RINEX VERSION / TYPE", StringComparison.Ordinal))
                {
                    return;
                }

                double version;
                if (double.TryParse(line.Substring(0, 9).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out version))
                {
                    var hundredths = (int)System.Math.Round(version * 100.0);
                    rinexVersion = ToRinexVersions((byte)(hundredths / 100), (byte)(hundredths % 100));
                }

                isObservationFile = line.Length > 20 && line[20] == 'O';
                satelliteSystemDescription = line.Length > 40 ? line.Substring(40, 1) : null;
            }
        }

        /// <summary>
        /// File name, size in bytes (the import shows it as a display string) and RINEX version of a file, for
        /// display before import.
        /// </summary>
        protected static Dictionary<string, string> GetPreview(FileInfo fileInfo)
        {
            var rinexVersion = RinexVersions.Unknown;
            string satelliteSystem = null;
            bool isCompactFormat = false, isObservationFile = false;
            GetRinexFileProperties(fileInfo.FullName, ref rinexVersion, ref satelliteSystem, ref isCompactFormat, ref isObservationFile);
            return new Dictionary<string, string>
            {
                { "FileDetailKey_FileName", fileInfo.Name },
                { "FileDetailKey_Size", fileInfo.Length.ToString(CultureInfo.InvariantCulture) },
                { "FileDetailKey_Version", rinexVersion.ToString() },
            };
        }

        /// <summary>
        /// The outside program to start: the name as it is, which the system finds on its search path.
        /// </summary>
        private static string GetFilename(string executableName)
        {
            return executableName;
        }
    }
}
