using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
	/// <remarks />
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/ogc")]
	[DesignerCategory("code")]
	public class DistanceBufferType : SpatialOpsType
	{

		private PropertyNameType propertyNameField;

		private AbstractGeometryType _GeometryField;

		private DistanceType distanceField;

		/// <remarks />
		[XmlElement(Order = 0)]
		public PropertyNameType PropertyName
		{
			get
			{
				return propertyNameField;
			}
			set
			{
				propertyNameField = value;
			}
		}

		/// <remarks />
		[XmlElement(Namespace = "http://www.opengis.net/gml", Order = 1)]
		public AbstractGeometryType _Geometry
		{
			get
			{
				return _GeometryField;
			}
			set
			{
				_GeometryField = value;
			}
		}

		/// <remarks />
		[XmlElement(Order = 2)]
		public DistanceType Distance
		{
			get
			{
				return distanceField;
			}
			set
			{
				distanceField = value;
			}
		}
	}
}
