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
	[XmlRoot("GeodeticDatum", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
	public class GeodeticDatumType : AbstractDatumType
	{
		private PrimeMeridianRefType usesPrimeMeridianField;

		private EllipsoidRefType usesEllipsoidField;

		public GeodeticDatumType()
		{
		}

		[XmlElement(Order = 0)]
		public PrimeMeridianRefType usesPrimeMeridian
		{
			get
			{
				return usesPrimeMeridianField;
			}
			set
			{
				usesPrimeMeridianField = value;
			}
		}

		[XmlElement(Order = 1)]
		public EllipsoidRefType usesEllipsoid
		{
			get
			{
				return usesEllipsoidField;
			}
			set
			{
				usesEllipsoidField = value;
			}
		}

		public bool usesPrimeMeridianSpecified => !object.Equals(usesPrimeMeridianField, null);

		public bool usesEllipsoidSpecified => !object.Equals(usesEllipsoidField, null);
	}
}
