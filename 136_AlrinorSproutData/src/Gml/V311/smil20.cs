using System.Xml;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311;

[System.Serializable]
[XmlType(Namespace="http://www.w3.org/2001/SMIL20/")]
[System.Xml.Serialization.XmlInclude(typeof(animateType))]
[XmlRoot(Namespace="http://www.w3.org/2001/SMIL20/", IsNullable=false)]
[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2117.0")]
[System.ComponentModel.DesignerCategory("code")]
[System.Diagnostics.DebuggerStepThrough]
public class animatePrototype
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

	[System.Xml.Serialization.XmlAttribute]
	[System.ComponentModel.DefaultValue(animatePrototypeAttributeType.auto)]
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
	[System.ComponentModel.DefaultValue(animatePrototypeAdditive.replace)]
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

	[System.Xml.Serialization.XmlAttribute]
	[System.ComponentModel.DefaultValue(animatePrototypeAccumulate.none)]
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

	public bool attributeNameSpecified => !object.Equals(attributeNameField, null);

	public bool attributeTypeSpecified => !object.Equals(attributeTypeField, null);

	public bool additiveSpecified => !object.Equals(additiveField, null);

	public bool accumulateSpecified => !object.Equals(accumulateField, null);

	public bool fromSpecified => !object.Equals(fromField, null);

	public bool bySpecified => !object.Equals(byField, null);

	public bool valuesSpecified => !object.Equals(valuesField, null);
}
[System.Serializable]
[XmlType(Namespace="http://www.w3.org/2001/SMIL20/Language")]
[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2117.0")]
[System.Xml.Serialization.XmlRoot(Namespace="http://www.w3.org/2001/SMIL20/Language", IsNullable=false)]
[System.ComponentModel.DesignerCategory("code")]
[System.Diagnostics.DebuggerStepThrough]
public class animateMotionType : animateMotionPrototype
{
	private System.Xml.XmlElement[] itemsField;

	private string targetElementField;

	private animateTypeCalcMode calcModeField = animateTypeCalcMode.linear;

	private bool skipcontentField = true;

	private System.Xml.XmlAttribute[] anyAttrField;

	[XmlAnyElement(Order=0)]
	public System.Xml.XmlElement[] Items
	{
		get
		{
			return itemsField;
		}
		set
		{
			itemsField = value;
		}
	}

	[XmlAttribute(DataType="IDREF")]
	public string targetElement
	{
		get
		{
			return targetElementField;
		}
		set
		{
			targetElementField = value;
		}
	}

	[System.Xml.Serialization.XmlAttribute]
	[System.ComponentModel.DefaultValue(animateTypeCalcMode.linear)]
	public animateTypeCalcMode calcMode
	{
		get
		{
			return calcModeField;
		}
		set
		{
			calcModeField = value;
		}
	}

	[System.Xml.Serialization.XmlAttribute("skip-content")]
	[System.ComponentModel.DefaultValue(true)]
	public bool skipcontent
	{
		get
		{
			return skipcontentField;
		}
		set
		{
			skipcontentField = value;
		}
	}

	[System.Xml.Serialization.XmlAnyAttribute]
	public System.Xml.XmlAttribute[] AnyAttr
	{
		get
		{
			return anyAttrField;
		}
		set
		{
			anyAttrField = value;
		}
	}

	public bool ItemsSpecified => !object.Equals(itemsField, null);

	public bool targetElementSpecified => !object.Equals(targetElementField, null);

	public bool calcModeSpecified => !object.Equals(calcModeField, null);

	public bool skipcontentSpecified => !object.Equals(skipcontentField, null);

	public bool AnyAttrSpecified => !object.Equals(anyAttrField, null);
}
[System.Serializable]
[XmlType(Namespace="http://www.w3.org/2001/SMIL20/Language")]
[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2117.0")]
[System.Xml.Serialization.XmlRoot(Namespace="http://www.w3.org/2001/SMIL20/Language", IsNullable=false)]
[System.ComponentModel.DesignerCategory("code")]
[System.Diagnostics.DebuggerStepThrough]
public class animateColorType : animateColorPrototype
{
	private System.Xml.XmlElement[] itemsField;

	private string targetElementField;

	private animateTypeCalcMode calcModeField = animateTypeCalcMode.linear;

	private bool skipcontentField = true;

	private System.Xml.XmlAttribute[] anyAttrField;

	[XmlAnyElement(Order=0)]
	public System.Xml.XmlElement[] Items
	{
		get
		{
			return itemsField;
		}
		set
		{
			itemsField = value;
		}
	}

	[XmlAttribute(DataType="IDREF")]
	public string targetElement
	{
		get
		{
			return targetElementField;
		}
		set
		{
			targetElementField = value;
		}
	}

	[System.Xml.Serialization.XmlAttribute]
	[System.ComponentModel.DefaultValue(animateTypeCalcMode.linear)]
	public animateTypeCalcMode calcMode
	{
		get
		{
			return calcModeField;
		}
		set
		{
			calcModeField = value;
		}
	}

	[System.Xml.Serialization.XmlAttribute("skip-content")]
	[System.ComponentModel.DefaultValue(true)]
	public bool skipcontent
	{
		get
		{
			return skipcontentField;
		}
		set
		{
			skipcontentField = value;
		}
	}

	[System.Xml.Serialization.XmlAnyAttribute]
	public System.Xml.XmlAttribute[] AnyAttr
	{
		get
		{
			return anyAttrField;
		}
		set
		{
			anyAttrField = value;
		}
	}

	public bool ItemsSpecified => !object.Equals(itemsField, null);

	public bool targetElementSpecified => !object.Equals(targetElementField, null);

	public bool calcModeSpecified => !object.Equals(calcModeField, null);

	public bool skipcontentSpecified => !object.Equals(skipcontentField, null);

	public bool AnyAttrSpecified => !object.Equals(anyAttrField, null);
}
[System.Serializable]
[XmlRoot(Namespace="http://www.w3.org/2001/SMIL20/", IsNullable=false)]
[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2117.0")]
[System.Xml.Serialization.XmlType(Namespace="http://www.w3.org/2001/SMIL20/")]
[System.Xml.Serialization.XmlInclude(typeof(animateMotionType))]
[System.ComponentModel.DesignerCategory("code")]
[System.Diagnostics.DebuggerStepThrough]
public class animateMotionPrototype
{
	private animatePrototypeAdditive additiveField = animatePrototypeAdditive.replace;

	private animatePrototypeAccumulate accumulateField = animatePrototypeAccumulate.none;

	private string fromField;

	private string byField;

	private string valuesField;

	private string originField;

	[System.Xml.Serialization.XmlAttribute]
	[System.ComponentModel.DefaultValue(animatePrototypeAdditive.replace)]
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

	[System.Xml.Serialization.XmlAttribute]
	[System.ComponentModel.DefaultValue(animatePrototypeAccumulate.none)]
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

	[System.Xml.Serialization.XmlAttribute]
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

	[System.Xml.Serialization.XmlAttribute]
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

	[System.Xml.Serialization.XmlAttribute]
	public string origin
	{
		get
		{
			return originField;
		}
		set
		{
			originField = value;
		}
	}

	public bool additiveSpecified => !object.Equals(additiveField, null);

	public bool accumulateSpecified => !object.Equals(accumulateField, null);

	public bool fromSpecified => !object.Equals(fromField, null);

	public bool bySpecified => !object.Equals(byField, null);

	public bool valuesSpecified => !object.Equals(valuesField, null);

	public bool originSpecified => !object.Equals(originField, null);
}
[System.Serializable]
[XmlType(Namespace="http://www.w3.org/2001/SMIL20/")]
[System.Xml.Serialization.XmlInclude(typeof(animateColorType))]
[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2117.0")]
[System.Xml.Serialization.XmlRoot(Namespace="http://www.w3.org/2001/SMIL20/", IsNullable=false)]
[System.ComponentModel.DesignerCategory("code")]
[System.Diagnostics.DebuggerStepThrough]
public class animateColorPrototype
{
	private string attributeNameField;

	private animatePrototypeAttributeType attributeTypeField = animatePrototypeAttributeType.auto;

	private animatePrototypeAdditive additiveField = animatePrototypeAdditive.replace;

	private animatePrototypeAccumulate accumulateField = animatePrototypeAccumulate.none;

	private string fromField;

	private string byField;

	private string valuesField;

	[System.Xml.Serialization.XmlAttribute]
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
	[System.ComponentModel.DefaultValue(animatePrototypeAttributeType.auto)]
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
	[System.ComponentModel.DefaultValue(animatePrototypeAdditive.replace)]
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

	[XmlAttribute]
	[System.ComponentModel.DefaultValue(animatePrototypeAccumulate.none)]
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

	[System.Xml.Serialization.XmlAttribute]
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

	[System.Xml.Serialization.XmlAttribute]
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

	[System.Xml.Serialization.XmlAttribute]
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

	public bool attributeNameSpecified => !object.Equals(attributeNameField, null);

	public bool attributeTypeSpecified => !object.Equals(attributeTypeField, null);

	public bool additiveSpecified => !object.Equals(additiveField, null);

	public bool accumulateSpecified => !object.Equals(accumulateField, null);

	public bool fromSpecified => !object.Equals(fromField, null);

	public bool bySpecified => !object.Equals(byField, null);

	public bool valuesSpecified => !object.Equals(valuesField, null);
}
