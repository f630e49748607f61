using System;
using System.Linq;
using System.Text;

namespace Alrinor.Setup.Infinity.RegistryFix.Tools
{
    /// <summary>
    /// In order to fix an issue with missing uninstall value we'll need to find product codes of all Infinity msi installations.
    /// Microsoft Windows Installer stores compressed registry keys containing GUIDs. Compression format for Registry keys is
    /// described in Installer only file (64,32,32,16,16,16,16,16,16,16,16).
    /// 
    /// The document describes in detail transformation process of ProductCode GUID to form used in msi registry keys.
    /// https://docs.microsoft.com/en-us/windows/win32/msi/converting-guids-to-squid
    /// 
    /// This information isn't complete. Our transformation process will base on known example values described in:
    /// https://community.flexera.com/t5/InstallShield-Discussions/Squid-GUID/td-p/12085
    /// 
    /// UPDATE: The document above was removed by Microsoft. Logic is backed up by old web archive:
    /// https://web.archive.org/web/20190308194354/https://blogs.technet.microsoft.com/deploymentguys/2008/03/20/converting-guids-to-squid/
    /// For simplicity we implement a simplified version which will decode guids listed above.
    /// </summary>
    internal static class RegistryKeyEncoder
    {
        /// <summary>
        /// The segment lengths add up to 32, the hex digits of a GUID with braces and dashes
        /// removed.
        /// </summary>
        private static readonly int[] GuidInstallerRegistryFormatPattern = { 8, 4, 4, 2, 2, 2, 2, 2, 2, 2, 2 };

        /// <summary>
        /// Expects a 32-character encoded code; a shorter string makes Substring throw.
        /// </summary>
        public static string DecodeFromInstallerRegistryFormat(string code)
        {
            var guid = Reverse(code, GuidInstallerRegistryFormatPattern);

            var segment0 = guid.Substring(0, 8);
            var segment1 = guid.Substring(8, 4);
            var segment2 = guid.Substring(12, 4);
            var segment3 = guid.Substring(16, 4);
            // Reverse keeps the length at 32, so this last segment holds the final 12 characters.
            var segment4 = guid.Substring(20);

            return $"{{{segment0}-{segment1}-{segment2}-{segment3}-{segment4}}}";
        }

        public static string EncodeToInstallerRegistryFormat(string guid)
        {
            // For example "{12345678-ABCD-...}" becomes "87654321DCBA..." since every segment of
            // the pattern is reversed in place.
            return Reverse(guid.Trim('{', '}').Replace("-", ""), GuidInstallerRegistryFormatPattern);
        }

        /// <summary>
        /// Each segment is reversed on its own and appended in order, so "ABCDEFGH" with pattern
        /// 4,4 gives "DCBAHGFE"; applying it twice gives the input back.
        /// </summary>
        private static string Reverse(string inputString, params int[] pattern)
        {
            var sb = new StringBuilder();
            var offset = 0;
            
            foreach (var patternSegment in pattern)
            {
                // Input shorter than the pattern's total length makes Substring throw
                // ArgumentOutOfRangeException.
                sb.Append(inputString.Substring(offset, patternSegment)
                    .Reverse()
                    .ToArray());
                
                offset += patternSegment;
            }

            return sb.ToString();
        }
    }
}
