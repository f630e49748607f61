using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110;

[DebuggerStepThrough]
[GeneratedCode("System.Xml", "4.7.2117.0")]
[Serializable]
[XmlType(Namespace = "http://www.w3.org/2001/SMIL20/")]
[XmlInclude(typeof(setType))]
[DesignerCategory("code")]
public class setPrototype
{
	private string attributeNameField;

	private animatePrototypeAttributeType attributeTypeField;

	private string toField;

	[XmlAttribute]
	public string attributeName
	{
		get
		{
			return attributeNameField;
		}
		set
		{
			attributeNameField = value;
		}
	}

	[DefaultValue(animatePrototypeAttributeType.auto)]
	[XmlAttribute]
	public animatePrototypeAttributeType attributeType
	{
		get
		{
			return attributeTypeField;
		}
		set
		{
			attributeTypeField = value;
		}
	}

	[XmlAttribute]
	public string to
	{
		get
		{
			return toField;
		}
		set
		{
			toField = value;
		}
	}

	public bool attributeNameSpecified => attributeNameField != null;

	public bool attributeTypeSpecified => !object.Equals(attributeTypeField, null);

	public bool toSpecified => toField != null;

	public setPrototype()
	{
		attributeTypeField = animatePrototypeAttributeType.auto;
	}
}
