/*
 * Builds display strings for a GNSS antenna. GetDisplayIGSName uses the IGS name, or a resource
 * text when the antenna is null or the name is empty, and GetDisplayName adds the trimmed serial
 * number to that result.
 */
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Properties;

namespace Alrinor.Sprout.Dom
{
    public static class GNSSAntennaInfoExtensions
    {
        public static string GetDisplayIGSName(this IGNSSAntennaInfo gnssAntennaInfo)
        {
            if (gnssAntennaInfo == null)
            {
                return Resources.GNSSAntenna_Unknown_IGSName;
            }

            var igsName = gnssAntennaInfo.IGSName;
            if (!string.IsNullOrEmpty(igsName))
            {
                return igsName;
            }

            return Resources.GNSSAntenna_Unknown_IGSName;
        }

        public static string GetDisplayName(this IGNSSAntennaInfo gnssAntennaInfo)
        {
            var antennaName = gnssAntennaInfo.GetDisplayIGSName();

            // A serial number made only of whitespace trims to empty and is left out; for example,
            // IGS name "ABC" with serial " 42 " gives "ABC-SN:42".
            var serialNumber = gnssAntennaInfo.SerialNumber?.Trim();
            if (string.IsNullOrEmpty(serialNumber))
            {
                return antennaName;
            }

            return antennaName + "-SN:" + serialNumber;
        }
    }
}
