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
[XmlRoot("DataBlock", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
[DesignerCategory("code")]
public class DataBlockType
{
	private RangeParametersType rangeParametersField;

	private object itemField;

	[XmlElement(Order = 0)]
	public RangeParametersType rangeParameters
	{
		get
		{
			return rangeParametersField;
		}
		set
		{
			rangeParametersField = value;
		}
	}

	[XmlElement("doubleOrNullTupleList", typeof(string), Order = 1)]
	[XmlElement("tupleList", typeof(CoordinatesType), Order = 1)]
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

	public bool rangeParametersSpecified => !object.Equals(rangeParametersField, null);

	public bool ItemSpecified => !object.Equals(itemField, null);

	public DataBlockType()
	{
		rangeParametersField = new RangeParametersType();
	}
}
