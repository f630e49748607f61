using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17;

[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.0.30319.18408")]
[Serializable]
[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
public class HexagonLandXMLSurveyInstrumentSetupScanScanDefinition
{
	private ScanArea itemField;

	private ItemChoiceType itemElementNameField;

	/// <remarks />
	[XmlElement("ScanAreaFullDome", typeof(ScanArea), Order = 0)]
	[XmlElement("ScanAreaPolygon", typeof(ScanArea), Order = 0)]
	[XmlElement("ScanAreaRectangular", typeof(ScanArea), Order = 0)]
	[XmlElement("ScanAreaHzV", typeof(ScanArea), Order = 0)]
	[XmlChoiceIdentifier("ItemElementName")]
	[XmlElement("ScanAreaLine", typeof(ScanArea), Order = 0)]
	public ScanArea Item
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

	/// <remarks />
	[XmlIgnore]
	[XmlElement(Order = 1)]
	public ItemChoiceType ItemElementName
	{
		get
		{
			return itemElementNameField;
		}
		set
		{
			itemElementNameField = value;
		}
	}

	[System.Xml.Serialization.XmlElementAttribute(Order=2)]
	public ScanArea ScanArea { get; set; }
}
