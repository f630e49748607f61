using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311;

[DebuggerStepThrough]
[GeneratedCode("System.Xml", "4.7.2117.0")]
[Serializable]
[XmlType(Namespace = "http://www.opengis.net/gml")]
[DesignerCategory("code")]
[XmlRoot("rangeParameters", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
public class RangeParametersType
{
	private bool booleanField;

	private CodeType categoryField;

	private MeasureType quantityField;

	private string countField;

	private string booleanListField;

	private CodeOrNullListType categoryListField;

	private MeasureOrNullListType quantityListField;

	private string countListField;

	private CategoryExtentType categoryExtentField;

	private QuantityExtentType quantityExtentField;

	private string countExtentField;

	private CompositeValueType compositeValueField;

	private string remoteSchemaField;

	[XmlElement(Order = 0)]
	public bool Boolean
	{
		get
		{
			return booleanField;
		}
		set
		{
			booleanField = value;
		}
	}

	[XmlElement(Order = 1)]
	public CodeType Category
	{
		get
		{
			return categoryField;
		}
		set
		{
			categoryField = value;
		}
	}

	[XmlElement(Order = 2)]
	public MeasureType Quantity
	{
		get
		{
			return quantityField;
		}
		set
		{
			quantityField = value;
		}
	}

	[XmlElement(DataType = "integer", Order = 3)]
	public string Count
	{
		get
		{
			return countField;
		}
		set
		{
			countField = value;
		}
	}

	[XmlElement(Order = 4)]
	public string BooleanList
	{
		get
		{
			return booleanListField;
		}
		set
		{
			booleanListField = value;
		}
	}

	[XmlElement(Order = 5)]
	public CodeOrNullListType CategoryList
	{
		get
		{
			return categoryListField;
		}
		set
		{
			categoryListField = value;
		}
	}

	[XmlElement(Order = 6)]
	public MeasureOrNullListType QuantityList
	{
		get
		{
			return quantityListField;
		}
		set
		{
			quantityListField = value;
		}
	}

	[XmlElement(Order = 7)]
	public string CountList
	{
		get
		{
			return countListField;
		}
		set
		{
			countListField = value;
		}
	}

	[XmlElement(Order = 8)]
	public CategoryExtentType CategoryExtent
	{
		get
		{
			return categoryExtentField;
		}
		set
		{
			categoryExtentField = value;
		}
	}

	[XmlElement(Order = 9)]
	public QuantityExtentType QuantityExtent
	{
		get
		{
			return quantityExtentField;
		}
		set
		{
			quantityExtentField = value;
		}
	}

	[XmlElement(Order = 10)]
	public string CountExtent
	{
		get
		{
			return countExtentField;
		}
		set
		{
			countExtentField = value;
		}
	}

	[XmlElement(Order = 11)]
	public CompositeValueType CompositeValue
	{
		get
		{
			return compositeValueField;
		}
		set
		{
			compositeValueField = value;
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

	public bool BooleanSpecified => !object.Equals(booleanField, null);

	public bool CategorySpecified => !object.Equals(categoryField, null);

	public bool QuantitySpecified => !object.Equals(quantityField, null);

	public bool CountSpecified => !object.Equals(countField, null);

	public bool BooleanListSpecified => !object.Equals(booleanListField, null);

	public bool CategoryListSpecified => !object.Equals(categoryListField, null);

	public bool QuantityListSpecified => !object.Equals(quantityListField, null);

	public bool CountListSpecified => !object.Equals(countListField, null);

	public bool CategoryExtentSpecified => !object.Equals(categoryExtentField, null);

	public bool QuantityExtentSpecified => !object.Equals(quantityExtentField, null);

	public bool CountExtentSpecified => !object.Equals(countExtentField, null);

	public bool CompositeValueSpecified => !object.Equals(compositeValueField, null);

	public bool remoteSchemaSpecified => !object.Equals(remoteSchemaField, null);

	public RangeParametersType()
	{
		categoryField = new CodeType();
		quantityField = new MeasureType();
		categoryListField = new CodeOrNullListType();
		quantityListField = new MeasureOrNullListType();
		categoryExtentField = new CategoryExtentType();
		quantityExtentField = new QuantityExtentType();
		compositeValueField = new CompositeValueType();
	}
}
