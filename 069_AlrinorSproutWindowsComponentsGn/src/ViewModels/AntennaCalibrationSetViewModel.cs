using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    /// <summary>
    /// Wrapper class to be able to track selection of GnssAntennaCalibrationSet in ComboBox
    /// </summary>
    public sealed class AntennaCalibrationSetViewModel : PropertyChangedBase
    {
        /// <summary>
        /// The wrapped calibration is fixed at construction; it may be null, in which case Agency
        /// and Name both return null.
        /// </summary>
        private readonly IGNSSAntennaCalibration _value;

        public AntennaCalibrationSetViewModel(IGNSSAntennaCalibration calibration)
        {
            _value = calibration;
        }

        public string GnssAntennaCalibrationAgency => Value?.Agency;
        public string Name => Value?.GetGNSSAntennaCalibrationSetName();
        public IGNSSAntennaCalibration Value => _value;
    }
}
