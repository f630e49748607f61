/*
 * Command-availability check for adding a GNSS antenna calibration: it accepts only calibration
 * parameters with a document context and at least one object reference, then defers the final
 * decision to CanHandleGNSSAntennaCalibrationParameters.
 */
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using System.Linq;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.Gnss
{
    public abstract partial class Assembly
    {
        private static bool CanAddGNSSAntennaCalibration(object arg)
        {
            GNSSAntennaCalibrationParameters parameters = arg as GNSSAntennaCalibrationParameters;

            if (parameters?.DocumentContext == null)
                return false;

            if (parameters?.ObjectReferences == null)
                return false;

            // An empty reference list rejects here, so the shared handler check only ever sees a
            // non-empty selection.
            if (parameters.ObjectReferences.Any())
                return CanHandleGNSSAntennaCalibrationParameters(parameters);

            return false;
        }
    }
}
