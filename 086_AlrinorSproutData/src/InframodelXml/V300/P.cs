/*
 * Derives from PointType but declares its own root, so as a document root it is named P rather
 * than the Start name that PointType sets.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlRoot( Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false )]
    [System.Serializable]
    [System.ComponentModel.DesignerCategory( "code" )]
    [System.Xml.Serialization.XmlType( AnonymousType = true, Namespace="http://www.inframodel.fi/inframodel-3.0.0" )]
    public class P : PointType
    {
    }
}
