using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311;

[DebuggerStepThrough]
[GeneratedCode("System.Xml", "4.7.2117.0")]
[XmlInclude(typeof(RectifiedGridDomainType))]
[XmlInclude(typeof(GridDomainType))]
[XmlInclude(typeof(MultiSolidDomainType))]
[XmlInclude(typeof(MultiSurfaceDomainType))]
[Serializable]
[XmlInclude(typeof(MultiPointDomainType))]
[DesignerCategory("code")]
[XmlInclude(typeof(MultiCurveDomainType))]
[XmlType(Namespace = "http://www.opengis.net/gml")]
[XmlRoot("domainSet", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
public class DomainSetType
{
	private AbstractGMLType itemField;

	private string remoteSchemaField;

	[XmlElement("_Geometry", typeof(AbstractGeometryType), Order = 0)]
	[XmlElement("_TimeObject", typeof(AbstractTimeObjectType), Order = 0)]
	public AbstractGMLType Item
	{
		get
		{
			return itemField;
		}
		set
		{
			itemField = value;
		}
	}

	[XmlAttribute(Form = XmlSchemaForm.Qualified, DataType = "anyURI")]
	public string remoteSchema
	{
		get
		{
			return remoteSchemaField;
		}
		set
		{
			remoteSchemaField = value;
		}
	}

	public bool ItemSpecified => !object.Equals(itemField, null);

	public bool remoteSchemaSpecified => !object.Equals(remoteSchemaField, null);
}
