using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Geomatics.Geospatial.Csw;

[Serializable]
[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.7.2102.0")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
public class CompositeSolidType : AbstractSolidType
{
	private SolidPropertyType[] solidMemberField;

	[XmlElement("solidMember")]
	public SolidPropertyType[] solidMember
	{
		get
		{
			return solidMemberField;
		}
		set
		{
			solidMemberField = value;
		}
	}

	public CompositeSolidType()
	{
	}
}
