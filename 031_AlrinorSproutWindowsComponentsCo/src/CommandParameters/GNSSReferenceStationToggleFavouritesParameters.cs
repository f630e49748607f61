namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    using Alrinor.Sprout.Dom.Gnss;
    using System.Collections.Generic;

    /// <summary>
    /// Class holding parameter that specifies which GNSS reference stations should
    /// change the favorite state config.
    /// </summary>
    public class GNSSReferenceStationToggleFavouritesParameters
    {
        /// <summary>
        /// Gets or sets the gnss reference stations.
        /// </summary>
        /// <value>The stations.</value>
        public IEnumerable<GNSSReferenceStation> Stations { get; set; }
    }
}
