using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
	/// <remarks/>
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	public class PolygonPatchType : AbstractSurfacePatchType
	{
		private AbstractRingPropertyType exteriorField;

		private AbstractRingPropertyType[] interiorField;

		private SurfaceInterpolationType interpolationField;

		private bool interpolationFieldSpecified;

		/// <remarks/>
		[XmlElement(Order = 0)]
		public AbstractRingPropertyType exterior
		{
			get
			{
				return exteriorField;
			}
			set
			{
				exteriorField = value;
			}
		}

		/// <remarks/>
		[XmlElement("interior", Order = 1)]
		public AbstractRingPropertyType[] interior
		{
			get
			{
				return interiorField;
			}
			set
			{
				interiorField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public SurfaceInterpolationType interpolation
		{
			get
			{
				return interpolationField;
			}
			set
			{
				interpolationField = value;
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool interpolationSpecified
		{
			get
			{
				return interpolationFieldSpecified;
			}
			set
			{
				interpolationFieldSpecified = value;
			}
		}

		/// <remarks/>
		public bool exteriorSpecified
		{
			get
			{
				return !Equals(exteriorField, null);
			}
		}

		/// <remarks/>
		public bool interiorSpecified
		{
			get
			{
				return !Equals(interiorField, null);
			}
		}
	}
}
