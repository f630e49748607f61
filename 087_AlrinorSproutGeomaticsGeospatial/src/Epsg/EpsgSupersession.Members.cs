using System;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// The columns of the record that <see cref="EpsgConnection"/> reads beside the ones declared with the class.
    /// </summary>
    public partial class EpsgSupersession
    {
        /// <summary>Gets or sets the kind of supersession.</summary>
        public string ActionTypeInfo { get; set; }
    }
}
