/*
 * Holds the two parts of a hybrid 3D transformation: a 2D Helmert part and a 1D approximation
 * part. Each is a child element that may be absent.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
    {
        /// <summary>
        /// Null when the Helmert2DTransformation element is missing from the input.
        /// </summary>
        public Helmert2DTransformationType Helmert2DTransformation { get; set; }

        /// <summary>
        /// Independent of Helmert2DTransformation, so either one may be set without the other.
        /// </summary>
        public Approx1DTransformationType Approx1DTransformation { get; set; }
    }
}
