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
[XmlInclude(typeof(animateColorType))]
[DesignerCategory("code")]
public class animateColorPrototype
{
	private string attributeNameField;

	private animatePrototypeAttributeType attributeTypeField;

	private animatePrototypeAdditive additiveField;

	private animatePrototypeAccumulate accumulateField;

	private string fromField;

	private string byField;

	private string valuesField;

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

	[XmlAttribute]
	[DefaultValue(animatePrototypeAttributeType.auto)]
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
	[DefaultValue(animatePrototypeAdditive.replace)]
	public animatePrototypeAdditive additive
	{
		get
		{
			return additiveField;
		}
		set
		{
			additiveField = value;
		}
	}

	[DefaultValue(animatePrototypeAccumulate.none)]
	[XmlAttribute]
	public animatePrototypeAccumulate accumulate
	{
		get
		{
			return accumulateField;
		}
		set
		{
			accumulateField = value;
		}
	}

	[XmlAttribute]
	public string from
	{
		get
		{
			return fromField;
		}
		set
		{
			fromField = value;
		}
	}

	[XmlAttribute]
	public string by
	{
		get
		{
			return byField;
		}
		set
		{
			byField = value;
		}
	}

	[XmlAttribute]
	public string values
	{
		get
		{
			return valuesField;
		}
		set
		{
			valuesField = value;
		}
	}

	public bool attributeNameSpecified => attributeNameField != null;

	public bool attributeTypeSpecified => !object.Equals(attributeTypeField, null);

	public bool additiveSpecified => !object.Equals(additiveField, null);

	public bool accumulateSpecified => accumulateField != null;

	public bool fromSpecified => fromField != null;

	public bool bySpecified => !object.Equals(byField, null);

	public bool valuesSpecified => valuesField != null;

	public animateColorPrototype()
	{
		attributeTypeField = animatePrototypeAttributeType.auto;
		additiveField = animatePrototypeAdditive.replace;
		accumulateField = animatePrototypeAccumulate.none;
	}
}
