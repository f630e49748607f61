/*
 * Converts TPS measurements between leveled and tilted forms; both public methods forward to
 * TryConvertTPSMeasurement and differ only in the direction flag.
 */
using System;

using ITPSMeasurement = Alrinor.Sprout.Dom.Tps.ITPSMeasurement;

namespace Alrinor.Sprout.Geomatics.Math
{
    public static partial class TiltPole
    {
        public static Boolean TryCalculateTiltedTPSMeasurement(ITPSMeasurement leveledTPSMeasurement, out ITPSMeasurement tiltedTPSMeasurement)
        {
            // true selects leveled to tilted; the false call below selects the reverse.
            return TryConvertTPSMeasurement(leveledTPSMeasurement, true, out tiltedTPSMeasurement);
        }

        public static Boolean TryCalculateLeveledTPSMeasurement(ITPSMeasurement tiltedTPSMeasurement, out ITPSMeasurement leveledTPSMeasurement)
        {
            return TryConvertTPSMeasurement(tiltedTPSMeasurement, false, out leveledTPSMeasurement);
        }
    }
}
