/*
 * Maps a point element of PointType that adds its own id attribute.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlRoot( Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable = false )]
    [System.Serializable]
    [System.ComponentModel.DesignerCategory( "code" )]
    [System.Xml.Serialization.XmlType( AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.2" )]
    public class P : PointType
    {
        /// <summary>
        /// Declared as xs:positiveInteger but held as a string, so the serializer does no numeric
        /// conversion and callers must parse it themselves.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute( DataType = "positiveInteger" )]
        public string id { get; set; }
    }
}
