namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// UI representation of view model GNSSSatelliteAvailabilityResult
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSSatelliteAvailabilityResultMetadata))]
    public class GNSSSatelliteAvailabilityResultViewModel : SproutDomainViewModel, IGNSSSatelliteAvailabilityResult, IEquatable<IGNSSSatelliteAvailabilityResult>
    {

        #region Instance fields

        private List<IGNSSDOP> dOPs;       
        private Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>> elevationAzimuth;
        #endregion /Instance fields

        /// <summary>
        /// Default constructor
        /// </summary>
        public GNSSSatelliteAvailabilityResultViewModel(GNSSSatelliteAvailabilityResult boxedObject) : this()
        {
            if (boxedObject is null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }
            this.BoxedObject = boxedObject;
        }
        /// <summary>
        /// Creates an instance of the <see cref="GNSSSatelliteAvailabilityResultViewModel" /> class.
        /// </summary>
        protected GNSSSatelliteAvailabilityResultViewModel()
        {
        }

        #region Instance properties
        /// <summary>
        /// Gets or sets the DOPs
        /// </summary>
        public List<IGNSSDOP> DOPs
        {
            get
            {
                return this.dOPs;
            }

            set
            {
                // [ConditionalFieldPropertyChangedNotification.begin] DOPs
                if (!Equals(value, this.dOPs))
                {
                    this.dOPs = value;
                    RaisePropertyChangedEvent(nameof(DOPs));
                }
                // [ConditionalFieldPropertyChangedNotification.end] DOPs
            }
        }

        /// <summary>
        /// Gets or sets the ElevationAzimuth
        /// </summary>
        public Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>> ElevationAzimuth
        {
            get
            {
                return this.elevationAzimuth;
            }

            set
            {
                // [ConditionalFieldPropertyChangedNotification.begin] ElevationAzimuth
                if (!Equals(value, this.elevationAzimuth))
                {
                    this.elevationAzimuth = value;
                    RaisePropertyChangedEvent(nameof(ElevationAzimuth));
                }
                // [ConditionalFieldPropertyChangedNotification.end] ElevationAzimuth
            }
        }
        #endregion /Instance properties

        public bool Equals(IGNSSSatelliteAvailabilityResult other)
        {
            return GNSSSatelliteAvailabilityResultMetadata.AreEqual(this, other);
        }
    }
}
