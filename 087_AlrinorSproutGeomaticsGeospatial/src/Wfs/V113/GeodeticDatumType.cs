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
	public class GeodeticDatumType : AbstractDatumType
	{
		private PrimeMeridianRefType usesPrimeMeridianField;

		private EllipsoidRefType usesEllipsoidField;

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

		public bool usesPrimeMeridianSpecified
		{
			get
			{
				return !object.Equals((object)usesPrimeMeridianField, (object)null);
			}
		}

		public bool usesEllipsoidSpecified
		{
			get
			{
				return !object.Equals((object)usesEllipsoidField, (object)null);
			}
		}

		public GeodeticDatumType()
		{
			usesPrimeMeridianField = new PrimeMeridianRefType();
			usesEllipsoidField = new EllipsoidRefType();
		}
	}
}
