using System;
using System.Xml.Serialization;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;

namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    /// <summary>
    /// XML representation of the coordinate system file.
    /// </summary>
    /// <remarks>
    /// This object is private to the component.  It is intended for XML
    /// (de)serialization purposes only.  
    /// </remarks>
    [Serializable] 
    [XmlRoot("coordinateSystems", Namespace = "http://alrinor-geosystems.com/sprout/schema/coordinatesystems-1.0")] 
    public sealed class CoordinateSystemXml 
    {
        /// <summary>
        /// Gets or sets the ellipsoids.
        /// </summary>
        /// <value>
        /// The ellipsoids.
        /// </value>
        [XmlElement("ellipsoids")] 
        public PredefinedEllipsoids Ellipsoids { get; set;  }

        /// <summary>
        /// Gets or sets the projections.
        /// </summary>
        /// <value>
        /// The projections.
        /// </value>
        [XmlElement("projections")]
        public PredefinedProjections Projections { get; set; }

        /// <summary>
        /// Gets or sets the cscs models.
        /// </summary>
        /// <value>
        /// The cscs models.
        /// </value>
        [XmlElement("cscsmodels")]
        public PredefinedCscsModels CscsModels { get; set; }

        /// <summary>
        /// Gets or sets the geoid models.
        /// </summary>
        /// <value>
        /// The geoid models.
        /// </value>
        [XmlElement("geoidmodels")]
        public PredefinedGeoidModels GeoidModels { get; set; }

        /// <summary>
        /// Gets or sets the transformations.
        /// </summary>
        /// <value>
        /// The transformations.
        /// </value>
        [XmlElement("transformations")]
        public PredefinedTransformations Transformations { get; set; }
    }
}
