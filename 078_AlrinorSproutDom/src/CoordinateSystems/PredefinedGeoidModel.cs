using System;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    // this class is used for reading coordinate system XML file,
    // thus, it must be "public" (but not "internal"). it is also
    // declared as "sealed" to ensure nothing depends on it.

    /// <summary>
    /// Predefined geoid model.
    /// </summary>
    [Serializable]
    public sealed class PredefinedGeoidModel
    {
        /// <summary>
        /// Gets all of the names of the predefined geoid model according to the
        /// current culture info.
        /// </summary>
        /// <value>
        /// All of the names.
        /// </value>
        [XmlIgnore]
        public GeoidModelName[] AllNames
        {
            // Lazily built and cached on first read. Later assignments to Names or NeutralName do
            // not refresh it. Concurrent first reads may each build an equal array, which only
            // repeats the work.
            get
            {
                if (allNames == null)
                {
                    // Without culture names, the result holds the neutral name alone. An empty
                    // Names array gives the same one-element result through Concat.
                    if (Names == null)
                        allNames = new GeoidModelName[] { NeutralName };

                    else
                        allNames = Names.Concat(new NeutralGeoidModelName[] { NeutralName }).ToArray();
                }

                // The order is the culture-specific names followed by the neutral name, so callers
                // scanning for a culture see the fallback last. If NeutralName was absent in the
                // XML, the last entry is null.
                return allNames;
            }
        }

        /// <summary>
        /// Gets or sets the coordinate system in which the geoid model is
        /// defined.
        /// </summary>
        /// <value>
        /// The coordinate system in which the geoid model is defined.
        /// </value>
        [XmlElement("system", Order=4)]
        public CoordinateSystemKind CoordinateSystem { get; set; }

        /// <summary>
        /// Gets or sets the name of the file with which the geoid model data
        /// is associated.
        /// </summary>
        /// <value>
        /// The name of the file with which the geoid model data is
        /// associated.
        /// </value>
        [XmlElement("filename", Order=5)]
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the geodetic datum.
        /// </summary>
        /// <value>
        /// The geodetic datum.
        /// </value>
        [XmlElement("datum", Order=3)]
        public GeodeticDatumKind GeodeticDatum { get; set; }

        /// <summary>
        /// Gets or sets the base64 encoded hash of the file with which the geoid model data
        /// is associated.
        /// </summary>
        /// <value>
        /// The base64 encoded hash of the file with which the geoid model data
        /// is associated.
        /// </value>
        [XmlAttribute("hash")]
        public string Hash { get; set; }

        /// <summary>
        /// Gets or sets the names of the predefined geoid model according to
        /// the current culture info.
        /// </summary>
        /// <value>
        /// The names.
        /// </value>
        [XmlElement("name", Order=2)]
        public GeoidModelName[] Names { get; set; }

        /// <summary>
        /// Gets or sets the neutral name of the predefined geoid model.
        /// </summary>
        /// <value>
        /// The neutral name.
        /// </value>
        [XmlElement("neutralname", Order=1)]
        public NeutralGeoidModelName NeutralName { get; set; }

        /// <summary>
        /// Excluded from serialization, so a deserialized instance starts with no cache and builds
        /// it on the first read of AllNames.
        /// </summary>
        [NonSerialized]
        private GeoidModelName[] allNames;


    }
}
