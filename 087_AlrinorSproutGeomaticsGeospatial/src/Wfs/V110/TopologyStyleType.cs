using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110;

[DebuggerStepThrough]
[GeneratedCode("System.Xml", "4.7.2117.0")]
[Serializable]
[XmlType(Namespace = "http://www.opengis.net/gml")]
[DesignerCategory("code")]
public class TopologyStyleType : BaseStyleDescriptorType
{
	private object itemField;

	private LabelStylePropertyType labelStyleField;

	private string topologyPropertyField;

	private string topologyTypeField;

	[XmlElement("style", typeof(string), Order = 0)]
	[XmlElement("symbol", typeof(SymbolType), Order = 0)]
	public object Item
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

	[XmlElement(Order = 1)]
	public LabelStylePropertyType labelStyle
	{
		get
		{
			return labelStyleField;
		}
		set
		{
			labelStyleField = value;
		}
	}

	[XmlAttribute]
	public string topologyProperty
	{
		get
		{
			return topologyPropertyField;
		}
		set
		{
			topologyPropertyField = value;
		}
	}

	[XmlAttribute]
	public string topologyType
	{
		get
		{
			return topologyTypeField;
		}
		set
		{
			topologyTypeField = value;
		}
	}

	public bool ItemSpecified => itemField != null;

	public bool labelStyleSpecified => !object.Equals(labelStyleField, null);

	public bool topologyPropertySpecified => topologyPropertyField != null;

	public bool topologyTypeSpecified => !object.Equals(topologyTypeField, null);
}
