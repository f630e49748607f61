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
    /// Predefined ellipsoid.
    /// </summary>
    [Serializable]
    public sealed class PredefinedEllipsoid
    {
        /// <summary>
        /// Gets all of the names of the predefined ellipsoid according to the
        /// current culture info.
        /// </summary>
        /// <value>
        /// All of the names.
        /// </value>
        [XmlIgnore]
        public EllipsoidName[] AllNames
        {
            // Computed once and then cached. Setting Names or NeutralName afterwards leaves this
            // array unchanged.
            get
            {
                if (allNames == null)
                {
                    // Both a null and an empty Names produce a single-entry array holding only the
                    // neutral name.
                    if (Names == null)
                        allNames = new EllipsoidName[] { NeutralName };

                    else
                        allNames = Names.Concat(new NeutralEllipsoidName[] { NeutralName }).ToArray();
                }
                // The neutral name is always the last entry, after any culture-specific names.
                // NeutralEllipsoidName must convert to EllipsoidName for both branches to compile.
                return allNames;
            }
        }

        /// <summary>
        /// Gets or sets the flattening of the predefined ellipsoid.
        /// </summary>
        /// <value>
        /// The flattening of the predefined ellipsoid.
        /// </value>
        [XmlElement("flattening", Order=4)]
        public double Flattening { get; set; }

        /// <summary>
        /// Gets or sets the names.
        /// </summary>
        /// <value>
        /// The names.
        /// </value>
        [XmlElement("name", Order = 2)]
        public EllipsoidName[] Names { get; set; }

        /// <summary>
        /// Gets or sets the neutral name of the predefined ellipsoid.
        /// </summary>
        /// <value>
        /// The neutral name of the predefined ellipsoid.
        /// </value>
        [XmlElement("neutralName", Order=1)]
        public NeutralEllipsoidName NeutralName { get; set; }

        /// <summary>
        /// Gets or sets the semi-major axis of the predefined ellipsoid.
        /// </summary>
        /// <value>
        /// The semi-major axis of the predefined ellipsoid.
        /// </value>
        [XmlElement("semiMajorAxis", Order=3)]
        public double SemiMajorAxis { get; set; }

        /// <summary>
        /// Not serialized, so after reading it is null and is filled again on first access.
        /// </summary>
        [NonSerialized]
        private EllipsoidName[] allNames;


    }
}
