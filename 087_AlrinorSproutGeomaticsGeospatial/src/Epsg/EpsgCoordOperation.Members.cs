using System;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// The columns of the record that <see cref="EpsgConnection"/> reads beside the ones declared with the class.
    /// </summary>
    public sealed partial class EpsgCoordOperation
    {
        /// <summary>Gets or sets the accuracy of the operation.</summary>
        public double Accuracy { get; set; }

        /// <summary>Gets or sets whether (1) the operation can be reversed.</summary>
        public int ReverseOp { get; set; }

        /// <summary>Gets or sets the unit of measure code.</summary>
        public int UomCode { get; set; }
    }
}
