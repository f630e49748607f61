using System;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// The columns of the record that <see cref="EpsgConnection"/> reads beside the ones declared with the class.
    /// </summary>
    public sealed partial class EpsgDeprecation
    {
        /// <summary>Gets or sets the reason of the deprecation.</summary>
        public string Reason { get; set; }

        /// <summary>Gets or sets the action taken.</summary>
        public double Action { get; set; }

        /// <summary>Gets or sets the identifier of the supersession.</summary>
        public int SupersessionId { get; set; }

        /// <summary>Gets or sets the time of the deprecation.</summary>
        public DateTime DeprecateTime { get; set; }
    }
}
