using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Model;
namespace Alrinor.Sprout.Dom.Windows.Level
{
    /// <summary>
    ///     Everything what is need for calculation of staff correction.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(LevelStaffCorrectionMetadata))]
    public class LevelStaffCorrectionViewModel : SproutDomainViewModel, ILevelStaffCorrection, IEquatable<ILevelStaffCorrection>
    {
        private double expansionCoefficient;
        private double temperature;
        private double calibrationTemperature;
        /// <summary>
        /// Constructor.
        /// </summary>
        public LevelStaffCorrectionViewModel(LevelStaffCorrection boxedObject)
            : this()
        {
            if(boxedObject == null)
                throw new ArgumentNullException("value");
            BoxedObject = boxedObject;
        }
        protected LevelStaffCorrectionViewModel()
        {
            this.expansionCoefficient = double.NaN;
            this.temperature = double.NaN;
            this.calibrationTemperature = double.NaN;
        }
        /// <summary>
        /// Expansion coefficient of staff material
        /// </summary>
        public double ExpansionCoefficient
        {
            get
            {
                return this.expansionCoefficient;
            }
            set
            {
                if(Equals(value, this.expansionCoefficient))
                    return;
                this.expansionCoefficient = value;
                RaisePropertyChangedEvent("ExpansionCoefficient");
            }
        }
        /// <summary>
        /// Actual measure temperature.
        /// </summary>
        public double Temperature
        {
            get
            {
                return this.temperature;
            }
            set
            {
                if(Equals(value, this.temperature))
                    return;
                this.temperature = value;
                RaisePropertyChangedEvent("Temperature");
            }
        }
        /// <summary>
        /// Calibration temperature of staff calibration.
        /// </summary>
        public double CalibrationTemperature
        {
            get
            {
                return this.calibrationTemperature;
            }
            set
            {
                if(Equals(value, this.calibrationTemperature))
                    return;
                this.calibrationTemperature = value;
                RaisePropertyChangedEvent("CalibrationTemperature");
            }
        }
        public Boolean Equals(ILevelStaffCorrection other)
        {
            return LevelStaffCorrectionMetadata.AreEqual(this, other);
        }
    }
}
