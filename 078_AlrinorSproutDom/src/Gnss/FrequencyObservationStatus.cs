using System;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Used to inform about the observation status of a GNSS Position.
    /// </summary>
    [Flags]
    public enum FrequencyObservationStatus : byte
    {
        /// <summary>The none</summary>
        None = 0,
        /// <summary>The lo l</summary>
        LoL = 1 << 0,
        /// <summary>The p range smoothed</summary>
        PRangeSmoothed = 1 << 1,
        /// <summary>The phase iono corrected</summary>
        PhaseIonoCorrected = 1 << 2,
        /// <summary>The phase geo corrected</summary>
        PhaseGeoCorrected = 1 << 3,
        /// <summary>The valid quality</summary>
        ValidQuality = 1 << 4,
        /// <summary>The valid phase RMS</summary>
        ValidPhaseRms = 1 << 5,
        /// <summary>The valid p range RMS</summary>
        ValidPRangeRms = 1 << 6,
    } // FrequencyObservationStatus
} // Alrinor.Sprout.Dom.Gnss
