using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V321
{
	[Serializable]
	[XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlRoot(Namespace = "http://www.isotc211.org/2005/gmd", IsNullable = false)]
	public class MD_PortrayalCatalogueReference_Type : AbstractObject_Type
	{
		private CI_Citation_PropertyType[] portrayalCatalogueCitationField;

		[XmlElement("portrayalCatalogueCitation", Order = 0)]
		public CI_Citation_PropertyType[] portrayalCatalogueCitation
		{
			get
			{
				return portrayalCatalogueCitationField;
			}
			set
			{
				portrayalCatalogueCitationField = value;
			}
		}

		public bool portrayalCatalogueCitationSpecified
		{
			get
			{
				return !object.Equals(portrayalCatalogueCitationField, null);
			}
		}
	}
}
