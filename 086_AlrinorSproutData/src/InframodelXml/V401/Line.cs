namespace Alrinor.Sprout.Data.InframodelXml.V401
{
	using System.Xml.Serialization;
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;

	/// <remarks/>
	[GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
	[XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
	public class Line{
		private PointType startField;
		private PointType endField;
		private Feature[] featureField;
		private string descField;
		private double dirField;
		private double lengthField;
		private string nameField;
		private double staStartField;
		private stateType stateField;
		private bool stateFieldSpecified;
		private string oIDField;
		private string noteField;

		public Line()
		{
			this.endField = new PointType();
			this.startField = new PointType();
		}

		[XmlElementAttribute(Order=0)]
		public PointType Start
		{
			get { return this.startField; }
			set { this.startField = value; }
		}

		[XmlElementAttribute(Order=1)]
		public PointType End
		{
			get { return this.endField; }
			set { this.endField = value; }
		}

		[XmlElementAttribute("Feature", Order=2)]
		public Feature[] Feature
		{
			get { return this.featureField; }
			set { this.featureField = value; }
		}

		[XmlAttributeAttribute()]
		public string desc
		{
			get { return this.descField; }
			set { this.descField = value; }
		}

		[XmlAttributeAttribute()]
		public double dir
		{
			get { return this.dirField; }
			set { this.dirField = value; }
		}

		[XmlAttributeAttribute()]
		public double length
		{
			get { return this.lengthField; }
			set { this.lengthField = value; }
		}

		[XmlAttributeAttribute()]
		public string name
		{
			get { return this.nameField; }
			set { this.nameField = value; }
		}

		[XmlAttributeAttribute()]
		public double staStart
		{
			get { return this.staStartField; }
			set { this.staStartField = value; }
		}

		[XmlAttributeAttribute()]
		public stateType state
		{
			get { return this.stateField; }
			set { this.stateField = value; }
		}

		[XmlIgnoreAttribute()]
		public bool stateSpecified
		{
			get { return this.stateFieldSpecified; }
			set { this.stateFieldSpecified = value; }
		}

		[XmlAttributeAttribute()]
		public string oID
		{
			get { return this.oIDField; }
			set { this.oIDField = value; }
		}

		[XmlAttributeAttribute()]
		public string note
		{
			get { return this.noteField; }
			set { this.noteField = value; }
		}

		public bool StartSpecified
		{
			get { return !object.Equals(this.startField, null); }
		}

		public bool EndSpecified
		{
			get { return !object.Equals(this.endField, null); }
		}

		public bool FeatureSpecified
		{
			get { return !object.Equals(this.featureField, null); }
		}

		public bool descSpecified
		{
			get { return !object.Equals(this.descField, null); }
		}

		public bool dirSpecified
		{
			get { return !object.Equals(this.dirField, null); }
		}

		public bool lengthSpecified
		{
			get { return !object.Equals(this.lengthField, null); }
		}

		public bool nameSpecified
		{
			get { return !object.Equals(this.nameField, null); }
		}

		public bool staStartSpecified
		{
			get { return !object.Equals(this.staStartField, null); }
		}

		public bool oIDSpecified
		{
			get { return !object.Equals(this.oIDField, null); }
		}

		public bool noteSpecified
		{
			get { return !object.Equals(this.noteField, null); }
		}
	}
	/// <remarks/>
	[GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
	[XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
	public class Exclusions{
		private string exclusionTypeField;
		private double areaField;
		private string[] textField;

		[XmlAttributeAttribute()]
		public string exclusionType
		{
			get { return this.exclusionTypeField; }
			set { this.exclusionTypeField = value; }
		}

		[XmlAttributeAttribute()]
		public double area
		{
			get { return this.areaField; }
			set { this.areaField = value; }
		}

		[XmlTextAttribute()]
		public string[] Text
		{
			get { return this.textField; }
			set { this.textField = value; }
		}

		public bool exclusionTypeSpecified
		{
			get { return !object.Equals(this.exclusionTypeField, null); }
		}

		public bool areaSpecified
		{
			get { return !object.Equals(this.areaField, null); }
		}

		public bool TextSpecified
		{
			get { return !object.Equals(this.textField, null); }
		}
    }
	/// <remarks/>
	[GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
	[XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
	public class LocationAddress{	
		private ComplexName[] complexNameField;
		private RoadName[] roadNameField;
		private AdministrativeArea[] administrativeAreaField;
		private AddressPoint[] addressPointField;
		private string addressTypeField;
		private string flatTypeField;
		private string flatNumberField;
		private string floorLevelTypeField;
		private string floorLevelNumberField;
		private Int32 numberFirstField;
		private bool numberFirstFieldSpecified;
		private string numberSuffixFirstField;
		private Int32 numberLastField;
		private bool numberLastFieldSpecified;
		private string numberSuffixLastField;

		[XmlElementAttribute("ComplexName", Order=0)]
		public ComplexName[] ComplexName
		{
			get { return this.complexNameField; }
			set { this.complexNameField = value; }
		}

		[XmlElementAttribute("RoadName", Order=1)]
		public RoadName[] RoadName
		{
			get { return this.roadNameField; }
			set { this.roadNameField = value; }
		}

		[XmlElementAttribute("AdministrativeArea", Order=2)]
		public AdministrativeArea[] AdministrativeArea
		{
			get { return this.administrativeAreaField; }
			set { this.administrativeAreaField = value; }
		}

		[XmlElementAttribute("AddressPoint", Order=3)]
		public AddressPoint[] AddressPoint
		{
			get { return this.addressPointField; }
			set { this.addressPointField = value; }
		}

		[XmlAttributeAttribute()]
		public string addressType
		{
			get { return this.addressTypeField; }
			set { this.addressTypeField = value; }
		}

		[XmlAttributeAttribute()]
		public string flatType
		{
			get { return this.flatTypeField; }
			set { this.flatTypeField = value; }
		}

		[XmlAttributeAttribute()]
		public string flatNumber
		{
			get { return this.flatNumberField; }
			set { this.flatNumberField = value; }
		}

		[XmlAttributeAttribute()]
		public string floorLevelType
		{
			get { return this.floorLevelTypeField; }
			set { this.floorLevelTypeField = value; }
		}

		[XmlAttributeAttribute()]
		public string floorLevelNumber
		{
			get { return this.floorLevelNumberField; }
			set { this.floorLevelNumberField = value; }
		}

		[XmlAttributeAttribute()]
		public Int32 numberFirst
		{
			get { return this.numberFirstField; }
			set { this.numberFirstField = value; }
		}

		[XmlIgnoreAttribute()]
		public bool numberFirstSpecified
		{
			get { return this.numberFirstFieldSpecified; }
			set { this.numberFirstFieldSpecified = value; }
		}

		[XmlAttributeAttribute()]
		public string numberSuffixFirst
		{
			get { return this.numberSuffixFirstField; }
			set { this.numberSuffixFirstField = value; }
		}

		[XmlAttributeAttribute()]
		public Int32 numberLast
		{
			get { return this.numberLastField; }
			set { this.numberLastField = value; }
		}

		[XmlIgnoreAttribute()]
		public bool numberLastSpecified
		{
			get { return this.numberLastFieldSpecified; }
			set { this.numberLastFieldSpecified = value; }
		}

		[XmlAttributeAttribute()]
		public string numberSuffixLast
		{
			get { return this.numberSuffixLastField; }
			set { this.numberSuffixLastField = value; }
		}

		public bool ComplexNameSpecified
		{
			get { return !object.Equals(this.complexNameField, null); }
		}

		public bool RoadNameSpecified
		{
			get { return !object.Equals(this.roadNameField, null); }
		}

		public bool AdministrativeAreaSpecified
		{
			get { return !object.Equals(this.administrativeAreaField, null); }
		}

		public bool AddressPointSpecified
		{
			get { return !object.Equals(this.addressPointField, null); }
		}

		public bool addressTypeSpecified
		{
			get { return !object.Equals(this.addressTypeField, null); }
		}

		public bool flatTypeSpecified
		{
			get { return !object.Equals(this.flatTypeField, null); }
		}

		public bool flatNumberSpecified
		{
			get { return !object.Equals(this.flatNumberField, null); }
		}

		public bool floorLevelTypeSpecified
		{
			get { return !object.Equals(this.floorLevelTypeField, null); }
		}

		public bool floorLevelNumberSpecified
		{
			get { return !object.Equals(this.floorLevelNumberField, null); }
		}

		public bool numberSuffixFirstSpecified
		{
			get { return !object.Equals(this.numberSuffixFirstField, null); }
		}

		public bool numberSuffixLastSpecified
		{
			get { return !object.Equals(this.numberSuffixLastField, null); }
		}
	}
	/// <remarks/>
	[GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
	[XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
	public class ComplexName{
		private string descField;
		private Int32 priorityField;
		private bool priorityFieldSpecified;

		[XmlAttributeAttribute()]
		public string desc
		{
			get { return this.descField; }
			set { this.descField = value; }
		}

		[XmlAttributeAttribute()]
		public Int32 priority
		{
			get { return this.priorityField; }
			set { this.priorityField = value; }
		}

		[XmlIgnoreAttribute()]
		public bool prioritySpecified
		{
			get { return this.priorityFieldSpecified; }
			set { this.priorityFieldSpecified = value; }
		}

		public bool descSpecified
		{
			get { return !object.Equals(this.descField, null); }
		}
		}


    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
	[XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
	public class RoadName{
		private string roadNameTypeField;
		private string roadNameField;
		private string roadNameSuffixField;
		private string roadTypeField;
		private string[] pclRefField;

		[XmlAttributeAttribute()]
		public string roadNameType
		{
			get { return this.roadNameTypeField; }
			set { this.roadNameTypeField = value; }
		}

		[XmlAttributeAttribute()]
		public string roadName
		{
			get { return this.roadNameField; }
			set { this.roadNameField = value; }
		}

		[XmlAttributeAttribute()]
		public string roadNameSuffix
		{
			get { return this.roadNameSuffixField; }
			set { this.roadNameSuffixField = value; }
		}

		[XmlAttributeAttribute()]
		public string roadType
		{
			get { return this.roadTypeField; }
			set { this.roadTypeField = value; }
		}

		[XmlAttributeAttribute()]
		public string[] pclRef
		{
			get { return this.pclRefField; }
			set { this.pclRefField = value; }
		}

		public bool roadNameTypeSpecified
		{
			get { return !object.Equals(this.roadNameTypeField, null); }
		}

		public bool roadNameSpecified
		{
			get { return !object.Equals(this.roadNameField, null); }
		}

		public bool roadNameSuffixSpecified
		{
			get { return !object.Equals(this.roadNameSuffixField, null); }
		}

		public bool roadTypeSpecified
		{
			get { return !object.Equals(this.roadTypeField, null); }
		}

		public bool pclRefSpecified
		{
			get { return !object.Equals(this.pclRefField, null); }
		}
		}
}
