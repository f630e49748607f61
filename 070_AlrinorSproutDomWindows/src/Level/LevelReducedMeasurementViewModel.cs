namespace Alrinor.Sprout.Dom.Windows.Level
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Model;
    using global::System.Runtime.CompilerServices;

    /// <summary>
    /// A reduced level measurement.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(LevelReducedMeasurementMetadata))]
    public class LevelReducedMeasurementViewModel : LevelMeasurementViewModel, ILevelReducedMeasurement
    {
        /// <summary>
        /// The measurements.
        /// </summary>
        private List<IMeasurement> measurements;

        /// <summary>
        /// Initializes a new instance of the <see cref="LevelReducedMeasurementViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">The boxed object.</param>
        public LevelReducedMeasurementViewModel(LevelReducedMeasurement boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LevelReducedMeasurementViewModel"/> class.
        /// </summary>
        protected LevelReducedMeasurementViewModel()
        {
            this.measurements = new List<IMeasurement>();
        }

        /// <summary>
        /// Gets the measurements.
        /// </summary>
        /// <value>
        /// The measurements.
        /// </value>
        public List<IMeasurement> Measurements
        {
            get { return this.measurements; }

            private set
            {
                if (!Equals(value, this.measurements))
                {
                    this.measurements = value;
                    this.RaisePropertyChangedEvent(nameof(Measurements));
                }
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
        /// </returns>
        public bool Equals(ICompositeMeasurement other) => CompositeMeasurementMetadata.AreEqual(this, other);

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
        /// </returns>
        public bool Equals(ILevelReducedMeasurement other) => LevelReducedMeasurementMetadata.AreEqual(this, other);
    }
}
