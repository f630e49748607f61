using System;
using System.CodeDom.Compiler;
using JetBrains.Annotations;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Tps
{
    /// <summary>
    ///     View model representing <see cref="ITPSCalibration"/> for view of factory tps calibration values
    /// </summary>
    [MetadataType(typeof(TPSCalibrationMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class TPSCalibrationViewModel : EntityViewModel, ITPSCalibration, IMetadataProvider, IEquatable<ITPSCalibration>
    {
        private DateTime created;
        private double compensatorLongitudinalIndexError;
        private double compensatorTransversalIndexError;
        private double verticalIndexError;
        private double hzCollimationError;
        private double tiltingAxisError;
        private double horizontalATRCollimationError;
        private double verticalATRCollimationError;
        private double stadiaFactor;

        /// <summary>
        /// Initializes a new instance of the TPSCalibrationViewModel class.
        /// </summary>
        /// 
        /// <param name="boxedObject">The <see cref="ITPSCalibration"/> to box</param>
        /// 
        public TPSCalibrationViewModel([NotNull] TPSCalibration boxedObject)
            : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException(nameof(boxedObject));

            BoxedObject = boxedObject;
        }

        /// <summary>
        /// Base Initializer
        /// </summary>
        protected TPSCalibrationViewModel()
        {
            compensatorLongitudinalIndexError = Double.NaN;
            compensatorTransversalIndexError = Double.NaN;
            verticalIndexError = Double.NaN;
            hzCollimationError = Double.NaN;
            tiltingAxisError = Double.NaN;
            horizontalATRCollimationError = Double.NaN;
            verticalATRCollimationError = Double.NaN;
            stadiaFactor = Double.NaN;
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
        /// TPSCalibration-specific property: CompensatorLongitudinalIndexError
        /// </summary>
        public double CompensatorLongitudinalIndexError
        {
            get { return compensatorLongitudinalIndexError; }
            set
            {
                if (Equals(value, compensatorLongitudinalIndexError))
                    return;

                compensatorLongitudinalIndexError = value;
                RaisePropertyChangedEvent("CompensatorLongitudinalIndexError");
            }
        }

        /// <summary>
        /// TPSCalibration-specific property: CompensatorTransversalIndexError
        /// </summary>
        public double CompensatorTransversalIndexError
        {
            get { return compensatorTransversalIndexError; }
            set
            {
                if (Equals(value, compensatorTransversalIndexError))
                    return;

                compensatorTransversalIndexError = value;
                RaisePropertyChangedEvent("CompensatorTransversalIndexError");
            }
        }

        /// <summary>
        /// TPSCalibration-specific property: VerticalIndexError
        /// </summary>
        public double VerticalIndexError
        {
            get { return verticalIndexError; }
            set
            {
                if (Equals(value, verticalIndexError))
                    return;

                verticalIndexError = value;
                RaisePropertyChangedEvent("VerticalIndexError");
            }
        }

        /// <summary>
        /// TPSCalibration-specific property: HzCollimationError
        /// </summary>
        public double HzCollimationError
        {
            get { return hzCollimationError; }
            set
            {
                if (Equals(value, hzCollimationError))
                    return;

                hzCollimationError = value;
                RaisePropertyChangedEvent("HzCollimationError");
            }
        }

        /// <summary>
        /// TPSCalibration-specific property: TiltingAxisError
        /// </summary>
        public double TiltingAxisError
        {
            get { return tiltingAxisError; }
            set
            {
                if (Equals(value, tiltingAxisError))
                    return;

                tiltingAxisError = value;
                RaisePropertyChangedEvent("TiltingAxisError");
            }
        }

        /// <summary>
        /// TPSCalibration-specific property: HorizontalATRCollimationError
        /// </summary>
        public double HorizontalATRCollimationError
        {
            get { return horizontalATRCollimationError; }
            set
            {
                if (Equals(value, horizontalATRCollimationError))
                    return;

                horizontalATRCollimationError = value;
                RaisePropertyChangedEvent("HorizontalATRCollimationError");
            }
        }

        /// <summary>
        /// TPSCalibration-specific property: VerticalATRCollimationError
        /// </summary>
        public double VerticalATRCollimationError
        {
            get { return verticalATRCollimationError; }
            set
            {
                if (Equals(value, verticalATRCollimationError))
                    return;

                verticalATRCollimationError = value;
                RaisePropertyChangedEvent("VerticalATRCollimationError");
            }
        }

        /// <summary>
        /// TPSCalibration-specific property: StadiaFactor
        /// </summary>
        public double StadiaFactor
        {
            get { return stadiaFactor; }
            set
            {
                if (Equals(value, stadiaFactor))
                    return;

                stadiaFactor = value;
                RaisePropertyChangedEvent("StadiaFactor");
            }
        }

        /// <summary>
        /// Compares this calibration with another one, value by value
        /// </summary>
        public bool Equals(ITPSCalibration other)
        {
            return TPSCalibrationMetadata.AreEqual(this, other);
        }
    }
}
