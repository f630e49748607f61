using System;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// The columns of the record that <see cref="EpsgConnection"/> reads beside the ones declared with the class.
    /// </summary>
    public sealed partial class EpsgUnitOfMeasure
    {
        /// <summary>Gets or sets the name.</summary>
        public string UnitOfMeasureName { get; set; }

        /// <summary>Gets or sets the alias.</summary>
        public string UnitOfMeasureAlias { get; set; }

        /// <summary>Gets or sets the kind of unit.</summary>
        public string TypeOfUnits { get; set; }

        /// <summary>Gets or sets the abbreviation.</summary>
        public string UnitOfMeasureAbbreviation { get; set; }

        /// <summary>Gets or sets the conversion factor A.</summary>
        public double FactorA { get; set; }
    }
}
