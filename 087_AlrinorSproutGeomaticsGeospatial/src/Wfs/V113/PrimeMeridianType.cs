using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class PrimeMeridianType : PrimeMeridianBaseType
	{
		private IdentifierType[] meridianIDField;

		private StringOrRefType remarksField;

		private AngleChoiceType greenwichLongitudeField;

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

		public bool meridianIDSpecified
		{
			get
			{
				return !object.Equals((object)meridianIDField, (object)null);
			}
		}

		public bool remarksSpecified
		{
			get
			{
				return !object.Equals((object)remarksField, (object)null);
			}
		}

		public bool greenwichLongitudeSpecified
		{
			get
			{
				return !object.Equals((object)greenwichLongitudeField, (object)null);
			}
		}

		public PrimeMeridianType()
		{
			remarksField = new StringOrRefType();
			greenwichLongitudeField = new AngleChoiceType();
		}
	}
}
