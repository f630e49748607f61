using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
	/// <remarks/>
	[XmlInclude(typeof(ArcType))]
	[XmlInclude(typeof(CircleType))]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	public class ArcStringType : AbstractCurveSegmentType
	{
		private object[] itemsField;

		private ItemsChoiceType3[] itemsElementNameField;

		private CurveInterpolationType interpolationField;

		private bool interpolationFieldSpecified;

		private string numArcField;

		/// <remarks/>
		[XmlElement("pointProperty", typeof(PointPropertyType), Order = 0)]
		[XmlElement("coordinates", typeof(CoordinatesType), Order = 0)]
		[XmlElement("pos", typeof(DirectPositionType), Order = 0)]
		[XmlElement("posList", typeof(DirectPositionListType), Order = 0)]
		[XmlChoiceIdentifier("ItemsElementName")]
		[XmlElement("pointRep", typeof(PointPropertyType), Order = 0)]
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

		/// <remarks/>
		[XmlIgnore]
		[XmlElement("ItemsElementName", Order = 1)]
		public ItemsChoiceType3[] ItemsElementName
		{
			get
			{
				return itemsElementNameField;
			}
			set
			{
				itemsElementNameField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public CurveInterpolationType interpolation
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
		[XmlAttribute(DataType = "integer")]
		public string numArc
		{
			get
			{
				return numArcField;
			}
			set
			{
				numArcField = value;
			}
		}

		/// <remarks/>
		public bool ItemsSpecified
		{
			get
			{
				return !Equals(itemsField, null);
			}
		}

		/// <remarks/>
		public bool ItemsElementNameSpecified
		{
			get
			{
				return !Equals(itemsElementNameField, null);
			}
		}

		/// <remarks/>
		public bool numArcSpecified
		{
			get
			{
				return !Equals(numArcField, null);
			}
		}
	}
}
