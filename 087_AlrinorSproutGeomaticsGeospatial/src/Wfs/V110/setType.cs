using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110;

[DesignerCategory("code")]
[DebuggerStepThrough]
[GeneratedCode("System.Xml", "4.7.2117.0")]
[Serializable]
[XmlType(Namespace = "http://www.w3.org/2001/SMIL20/Language")]
public class setType : setPrototype
{
	private XmlElement[] itemsField;

	private string targetElementField;

	private bool skipcontentField;

	private XmlAttribute[] anyAttrField;

	[XmlAnyElement(Order = 0)]
	public XmlElement[] Items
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

	[XmlAttribute(DataType = "IDREF")]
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

	[DefaultValue(true)]
	[XmlAttribute("skip-content")]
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

	[XmlAnyAttribute]
	public XmlAttribute[] AnyAttr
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

	public bool ItemsSpecified => itemsField != null;

	public bool targetElementSpecified => targetElementField != null;

	public bool skipcontentSpecified => !object.Equals(skipcontentField, null);

	public bool AnyAttrSpecified => anyAttrField != null;

	public setType()
	{
		skipcontentField = true;
	}
}
