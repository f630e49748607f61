using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
	[Serializable]
	[XmlInclude(typeof(FaceType))]
	[XmlInclude(typeof(EdgeType))]
	[XmlInclude(typeof(NodeType))]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.34234")]
	[XmlInclude(typeof(TopoSolidType))]
	[XmlInclude(typeof(TopoSurfaceType))]
	[XmlInclude(typeof(TopoVolumeType))]
	[XmlInclude(typeof(TopoComplexType))]
	[XmlInclude(typeof(AbstractTopoPrimitiveType))]
	[XmlInclude(typeof(TopoPointType))]
	[XmlInclude(typeof(TopoCurveType))]
	public abstract class AbstractTopologyType : AbstractGMLType
	{
		protected AbstractTopologyType()
		{
		}
	}
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.34234")]
	public class TopoComplexType : AbstractTopologyType
	{
		private TopoComplexMemberType maximalComplexField;

		private TopoComplexMemberType[] superComplexField;

		private TopoComplexMemberType[] subComplexField;

		private TopoPrimitiveMemberType[] topoPrimitiveMemberField;

		private TopoPrimitiveArrayAssociationType topoPrimitiveMembersField;

		private bool isMaximalField;

		[XmlElement(Order = 0)]
		public TopoComplexMemberType maximalComplex
		{
			get
			{
				return maximalComplexField;
			}
			set
			{
				maximalComplexField = value;
			}
		}

		[XmlElement("superComplex", Order = 1)]
		public TopoComplexMemberType[] superComplex
		{
			get
			{
				return superComplexField;
			}
			set
			{
				superComplexField = value;
			}
		}

		[XmlElement("subComplex", Order = 2)]
		public TopoComplexMemberType[] subComplex
		{
			get
			{
				return subComplexField;
			}
			set
			{
				subComplexField = value;
			}
		}

		[XmlElement("topoPrimitiveMember", Order = 3)]
		public TopoPrimitiveMemberType[] topoPrimitiveMember
		{
			get
			{
				return topoPrimitiveMemberField;
			}
			set
			{
				topoPrimitiveMemberField = value;
			}
		}

		[XmlElement(Order = 4)]
		public TopoPrimitiveArrayAssociationType topoPrimitiveMembers
		{
			get
			{
				return topoPrimitiveMembersField;
			}
			set
			{
				topoPrimitiveMembersField = value;
			}
		}

		[XmlAttribute]
		[DefaultValue(false)]
		public bool isMaximal
		{
			get
			{
				return isMaximalField;
			}
			set
			{
				isMaximalField = value;
			}
		}
	}
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.34234")]
	public class TopoComplexMemberType
	{
		private TopoComplexType topoComplexField;

		private string remoteSchemaField;

		[XmlElement(Order = 0)]
		public TopoComplexType TopoComplex
		{
			get
			{
				return topoComplexField;
			}
			set
			{
				topoComplexField = value;
			}
		}

		[XmlAttribute(DataType = "anyURI", Form = XmlSchemaForm.Qualified)]
		public string remoteSchema
		{
			get
			{
				return remoteSchemaField;
			}
			set
			{
				remoteSchemaField = value;
			}
		}
	}
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.34234")]
	public class TopoPrimitiveMemberType
	{
		private AbstractTopoPrimitiveType _TopoPrimitiveField;

		private string remoteSchemaField;

		[XmlElement(Order = 0)]
		public AbstractTopoPrimitiveType _TopoPrimitive
		{
			get
			{
				return _TopoPrimitiveField;
			}
			set
			{
				_TopoPrimitiveField = value;
			}
		}

		[XmlAttribute(DataType = "anyURI", Form = XmlSchemaForm.Qualified)]
		public string remoteSchema
		{
			get
			{
				return remoteSchemaField;
			}
			set
			{
				remoteSchemaField = value;
			}
		}
	}
	[Serializable]
	[XmlInclude(typeof(FaceType))]
	[GeneratedCode("System.Xml", "4.0.30319.34234")]
	[DesignerCategory("code")]
	[XmlInclude(typeof(TopoSolidType))]
	[XmlInclude(typeof(NodeType))]
	[XmlInclude(typeof(EdgeType))]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	public abstract class AbstractTopoPrimitiveType : AbstractTopologyType
	{
		private IsolatedPropertyType[] isolatedField;

		private ContainerPropertyType containerField;

		[XmlElement("isolated", Order = 0)]
		public IsolatedPropertyType[] isolated
		{
			get
			{
				return isolatedField;
			}
			set
			{
				isolatedField = value;
			}
		}

		[XmlElement(Order = 1)]
		public ContainerPropertyType container
		{
			get
			{
				return containerField;
			}
			set
			{
				containerField = value;
			}
		}

		protected AbstractTopoPrimitiveType()
		{
		}
	}
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.34234")]
	public class IsolatedPropertyType
	{
		private AbstractTopoPrimitiveType itemField;

		private string remoteSchemaField;

		[XmlElement("Edge", typeof(EdgeType), Order = 0)]
		[XmlElement("Node", typeof(NodeType), Order = 0)]
		public AbstractTopoPrimitiveType Item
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

		[XmlAttribute(DataType = "anyURI", Form = XmlSchemaForm.Qualified)]
		public string remoteSchema
		{
			get
			{
				return remoteSchemaField;
			}
			set
			{
				remoteSchemaField = value;
			}
		}
	}
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.34234")]
	public class EdgeType : AbstractTopoPrimitiveType
	{
		private DirectedNodePropertyType[] directedNodeField;

		private DirectedFacePropertyType[] directedFaceField;

		private CurvePropertyType curvePropertyField;

		[XmlElement("directedNode", Order = 0)]
		public DirectedNodePropertyType[] directedNode
		{
			get
			{
				return directedNodeField;
			}
			set
			{
				directedNodeField = value;
			}
		}

		[XmlElement("directedFace", Order = 1)]
		public DirectedFacePropertyType[] directedFace
		{
			get
			{
				return directedFaceField;
			}
			set
			{
				directedFaceField = value;
			}
		}

		[XmlElement(Order = 2)]
		public CurvePropertyType curveProperty
		{
			get
			{
				return curvePropertyField;
			}
			set
			{
				curvePropertyField = value;
			}
		}
	}
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.34234")]
	public class DirectedNodePropertyType
	{
		private NodeType nodeField;

		private SignType orientationField;

		private string remoteSchemaField;

		[XmlElement(Order = 0)]
		public NodeType Node
		{
			get
			{
				return nodeField;
			}
			set
			{
				nodeField = value;
			}
		}

		[XmlAttribute]
		[DefaultValue(SignType.Item1)]
		public SignType orientation
		{
			get
			{
				return orientationField;
			}
			set
			{
				orientationField = value;
			}
		}

		[XmlAttribute(DataType = "anyURI", Form = XmlSchemaForm.Qualified)]
		public string remoteSchema
		{
			get
			{
				return remoteSchemaField;
			}
			set
			{
				remoteSchemaField = value;
			}
		}

		public DirectedNodePropertyType()
		{
			orientationField = SignType.Item1;
		}
	}
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.34234")]
	public class NodeType : AbstractTopoPrimitiveType
	{
		private DirectedEdgePropertyType[] directedEdgeField;

		private PointPropertyType pointPropertyField;

		[XmlElement("directedEdge", Order = 0)]
		public DirectedEdgePropertyType[] directedEdge
		{
			get
			{
				return directedEdgeField;
			}
			set
			{
				directedEdgeField = value;
			}
		}

		[XmlElement(Order = 1)]
		public PointPropertyType pointProperty
		{
			get
			{
				return pointPropertyField;
			}
			set
			{
				pointPropertyField = value;
			}
		}
	}
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.34234")]
	public class DirectedEdgePropertyType
	{
		private EdgeType edgeField;

		private SignType orientationField;

		private string remoteSchemaField;

		[XmlElement(Order = 0)]
		public EdgeType Edge
		{
			get
			{
				return edgeField;
			}
			set
			{
				edgeField = value;
			}
		}

		[XmlAttribute]
		[DefaultValue(SignType.Item1)]
		public SignType orientation
		{
			get
			{
				return orientationField;
			}
			set
			{
				orientationField = value;
			}
		}

		[XmlAttribute(DataType = "anyURI", Form = XmlSchemaForm.Qualified)]
		public string remoteSchema
		{
			get
			{
				return remoteSchemaField;
			}
			set
			{
				remoteSchemaField = value;
			}
		}

		public DirectedEdgePropertyType()
		{
			orientationField = SignType.Item1;
		}
	}
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.34234")]
	public class PointPropertyType
	{
		private PointType pointField;

		private string remoteSchemaField;

		[XmlElement(Order = 0)]
		public PointType Point
		{
			get
			{
				return pointField;
			}
			set
			{
				pointField = value;
			}
		}

		[XmlAttribute(DataType = "anyURI", Form = XmlSchemaForm.Qualified)]
		public string remoteSchema
		{
			get
			{
				return remoteSchemaField;
			}
			set
			{
				remoteSchemaField = value;
			}
		}
	}
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.34234")]
	public class PointType : AbstractGeometricPrimitiveType
	{
		private object itemField;

		[XmlElement("coord", typeof(CoordType), Order = 0)]
		[XmlElement("pos", typeof(DirectPositionType), Order = 0)]
		[XmlElement("coordinates", typeof(CoordinatesType), Order = 0)]
		public object Item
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
	}
}
