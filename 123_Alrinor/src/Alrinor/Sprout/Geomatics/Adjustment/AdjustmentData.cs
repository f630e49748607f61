using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Adjustment;

namespace Alrinor.Sprout.Geomatics.Adjustment
{
    /// <summary>
    /// Adjustment data providing the required data in a form that the adjustment kernel can use.
    /// </summary>
    internal sealed class AdjustmentData : IAdjustmentData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustmentData" /> class.
        /// </summary>
        public AdjustmentData()
        {
            // The lists start empty rather than null, so CanCompute sees a count of zero. The
            // setters still accept null, which PreProcessData and PrepareData reject with
            // InvalidDataException.
            this.Stations = new List<ITechnicalPoint>();
            this.Measurements = new List<IMeasurement>();
            this.LevelLines = new List<ILevelLineApplication>();
        }

        /// <summary>
        /// Gets or sets the underlying network stations, both known and new ones.
        /// </summary>
        public IList<ITechnicalPoint> Stations { get; set; }

        /// <summary>
        /// Gets or sets the underlying network measurements.
        /// </summary>
        public IList<IMeasurement> Measurements { get; set; }

        /// <summary>
        /// Gets or sets the underlying level lines.
        /// </summary>
        public IList<ILevelLineApplication> LevelLines { get; set; }
    }
}
