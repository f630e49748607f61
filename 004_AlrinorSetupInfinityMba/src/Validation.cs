/*
 * Decides whether a user-entered destination path is acceptable. It checks a length limit, then
 * requires a drive-letter first segment such as "C:". One trailing empty segment is ignored, so a
 * trailing backslash is allowed. Every other segment must be non-blank, must not be "." or "..",
 * must contain no invalid file-name characters and must have no leading or trailing whitespace.
 * Finally the path must start with the root of a fixed drive. Example: "C:\" passes the segment
 * checks with no inner segments. "C:" fails with one segment, and "C:\\x" fails on its empty
 * middle segment.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Alrinor.Setup.Infinity.Mba
{
    internal static class Validation
    {
        public static bool IsPathValid(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            if (path.Length > 255)
            {
                return false;
            }

            var pathSegments = path.Split(Path.DirectorySeparatorChar);
            if (pathSegments.Length < 2)
            {
                return false;
            }

            var driveSegment = pathSegments[0];
            if (!Regex.IsMatch(driveSegment, @"^([a-z]\:)$", RegexOptions.IgnoreCase))
            {
                return false;
            }

            var pathSegmentsLength = pathSegments.Length;
            if (string.IsNullOrEmpty(pathSegments[pathSegmentsLength - 1]))
            {
                pathSegmentsLength--;
            }

            for (var pathSegmentIndex = 1; pathSegmentIndex < pathSegmentsLength; pathSegmentIndex++)
            {
                var pathSegment = pathSegments[pathSegmentIndex];

                if (string.IsNullOrWhiteSpace(pathSegment) || string.Equals(pathSegment, "..", StringComparison.Ordinal) || string.Equals(pathSegment, ".", StringComparison.Ordinal) || pathSegment.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    return false;
                }

                if (!string.Equals(pathSegment.Trim(), pathSegment, StringComparison.Ordinal))
                {
                    return false;
                }
            }

            try
            {
                // DriveInfo.Name is a root such as "C:\", matched case-insensitively as a prefix.
                // Removable, network and optical drives never match. If drive enumeration throws
                // IOException or UnauthorizedAccessException, the method returns false.
                return DriveInfo.GetDrives().Any(driveInfo => driveInfo.DriveType == DriveType.Fixed && path.StartsWith(driveInfo.Name, StringComparison.OrdinalIgnoreCase));
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }

            return false;
        }
    }
}
