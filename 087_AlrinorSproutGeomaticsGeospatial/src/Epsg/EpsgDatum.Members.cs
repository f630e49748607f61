using System;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// The columns of the record that <see cref="EpsgConnection"/> reads beside the ones declared with the class.
    /// </summary>
    public sealed partial class EpsgDatum
    {
        /// <summary>Gets or sets the name.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the scope.</summary>
        public string NameScope { get; set; }

        /// <summary>Gets or sets the remarks.</summary>
        public string NamingSystemRemarks { get; set; }

        /// <summary>Gets or sets the naming system name.</summary>
        public string NamingSystemName { get; set; }

        /// <summary>Gets or sets the address of the record source.</summary>
        public string NamingSystemUrl { get; set; }

        /// <summary>Gets or sets the alias.</summary>
        public string NameAlias { get; set; }

        /// <summary>Gets or sets the abbreviation.</summary>
        public string NameAbbreviation { get; set; }

        /// <summary>Gets or sets the change identifier.</summary>
        public string NamingSystemChangeId { get; set; }

        /// <summary>Gets or sets the datum type code.</summary>
        public int TypeCode { get; set; }

        /// <summary>Gets or sets the code of the predecessor datum.</summary>
        public int PredecessorCode { get; set; }

        /// <summary>Gets or sets the area of use value as read.</summary>
        public DateTime AreaCode { get; set; }
    }
}
