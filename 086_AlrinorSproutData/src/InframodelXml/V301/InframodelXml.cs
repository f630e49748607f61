using System.Xml.Serialization;
using System.CodeDom.Compiler;
namespace Alrinor.Sprout.Data.InframodelXml.V301 {
	[GeneratedCode("System.Xml", "4.7.2117.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1"), XmlRoot(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
	public class PipeFlow {
		private FeatureType[] featureField;
		private double flowInField;
		private double areaCatchmentField;
		private bool areaCatchmentFieldSpecified;
		private string descField;
		private double depthCriticalField;
		private bool depthCriticalFieldSpecified;
		private double hglDownField;
		private bool hglDownFieldSpecified;
		private double hglUpField;
		private bool hglUpFieldSpecified;
		private double intensityField;
		private bool intensityFieldSpecified;
		private double runoffCoeffField;
		private bool runoffCoeffFieldSpecified;
		private double slopeCriticalField;
		private bool slopeCriticalFieldSpecified;
		private double timeInletField;
		private bool timeInletFieldSpecified;
		private double velocityCriticalField;
		private bool velocityCriticalFieldSpecified;
		[XmlElement("Feature", Order=0)]
		public FeatureType[] Feature {
			get {
				return this.featureField;
			}
			set {
				this.featureField = value;
			}
		}
		[XmlAttribute()]
		public double flowIn {
			get {
				return this.flowInField;
			}
			set {
				this.flowInField = value;
			}
		}
		[XmlAttribute()]
		public double areaCatchment {
			get {
				return this.areaCatchmentField;
			}
			set {
				this.areaCatchmentField = value;
			}
		}
		[XmlIgnore()]
		public bool areaCatchmentSpecified {
			get {
				return this.areaCatchmentFieldSpecified;
			}
			set {
				this.areaCatchmentFieldSpecified = value;
			}
		}
		[XmlAttribute()]
		public string desc {
			get {
				return this.descField;
			}
			set {
				this.descField = value;
			}
		}
		[XmlAttribute()]
		public double depthCritical {
			get {
				return this.depthCriticalField;
			}
			set {
				this.depthCriticalField = value;
			}
		}
		[XmlIgnore()]
		public bool depthCriticalSpecified {
			get {
				return this.depthCriticalFieldSpecified;
			}
			set {
				this.depthCriticalFieldSpecified = value;
			}
		}
		[XmlAttribute()]
		public double hglDown {
			get {
				return this.hglDownField;
			}
			set {
				this.hglDownField = value;
			}
		}
		[XmlIgnore()]
		public bool hglDownSpecified {
			get {
				return this.hglDownFieldSpecified;
			}
			set {
				this.hglDownFieldSpecified = value;
			}
		}
		[XmlAttribute()]
		public double hglUp {
			get {
				return this.hglUpField;
			}
			set {
				this.hglUpField = value;
			}
		}
		[XmlIgnore()]
		public bool hglUpSpecified {
			get {
				return this.hglUpFieldSpecified;
			}
			set {
				this.hglUpFieldSpecified = value;
			}
		}
		[XmlAttribute()]
		public double intensity {
			get {
				return this.intensityField;
			}
			set {
				this.intensityField = value;
			}
		}
		[XmlIgnore()]
		public bool intensitySpecified {
			get {
				return this.intensityFieldSpecified;
			}
			set {
				this.intensityFieldSpecified = value;
			}
		}
		[XmlAttribute()]
		public double runoffCoeff {
			get {
				return this.runoffCoeffField;
			}
			set {
				this.runoffCoeffField = value;
			}
		}
		[XmlIgnore()]
		public bool runoffCoeffSpecified {
			get {
				return this.runoffCoeffFieldSpecified;
			}
			set {
				this.runoffCoeffFieldSpecified = value;
			}
		}
		[XmlAttribute()]
		public double slopeCritical {
			get {
				return this.slopeCriticalField;
			}
			set {
				this.slopeCriticalField = value;
			}
		}
		[XmlIgnore()]
		public bool slopeCriticalSpecified {
			get {
				return this.slopeCriticalFieldSpecified;
			}
			set {
				this.slopeCriticalFieldSpecified = value;
			}
		}
		[XmlAttribute()]
		public double timeInlet {
			get {
				return this.timeInletField;
			}
			set {
				this.timeInletField = value;
			}
		}
		[XmlIgnore()]
		public bool timeInletSpecified {
			get {
				return this.timeInletFieldSpecified;
			}
			set {
				this.timeInletFieldSpecified = value;
			}
		}
		[XmlAttribute()]
		public double velocityCritical {
			get {
				return this.velocityCriticalField;
			}
			set {
				this.velocityCriticalField = value;
			}
		}
		[XmlIgnore()]
		public bool velocityCriticalSpecified {
			get {
				return this.velocityCriticalFieldSpecified;
			}
			set {
				this.velocityCriticalFieldSpecified = value;
			}
		}
		public bool FeatureSpecified {
			get {
				return !System.Object.Equals(this.featureField, null);
			}
		}
		public bool flowInSpecified {
			get {
				return !System.Object.Equals(this.flowInField, null);
			}
		}
		public bool descSpecified {
			get {
				return !System.Object.Equals(this.descField, null);
			}
		}
	}
	[GeneratedCode("System.Xml", "4.7.2117.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1"), XmlRoot(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
	public class PipeFeature : InframodelAbstractFeatureType {
		private PipeFeatureProperty[] propertyField;
		private DocFileRef[] docFileRefField;
		private FeatureType[] featureField;
		[XmlElement("Property", Order=0)]
		public PipeFeatureProperty[] Property {
			get {
				return this.propertyField;
			}
			set {
				this.propertyField = value;
			}
		}
		[XmlElement("DocFileRef", Order=1)]
		public DocFileRef[] DocFileRef {
			get {
				return this.docFileRefField;
			}
			set {
				this.docFileRefField = value;
			}
		}
		[XmlElement("Feature", Order=2)]
		public FeatureType[] Feature {
			get {
				return this.featureField;
			}
			set {
				this.featureField = value;
			}
		}
		public bool PropertySpecified {
			get {
				return !System.Object.Equals(this.propertyField, null);
			}
		}
		public bool DocFileRefSpecified {
			get {
				return !System.Object.Equals(this.docFileRefField, null);
			}
		}
		public bool FeatureSpecified {
			get {
				return !System.Object.Equals(this.featureField, null);
			}
		}
	}
	[GeneratedCode("System.Xml", "4.7.2117.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1"), XmlRoot(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
	public class PipeFeatureProperty {
		private InframodelPipeLabelType labelField;
		private string valueField;
		[XmlAttribute()]
		public InframodelPipeLabelType label {
			get {
				return this.labelField;
			}
			set {
				this.labelField = value;
			}
		}
		[XmlAttribute()]
		public string value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
			}
		}
		public bool labelSpecified {
			get {
				return !System.Object.Equals(this.labelField, null);
			}
		}
		public bool valueSpecified {
			get {
				return !System.Object.Equals(this.valueField, null);
			}
		}
	}
	[GeneratedCode("System.Xml", "4.7.2117.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1"), XmlRoot(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
	public class PipeNetworksFeature : InframodelAbstractFeatureType {
		private PipeNetworksFeatureProperty[] propertyField;
		private DocFileRef[] docFileRefField;
		private FeatureType[] featureField;
		[XmlElement("Property", Order=0)]
		public PipeNetworksFeatureProperty[] Property {
			get {
				return this.propertyField;
			}
			set {
				this.propertyField = value;
			}
		}
		[XmlElement("DocFileRef", Order=1)]
		public DocFileRef[] DocFileRef {
			get {
				return this.docFileRefField;
			}
			set {
				this.docFileRefField = value;
			}
		}
		[XmlElement("Feature", Order=2)]
		public FeatureType[] Feature {
			get {
				return this.featureField;
			}
			set {
				this.featureField = value;
			}
		}
		public bool PropertySpecified {
			get {
				return !System.Object.Equals(this.propertyField, null);
			}
		}
		public bool DocFileRefSpecified {
			get {
				return !System.Object.Equals(this.docFileRefField, null);
			}
		}
		public bool FeatureSpecified {
			get {
				return !System.Object.Equals(this.featureField, null);
			}
		}
	}
	[GeneratedCode("System.Xml", "4.7.2117.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1"), XmlRoot(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
	public class PipeNetworksFeatureProperty {
		private InframodelPlanLabelsType labelField;
		private string valueField;
		[XmlAttribute()]
		public InframodelPlanLabelsType label {
			get {
				return this.labelField;
			}
			set {
				this.labelField = value;
			}
		}
		[XmlAttribute()]
		public string value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
			}
		}
		public bool labelSpecified {
			get {
				return !System.Object.Equals(this.labelField, null);
			}
		}
		public bool valueSpecified {
			get {
				return !System.Object.Equals(this.valueField, null);
			}
		}
	}
	[GeneratedCode("System.Xml", "4.7.2117.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1"), XmlRoot(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
	public class PlanFeatures {
		private PlanFeature[] planFeatureField;
		private FeatureType[] featureField;
		private string descField;
		private string nameField;
		private stateType stateField;
		private bool stateFieldSpecified;
		[XmlElement("PlanFeature", Order=0)]
		public PlanFeature[] PlanFeature {
			get {
				return this.planFeatureField;
			}
			set {
				this.planFeatureField = value;
			}
		}
		[XmlElement("Feature", Order=1)]
		public FeatureType[] Feature {
			get {
				return this.featureField;
			}
			set {
				this.featureField = value;
			}
		}
		[XmlAttribute()]
		public string desc {
			get {
				return this.descField;
			}
			set {
				this.descField = value;
			}
		}
		[XmlAttribute()]
		public string name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}
		[XmlAttribute()]
		public stateType state {
			get {
				return this.stateField;
			}
			set {
				this.stateField = value;
			}
		}
		[XmlIgnore()]
		public bool stateSpecified {
			get {
				return this.stateFieldSpecified;
			}
			set {
				this.stateFieldSpecified = value;
			}
		}
		public bool PlanFeatureSpecified {
			get {
				return !System.Object.Equals(this.planFeatureField, null);
			}
		}
		public bool FeatureSpecified {
			get {
				return !System.Object.Equals(this.featureField, null);
			}
		}
		public bool descSpecified {
			get {
				return !System.Object.Equals(this.descField, null);
			}
		}
		public bool nameSpecified {
			get {
				return !System.Object.Equals(this.nameField, null);
			}
		}
	}
}
