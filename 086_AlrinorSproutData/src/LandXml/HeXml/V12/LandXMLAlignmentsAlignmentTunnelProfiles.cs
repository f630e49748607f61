using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
	[GeneratedCode("System.Xml", "4.0.30319.450")]
	[DesignerCategory("code")]
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
	public class HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfile
	{
		private HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfileTunnelProfileLayer[] tunnelProfileLayerField;

		private double staField;

		[XmlElement("TunnelProfileLayer")]
		public HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfileTunnelProfileLayer[] TunnelProfileLayer
		{
			get
			{
				return tunnelProfileLayerField;
			}
			set
			{
				tunnelProfileLayerField = value;
            }
		}

		[XmlAttribute]
		public double sta
		{
			get
			{
				return staField;
			}
			set
			{
				staField = value;
			}
		}
	}
	[GeneratedCode("System.Xml", "4.0.30319.450")]
	[DesignerCategory("code")]
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
	public class HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfileTunnelProfileLayer
	{
		private HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfileTunnelProfileLayerTunnelCoordGeom tunnelCoordGeomField;

		private string nameField;

		private string descField;

		private stateType? stateField;

		public HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfileTunnelProfileLayer()
		{
			tunnelCoordGeomField = new HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfileTunnelProfileLayerTunnelCoordGeom();
		}

		public HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfileTunnelProfileLayerTunnelCoordGeom TunnelCoordGeom
		{
			get
			{
				return tunnelCoordGeomField;
			}
			set
			{
				tunnelCoordGeomField = value;
            }
		}

		[XmlAttribute]
		public string name
		{
			get
			{
				return nameField;
			}
			set
			{
				nameField = value;
            }
		}

		[XmlAttribute]
		public string desc
		{
			get
			{
				return descField;
			}
			set
			{
				descField = value;
            }
		}

		[XmlAttribute]
		public stateType state
		{
			get
			{
				if (stateField.HasValue)
				{
					return stateField.Value;
				}
				return stateType.abandoned;
			}
			set
			{
				stateField = value;
			}
		}

		[XmlIgnore]
		public bool stateSpecified
		{
			get
			{
				return stateField.HasValue;
			}
			set
			{
				if (!value)
				{
					stateField = null;
				}
			}
		}
	}
	[GeneratedCode("System.Xml", "4.0.30319.450")]
	[DesignerCategory("code")]
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
	public class HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfileTunnelProfileLayerTunnelCoordGeom
	{
		private object[] itemsField;

		private string nameField;

		[XmlElement("Line", typeof(Line), Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
		[XmlElement("Curve", typeof(Curve), Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
		public object[] Items
		{
			get
			{
				return itemsField;
			}
			set
			{
				itemsField = value;
            }
		}

		[XmlAttribute]
		public string name
		{
			get
			{
				return nameField;
			}
			set
			{
				nameField = value;
            }
		}
	}
	[GeneratedCode("System.Xml", "4.0.30319.450")]
	[DesignerCategory("code")]
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
	public class HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelLayer
	{
		private string nameField;

		private profileTypeType? profileTypeField;

		private bool? showField;

		private bool? rotateField;

		private string rotationTableField;

		[XmlAttribute]
		public string name
		{
			get
			{
				return nameField;
			}
			set
			{
				nameField = value;
            }
		}

		[XmlAttribute]
		public profileTypeType profileType
		{
			get
			{
				if (profileTypeField.HasValue)
				{
					return profileTypeField.Value;
				}
				return profileTypeType.vertical;
			}
			set
			{
				profileTypeField = value;
			}
		}

		[XmlIgnore]
		public bool profileTypeSpecified
		{
			get
			{
				return profileTypeField.HasValue;
			}
			set
			{
				if (!value)
				{
					profileTypeField = null;
				}
			}
		}

		[XmlAttribute]
		public bool show
		{
			get
			{
				if (showField.HasValue)
				{
					return showField.Value;
				}
				return false;
			}
			set
			{
				showField = value;
            }
		}

		[XmlIgnore]
		public bool showSpecified
		{
			get
			{
				return showField.HasValue;
			}
			set
			{
				if (!value)
				{
					showField = null;
				}
			}
		}

		[XmlAttribute]
		public bool rotate
		{
			get
			{
				if (rotateField.HasValue)
				{
					return rotateField.Value;
				}
				return false;
			}
			set
			{
				rotateField = value;
            }
		}

		[XmlIgnore]
		public bool rotateSpecified
		{
			get
			{
				return rotateField.HasValue;
			}
			set
			{
				if (!value)
				{
					rotateField = null;
				}
			}
		}

		[XmlAttribute]
		public string rotationTable
		{
			get
			{
				return rotationTableField;
			}
			set
			{
				rotationTableField = value;
            }
		}
	}
	[GeneratedCode("System.Xml", "4.0.30319.450")]
	[DesignerCategory("code")]
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
	public class HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelProfile
	{
		private string nameField;

		private bool? showField;

		[XmlAttribute]
		public string name
		{
			get
			{
				return nameField;
			}
			set
			{
				nameField = value;
            }
		}

		[XmlAttribute]
		public bool show
		{
			get
			{
				if (showField.HasValue)
				{
					return showField.Value;
				}
				return false;
			}
			set
			{
				showField = value;
            }
		}

		[XmlIgnore]
		public bool showSpecified
		{
			get
			{
				return showField.HasValue;
			}
			set
			{
				if (!value)
				{
					showField = null;
                }
			}
		}
	}
	[GeneratedCode("System.Xml", "4.0.30319.450")]
	[DesignerCategory("code")]
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
	public class HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelRotationTable
	{
		private HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelRotationTableRRTunnelRotation[] rRTunnelRotationField;

		private string nameField;

		[XmlElement("RRTunnelRotation")]
		public HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelRotationTableRRTunnelRotation[] RRTunnelRotation
		{
			get
			{
				return rRTunnelRotationField;
			}
			set
			{
				rRTunnelRotationField = value;
            }
		}

		[XmlAttribute]
		public string name
		{
			get
			{
				return nameField;
			}
			set
			{
				nameField = value;
            }
		}
	}
	[GeneratedCode("System.Xml", "4.0.30319.450")]
	[DesignerCategory("code")]
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
	public class HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelRotationTableRRTunnelRotation
	{
		private double staStartField;

		private double rotationField;

		private double rotateOffsetVtField;

		private double rotateOffsetHzField;

		[XmlAttribute]
		public double staStart
		{
			get
			{
				return staStartField;
			}
			set
			{
				staStartField = value;
			}
		}

		[XmlAttribute]
		public double Rotation
		{
			get
			{
				return rotationField;
			}
			set
			{
				rotationField = value;
            }
		}

		[XmlAttribute]
		public double RotateOffsetVt
		{
			get
			{
				return rotateOffsetVtField;
			}
			set
			{
				rotateOffsetVtField = value;
            }
		}

		[XmlAttribute]
		public double RotateOffsetHz
		{
			get
			{
				return rotateOffsetHzField;
			}
			set
			{
				rotateOffsetHzField = value;
            }
		}
	}
}
