using System;
using System.CodeDom.Compiler;
using JetBrains.Annotations;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Tps
{
    /// <summary>
    ///     View model representing <see cref="ITPSCorrection"/> for view of factory tps correction values
    /// </summary>
    [MetadataType(typeof(TPSCorrectionMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class TPSCorrectionViewModel : EntityViewModel, ITPSCorrection, IMetadataProvider, IEquatable<ITPSCorrection>
    {
        private DateTime created;
        private double referenceRadius;
        private double offsetCentralMeridian;
        private double scaleFactorCentralMeridian;
        private double dryTemperature;
        private double wetTemperature;
        private double pressure;
        private double refractionCoefficient;
        private double atmosphericPPM;
        private double geometricPPM;

        /// <summary>
        /// Initializes a new instance of the TPSCorrectionViewModel class.
        /// </summary>
        /// 
        /// <param name="boxedObject">The <see cref="ITPSCorrection"/> to box</param>
        /// 
        public TPSCorrectionViewModel([NotNull] TPSCorrection boxedObject)
            : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException(nameof(boxedObject));

            BoxedObject = boxedObject;
        }

        /// <summary>
        /// Base Initializer
        /// </summary>
        protected TPSCorrectionViewModel()
        {
            referenceRadius = 6378000;            
            offsetCentralMeridian = Double.NaN;
            scaleFactorCentralMeridian = Double.NaN;
            dryTemperature = Double.NaN;
            wetTemperature = Double.NaN;
            pressure = Double.NaN;
            refractionCoefficient = Double.NaN;
            atmosphericPPM = Double.NaN;
            geometricPPM = Double.NaN;
        }

        /// <summary>
        /// The creation date of the object
        /// </summary>
        /// 
        public DateTime Created
        {
            get { return created; }
           set
                {
                    if (value == created)
                        return;

                    created = value;
                    RaisePropertyChangedEvent("Created");
                }
        }

        /// <summary>
        /// TPSCorrection-specific property: ReferenceRadius
        /// </summary>
        public double ReferenceRadius
        {
            get { return referenceRadius; }
            set
            {
                if (Equals(value, referenceRadius))
                    return;

                referenceRadius = value;
                RaisePropertyChangedEvent("ReferenceRadius");
            }
        }

        /// <summary>
        /// TPSCorrection-specific property: OffsetCentralMeridian
        /// </summary>
        public double OffsetCentralMeridian
        {
            get { return offsetCentralMeridian; }
            set
            {
                if (Equals(value, offsetCentralMeridian))
                    return;

                offsetCentralMeridian = value;
                RaisePropertyChangedEvent("OffsetCentralMeridian");
            }
        }

        /// <summary>
        /// TPSCorrection-specific property: ScaleFactorCentralMeridian
        /// </summary>
        public double ScaleFactorCentralMeridian
        {
            get { return scaleFactorCentralMeridian; }
            set
            {
                if (Equals(value, scaleFactorCentralMeridian))
                    return;

                scaleFactorCentralMeridian = value;
                RaisePropertyChangedEvent("ScaleFactorCentralMeridian");
            }
        }

        /// <summary>
        /// TPSCorrection-specific property: DryTemperature
        /// </summary>
        public double DryTemperature
        {
            get { return dryTemperature; }
            set
            {
                if (Equals(value, dryTemperature))
                    return;

                dryTemperature = value;
                RaisePropertyChangedEvent("DryTemperature");
            }
        }

        /// <summary>
        /// TPSCorrection-specific property: WetTemperature
        /// </summary>
        public double WetTemperature
        {
            get { return wetTemperature; }
            set
            {
                if (Equals(value, wetTemperature))
                    return;

                wetTemperature = value;
                RaisePropertyChangedEvent("WetTemperature");
            }
        }

        /// <summary>
        /// TPSCorrection-specific property: Pressure
        /// </summary>
        public double Pressure
        {
            get { return pressure; }
            set
            {
                if (Equals(value, pressure))
                    return;

                pressure = value;
                RaisePropertyChangedEvent("Pressure");
            }
        }

        /// <summary>
        /// TPSCorrection-specific property: RefractionCoefficient
        /// </summary>
        public double RefractionCoefficient
        {
            get { return refractionCoefficient; }
            set
            {
                if (Equals(value, refractionCoefficient))
                    return;

                refractionCoefficient = value;
                RaisePropertyChangedEvent("RefractionCoefficient");
            }
        }

        /// <summary>
        /// TPSCorrection-specific property: AtmosphericPPM
        /// </summary>
        public double AtmosphericPPM
        {
            get { return atmosphericPPM; }
            set
            {
                if (Equals(value, atmosphericPPM))
                    return;

                atmosphericPPM = value;
                RaisePropertyChangedEvent("AtmosphericPPM");
            }
        }

        /// <summary>
        /// TPSCorrection-specific property: GeometricPPM
        /// </summary>
        public double GeometricPPM
        {
            get { return geometricPPM; }
            set
            {
                if (Equals(value, geometricPPM))
                    return;

                geometricPPM = value;
                RaisePropertyChangedEvent("GeometricPPM");
            }
        }

        /// <summary>
        /// Compares this correction with another one, value by value
        /// </summary>
        public bool Equals(ITPSCorrection other)
        {
            return TPSCorrectionMetadata.AreEqual(this, other);
        }
    }
}
