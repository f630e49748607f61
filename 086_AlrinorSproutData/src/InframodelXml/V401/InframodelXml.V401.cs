namespace Alrinor.Sprout.Data.InframodelXml.V401
{
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Xml.Serialization;

	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[DebuggerStepThrough]
	[XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
	[XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
	[DesignerCategory("code")]
	[Serializable]
	public class AlignmentCoordGeom
	{
		private object[] itemsField;

		private Feature[] featureField;

		private string descField;

		private string nameField;

		private stateType stateField;

		private bool stateFieldSpecified;

		private string oIDField;

		[XmlElement("Line", typeof(AlignmentCoordGeomLine), Order = 0)]
		[XmlElement("Spiral", typeof(Spiral), Order = 0)]
		[XmlElement("Curve", typeof(Curve), Order = 0)]
		[XmlElement("Chain", typeof(Chain), Order = 0)]
		[XmlElement("IrregularLine", typeof(IrregularLine), Order = 0)]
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

		[XmlElement("Feature", Order = 1)]
		public Feature[] Feature
		{
			get
			{
				return featureField;
			}
			set
			{
				featureField = value;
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
		public stateType state
		{
			get
			{
				return stateField;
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
				return stateFieldSpecified;
			}
			set
			{
				stateFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public string oID
		{
			get
			{
				return oIDField;
			}
			set
			{
				oIDField = value;
			}
		}

		public bool ItemsSpecified => !object.Equals((object)itemsField, (object)null);

		public bool FeatureSpecified => !object.Equals((object)featureField, (object)null);

		public bool descSpecified => !object.Equals((object)descField, (object)null);

		public bool nameSpecified => !object.Equals((object)nameField, (object)null);

		public bool oIDSpecified => !object.Equals((object)oIDField, (object)null);
	}
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[DebuggerStepThrough]
	[XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
	[XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
	[DesignerCategory("code")]
	[Serializable]
	public class Chain
	{
		private string nameField;

		private string descField;

		private string codeField;

		private stateType stateField;

		private bool stateFieldSpecified;

		private pointGeometryType pointGeometryField;

		private bool pointGeometryFieldSpecified;

		private DTMAttributeType dTMAttributeField;

		private bool dTMAttributeFieldSpecified;

		private DateTime timeStampField;

		private bool timeStampFieldSpecified;

		private surveyRoleType roleField;

		private bool roleFieldSpecified;

		private double stationField;

		private bool stationFieldSpecified;

		private string zoneField;

		private observationStatusType statusField;

		private bool statusFieldSpecified;

		private string[] textField;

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
		public string code
		{
			get
			{
				return codeField;
			}
			set
			{
				codeField = value;
			}
		}

		[XmlAttribute]
		public stateType state
		{
			get
			{
				return stateField;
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
				return stateFieldSpecified;
			}
			set
			{
				stateFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public pointGeometryType pointGeometry
		{
			get
			{
				return pointGeometryField;
			}
			set
			{
				pointGeometryField = value;
			}
		}

		[XmlIgnore]
		public bool pointGeometrySpecified
		{
			get
			{
				return pointGeometryFieldSpecified;
			}
			set
			{
				pointGeometryFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public DTMAttributeType DTMAttribute
		{
			get
			{
				return dTMAttributeField;
			}
			set
			{
				dTMAttributeField = value;
			}
		}

		[XmlIgnore]
		public bool DTMAttributeSpecified
		{
			get
			{
				return dTMAttributeFieldSpecified;
			}
			set
			{
				dTMAttributeFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public DateTime timeStamp
		{
			get
			{
				return timeStampField;
			}
			set
			{
				timeStampField = value;
			}
		}

		[XmlIgnore]
		public bool timeStampSpecified
		{
			get
			{
				return timeStampFieldSpecified;
			}
			set
			{
				timeStampFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public surveyRoleType role
		{
			get
			{
				return roleField;
			}
			set
			{
				roleField = value;
			}
		}

		[XmlIgnore]
		public bool roleSpecified
		{
			get
			{
				return roleFieldSpecified;
			}
			set
			{
				roleFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double station
		{
			get
			{
				return stationField;
			}
			set
			{
				stationField = value;
			}
		}

		[XmlIgnore]
		public bool stationSpecified
		{
			get
			{
				return stationFieldSpecified;
			}
			set
			{
				stationFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public string zone
		{
			get
			{
				return zoneField;
			}
			set
			{
				zoneField = value;
			}
		}

		[XmlAttribute]
		public observationStatusType status
		{
			get
			{
				return statusField;
			}
			set
			{
				statusField = value;
			}
		}

		[XmlIgnore]
		public bool statusSpecified
		{
			get
			{
				return statusFieldSpecified;
			}
			set
			{
				statusFieldSpecified = value;
			}
		}

		[XmlText]
		public string[] Text
		{
			get
			{
				return textField;
			}
			set
			{
				textField = value;
			}
		}

		public bool nameSpecified => !object.Equals((object)nameField, (object)null);

		public bool descSpecified => !object.Equals((object)descField, (object)null);

		public bool codeSpecified => !object.Equals((object)codeField, (object)null);

		public bool zoneSpecified => !object.Equals((object)zoneField, (object)null);

		public bool TextSpecified => !object.Equals((object)textField, (object)null);
	}
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[DebuggerStepThrough]
	[XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
	[XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
	[DesignerCategory("code")]
	[Serializable]
	public class IrregularLine
	{
		private PointType startField;

		private PointType endField;

		private string itemField;

		private ItemChoiceType itemElementNameField;

		private Feature[] featureField;

		private string descField;

		private double dirField;

		private bool dirFieldSpecified;

		private double lengthField;

		private bool lengthFieldSpecified;

		private string nameField;

		private double staStartField;

		private bool staStartFieldSpecified;

		private stateType stateField;

		private bool stateFieldSpecified;

		private string oIDField;

		private string sourceField;

		private string noteField;

		[XmlElement(Order = 0)]
		public PointType Start
		{
			get
			{
				return startField;
			}
			set
			{
				startField = value;
			}
		}

		[XmlElement(Order = 1)]
		public PointType End
		{
			get
			{
				return endField;
			}
			set
			{
				endField = value;
			}
		}

		[XmlElement("PntList3D", Order = 2)]
		[XmlElement("PntList2D", Order = 2)]
		[XmlChoiceIdentifier("ItemElementName")]
		public string Item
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

		[XmlIgnore]
		[XmlElement(Order = 3)]
		public ItemChoiceType ItemElementName
		{
			get
			{
				return itemElementNameField;
			}
			set
			{
				itemElementNameField = value;
			}
		}

		[XmlElement("Feature", Order = 4)]
		public Feature[] Feature
		{
			get
			{
				return featureField;
			}
			set
			{
				featureField = value;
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
		public double dir
		{
			get
			{
				return dirField;
			}
			set
			{
				dirField = value;
			}
		}

		[XmlIgnore]
		public bool dirSpecified
		{
			get
			{
				return dirFieldSpecified;
			}
			set
			{
				dirFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double length
		{
			get
			{
				return lengthField;
			}
			set
			{
				lengthField = value;
			}
		}

		[XmlIgnore]
		public bool lengthSpecified
		{
			get
			{
				return lengthFieldSpecified;
			}
			set
			{
				lengthFieldSpecified = value;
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

		[XmlIgnore]
		public bool staStartSpecified
		{
			get
			{
				return staStartFieldSpecified;
			}
			set
			{
				staStartFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public stateType state
		{
			get
			{
				return stateField;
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
				return stateFieldSpecified;
			}
			set
			{
				stateFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public string oID
		{
			get
			{
				return oIDField;
			}
			set
			{
				oIDField = value;
			}
		}

		[XmlAttribute]
		public string source
		{
			get
			{
				return sourceField;
			}
			set
			{
				sourceField = value;
			}
		}

		[XmlAttribute]
		public string note
		{
			get
			{
				return noteField;
			}
			set
			{
				noteField = value;
			}
		}

		public bool StartSpecified => !object.Equals((object)startField, (object)null);

		public bool EndSpecified => !object.Equals((object)endField, (object)null);

		public bool ItemSpecified => !object.Equals((object)itemField, (object)null);

		public bool ItemElementNameSpecified => !object.Equals((object)itemElementNameField, (object)null);

		public bool FeatureSpecified => !object.Equals((object)featureField, (object)null);

		public bool descSpecified => !object.Equals((object)descField, (object)null);

		public bool nameSpecified => !object.Equals((object)nameField, (object)null);

		public bool oIDSpecified => !object.Equals((object)oIDField, (object)null);

		public bool sourceSpecified => !object.Equals((object)sourceField, (object)null);

		public bool noteSpecified => !object.Equals((object)noteField, (object)null);
	}
}
