using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
	/// <remarks />
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	[Serializable]
	[XmlInclude(typeof(DistanceBufferType))]
	[XmlInclude(typeof(BinarySpatialOpType))]
	[XmlType(Namespace = "http://www.opengis.net/ogc")]
	[XmlInclude(typeof(BBOXType))]
	[DesignerCategory("code")]
	public abstract class SpatialOpsType
	{
		protected SpatialOpsType()
		{
		}
	}
}
