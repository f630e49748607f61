namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.CodeDom.Compiler;
    
    
    /// <summary>
    /// UI representation of view model GNSSTarget
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSTargetMetadata))]
    public class GNSSTargetViewModel : SetupViewModel, IGNSSTarget, IEquatable<IGNSSTarget>
    {
        private IGNSSInstrumentSetup instrumentSetup;
        /// <summary>
        /// Default constructor
        /// </summary>
        public GNSSTargetViewModel(GNSSTarget boxedObject) : this()
        {
            if (boxedObject is null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }
            this.BoxedObject = boxedObject;
        }
        /// <summary>
        /// Creates an instance of the <see cref="GNSSTargetViewModel" /> class.
        /// </summary>
        protected GNSSTargetViewModel()
        {
        }

        #region Instance properties
        /// <summary>
        /// Gets or sets the InstrumentSetup
        /// </summary>
        public IGNSSInstrumentSetup InstrumentSetup
        {
            get
            {
                return this.instrumentSetup;
            }

            set
            {
                // [ConditionalFieldPropertyChangedNotification.begin] InstrumentSetup
                if (!ReferenceEquals(value, this.instrumentSetup))
                {
                    this.instrumentSetup = value;
                    RaisePropertyChangedEvent(nameof(InstrumentSetup));
                }
                // [ConditionalFieldPropertyChangedNotification.end] InstrumentSetup
            }
        }
        #endregion /Instance properties

        public bool Equals(IGNSSTarget other)
        {
            return GNSSTargetMetadata.AreEqual(this, other);
        }
    }
}
