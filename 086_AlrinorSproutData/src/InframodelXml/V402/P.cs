/*
 * Declares root element P in the 4.0.2 namespace; the class adds nothing, so its serialized
 * members come entirely from PointType, as with CrossSectPnt.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V402
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlRoot( Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false )]
    [System.Serializable]
    [System.ComponentModel.DesignerCategory( "code" )]
    [System.Xml.Serialization.XmlType( AnonymousType = true, Namespace="http://www.inframodel.fi/inframodel-4.0.2" )]
    public class P : PointType
    {
    }
}
