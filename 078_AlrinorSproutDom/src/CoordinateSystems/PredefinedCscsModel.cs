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
    /// Predefined CSCS model.
    /// </summary>
    [Serializable]
    public sealed class PredefinedCscsModel
    {
        /// <summary>
        /// Gets all of the names of the predefined CSCS model according to the
        /// current culture info.
        /// </summary>
        /// <value>
        /// All of the names.
        /// </value>
        [XmlIgnore]
        public CscsModelName[] AllNames
        {
            // Built on first access and cached, so later changes to Names or NeutralName are not
            // reflected here. Two threads reading at once may each build an equal array; the last
            // one written is kept.
            get
            {
                if (allNames == null)
                {
                    // A missing name list yields just the neutral name. An empty list gives the
                    // same single entry through Concat.
                    if (Names == null)
                        allNames = new CscsModelName[] { NeutralName };

                    else
                        allNames = Names.Concat(new NeutralCscsModelName[] { NeutralName }).ToArray();
                }
                // Localized names come first and the neutral name is always last, so a culture
                // match is found before the fallback. A null NeutralName ends up as a null entry.
                return allNames;
            }
        }

        /// <summary>
        /// Gets or sets the cscs model kind.
        /// </summary>
        /// <value>
        /// The cscs model kind.
        /// </value>
        [XmlElement("type", Order = 3)]
        public CscsModelKind ModelKind { get; set; }

        /// <summary>
        /// Gets or sets the name of the file with which the CSCS model data
        /// is associated.
        /// </summary>
        /// <value>
        /// The name of the file with which the CSCS model data is
        /// associated.
        /// </value>
        [XmlElement("filename", Order = 4)]
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the base64 encoded hash of the binary CSCS model file(s).
        /// </summary>
        /// <value>
        /// The base64 encoded hash.
        /// </value>
        [XmlAttribute("hash")]
        public string Hash { get; set; }

        /// <summary>
        /// Gets or sets the names of the predefined CSCS model according to
        /// the current culture info.
        /// </summary>
        /// <value>
        /// The names.
        /// </value>
        [XmlElement("name", Order = 2)]
        public CscsModelName[] Names { get; set; }

        /// <summary>
        /// Gets or sets the neutral name of the predefined CSCS model.
        /// </summary>
        /// <value>
        /// The neutral name.
        /// </value>
        [XmlElement("neutralname", Order = 1)]
        public NeutralCscsModelName NeutralName { get; set; }

        /// <summary>
        /// Skipped by binary serialization and never written to XML, so a freshly read object
        /// starts with null and rebuilds the cache.
        /// </summary>
        [NonSerialized]
        private CscsModelName[] allNames;


    }
}
