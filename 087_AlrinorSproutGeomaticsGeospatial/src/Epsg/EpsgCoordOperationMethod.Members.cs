using System;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// The columns of the record that <see cref="EpsgConnection"/> reads beside the ones declared with the class.
    /// </summary>
    public sealed partial class EpsgCoordOperationMethod
    {
        /// <summary>Gets or sets the citation of the formula.</summary>
        public string FormulaCitation { get; set; }

        /// <summary>Gets or sets whether the method can be reversed.</summary>
        public bool Reverse { get; set; }
    }
}
