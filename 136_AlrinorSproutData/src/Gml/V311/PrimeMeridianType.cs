using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311
{
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[XmlRoot("PrimeMeridian", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
	public class PrimeMeridianType : PrimeMeridianBaseType
	{
		private IdentifierType[] meridianIDField;

		private StringOrRefType remarksField;

		private AngleChoiceType greenwichLongitudeField;

		public PrimeMeridianType()
		{
			remarksField = new StringOrRefType();
			greenwichLongitudeField = new AngleChoiceType();
		}

		[XmlElement("meridianID", Order = 0)]
		public IdentifierType[] meridianID
		{
			get
			{
				return meridianIDField;
			}
			set
			{
				meridianIDField = value;
			}
		}

		[XmlElement(Order = 1)]
		public StringOrRefType remarks
		{
			get
			{
				return remarksField;
			}
			set
			{
				remarksField = value;
			}
		}

		[XmlElement(Order = 2)]
		public AngleChoiceType greenwichLongitude
		{
			get
			{
				return greenwichLongitudeField;
			}
			set
			{
				greenwichLongitudeField = value;
			}
		}

		public bool meridianIDSpecified => !object.Equals(meridianIDField, null);

		public bool remarksSpecified => !object.Equals(remarksField, null);

		public bool greenwichLongitudeSpecified => !object.Equals(greenwichLongitudeField, null);
	}
}
