namespace Alrinor.Sprout.Dom.Windows.Level
{
    using System;
    using System.CodeDom.Compiler;
    using System.Linq;
    using Alrinor.Sprout.Dom.Extended.Level;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using global::System.Runtime.CompilerServices;

    /// <summary>
    /// A level target setup.
    /// </summary>
    [MetadataType(typeof(LevelTargetMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class LevelTargetViewModel : SetupViewModel, ILevelTarget
    {
        /// <summary>
        /// The current level measurement.
        /// </summary>
        private ILevelMeasurement currentLevelMeasurement;

        /// <summary>
        /// Gets the current measurement if the underlying source is a extended level target, if there is at least one level measurement.
        /// </summary>
        /// <value>
        /// The current level measurement.
        /// </value>
        public ILevelMeasurement CurrentLevelMeasurement {
            get
            {
                if (currentLevelMeasurement == null && Extended is ExtendedLevelTarget extendedLevelTarget)
                {
                    currentLevelMeasurement = extendedLevelTarget.LevelMeasurements.FirstOrDefault();
                }

                return currentLevelMeasurement;
            }

            set
            {
                if (currentLevelMeasurement != value)
                {
                    currentLevelMeasurement = value;
                    RaisePropertyChangedEvent(nameof(CurrentLevelMeasurement));
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LevelTargetViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">The boxed object.</param>
        public LevelTargetViewModel(Dom.Level.LevelTarget boxedObject) : this() => BoxedObject = boxedObject ?? throw new ArgumentNullException(nameof(boxedObject));

        /// <summary>
        /// Initializes a new instance of the <see cref="LevelTargetViewModel"/> class.
        /// </summary>
        protected LevelTargetViewModel()
        {
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
        /// </returns>
        public bool Equals(ILevelTarget other) => LevelTargetMetadata.AreEqual(this, other);
    }
}
