using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    // this class is used for reading coordinate system XML file,
    // thus, it must be "public" (but not "internal"). it is also
    // declared as "sealed" to ensure nothing depends on it.
    /// <summary>
    /// Predefined ellipsoids.
    /// </summary>
    [Serializable]
    public sealed class PredefinedEllipsoids
    {
        /// <summary>
        /// Gets or sets the predefined ellipsoid.
        /// </summary>
        /// <value>
        /// The predefined ellipsoid.
        /// </value>
        [XmlElement("ellipsoid")]
        public PredefinedEllipsoid[] PredefinedEllipsoid { get; set; }
    }
}
