using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311;

[DebuggerStepThrough]
[GeneratedCode("System.Xml", "4.7.2117.0")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
[Serializable]
[DesignerCategory("code")]
[XmlRoot("rangeSet", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
public class RangeSetType
{
	private object[] itemsField;

	private ItemsChoiceType11[] itemsElementNameField;

	[XmlElement("QuantityList", typeof(MeasureOrNullListType), Order = 0)]
	[XmlElement("BooleanList", typeof(string), Order = 0)]
	[XmlElement("File", typeof(FileType), Order = 0)]
	[XmlElement("ValueArray", typeof(ValueArrayType), Order = 0)]
	[XmlElement("DataBlock", typeof(DataBlockType), Order = 0)]
	[XmlElement("CategoryList", typeof(CodeOrNullListType), Order = 0)]
	[XmlElement("CountList", typeof(string), Order = 0)]
	[XmlChoiceIdentifier("ItemsElementName")]
	public object[] Items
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

	[XmlElement("ItemsElementName", Order = 1)]
	[XmlIgnore]
	public ItemsChoiceType11[] ItemsElementName
	{
		get
		{
			return itemsElementNameField;
		}
		set
		{
			itemsElementNameField = value;
		}
	}

	public bool ItemsSpecified => !object.Equals(itemsField, null);

	public bool ItemsElementNameSpecified => !object.Equals(itemsElementNameField, null);
}
