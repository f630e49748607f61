using System;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Defines flags for a GNSS antenna calibration.
    /// </summary>
    [Flags]
    public enum GNSSAntennaCalibrationFlags
    {
        /// <summary>The none</summary>
        None = 0,

    /// <summary>The predefined</summary>
        Predefined = 1 << 0,
    } // GNSSAntennaCalibrationFlags
} // Alrinor.Sprout.Dom.Gnss
