using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
    [Serializable]
    public class ZoneWidth {
        private Feature[] itemsField;
        private double staStartField;
        private double staEndField;
        private double startWidthField;
        private double endWidthField;
        private bool endWidthFieldSpecified;

        [XmlElement("Feature", Order = 0)]
        public Feature[] Items {
            get => this.itemsField;
            set => this.itemsField = value;
        }

        [XmlAttribute]
        public double staStart {
            get => this.staStartField;
            set => this.staStartField = value;
        }

        [XmlAttribute]
        public double staEnd {
            get => this.staEndField;
            set => this.staEndField = value;
        }

        [XmlAttribute]
        public double startWidth {
            get => this.startWidthField;
            set => this.startWidthField = value;
        }

        [XmlAttribute]
        public double endWidth {
            get => this.endWidthField;
            set => this.endWidthField = value;
        }

        [XmlIgnore]
        public bool endWidthSpecified {
            get => this.endWidthFieldSpecified;
            set => this.endWidthFieldSpecified = value;
        }

        public bool ItemsSpecified => !object.Equals(this.Items, null);

        public bool staStartSpecified => !object.Equals(this.staStart, null);

        public bool staEndSpecified => !object.Equals(this.staEnd, null);

        public bool startWidthSpecified => !object.Equals(this.startWidth, null);
    }

    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
    [Serializable]
    public class ZoneHinge {
        private Feature[] itemsField;
        private double staStartField;
        private double staEndField;
        private zoneHingeType hingeTypeField;
        private int zonePriorityRefField;

        [XmlElement("Feature", Order = 0)]
        public Feature[] Items {
            get => this.itemsField;
            set => this.itemsField = value;
        }

        [XmlAttribute]
        public double staStart {
            get => this.staStartField;
            set => this.staStartField = value;
        }

        [XmlAttribute]
        public double staEnd {
            get => this.staEndField;
            set => this.staEndField = value;
        }

        [XmlAttribute]
        public zoneHingeType hingeType {
            get => this.hingeTypeField;
            set => this.hingeTypeField = value;
        }

        [XmlAttribute]
        public int zonePriorityRef {
            get => this.zonePriorityRefField;
            set => this.zonePriorityRefField = value;
        }

        public bool ItemsSpecified => !object.Equals(this.Items, null);

        public bool staStartSpecified => !object.Equals(this.staStart, null);

        public bool staEndSpecified => !object.Equals(this.staEnd, null);

        public bool hingeTypeSpecified => !object.Equals(this.hingeType, null);

        public bool zonePriorityRefSpecified => !object.Equals(this.zonePriorityRef, null);
    }

    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
    [Serializable]
    public class Monuments {
        private Monument[] monumentField;
        private Feature[] featureField;
        private string descField;
        private string nameField;
        private stateType stateField;
        private bool stateFieldSpecified;

        [XmlElement("Monument", Order = 0)]
        public Monument[] Monument {
            get => this.monumentField;
            set => this.monumentField = value;
        }

        [XmlElement("Feature", Order = 1)]
        public Feature[] Feature {
            get => this.featureField;
            set => this.featureField = value;
        }

        [XmlAttribute]
        public string desc {
            get => this.descField;
            set => this.descField = value;
        }

        [XmlAttribute]
        public string name {
            get => this.nameField;
            set => this.nameField = value;
        }

        [XmlAttribute]
        public stateType state {
            get => this.stateField;
            set => this.stateField = value;
        }

        [XmlIgnore]
        public bool stateSpecified {
            get => this.stateFieldSpecified;
            set => this.stateFieldSpecified = value;
        }

        public bool MonumentSpecified => !object.Equals(this.Monument, null);

        public bool FeatureSpecified => !object.Equals(this.Feature, null);

        public bool descSpecified => !object.Equals(this.desc, null);

        public bool nameSpecified => !object.Equals(this.name, null);
    }

    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
    [Serializable]
    public class Monument {
        private string nameField;
        private string pntRefField;
        private string featureRefField;
        private string descField;
        private string stateField;
        private string typeField;
        private string conditionField;
        private monumentCategory categoryField;
        private bool categoryFieldSpecified;
        private beaconType beaconField;
        private bool beaconFieldSpecified;
        private beaconProtectionType beaconProtectionField;
        private bool beaconProtectionFieldSpecified;
        private string oIDField;
        private string referenceField;
        private string originSurveyField;

        [XmlAttribute]
        public string name {
            get => this.nameField;
            set => this.nameField = value;
        }

        [XmlAttribute]
        public string pntRef {
            get => this.pntRefField;
            set => this.pntRefField = value;
        }

        [XmlAttribute]
        public string featureRef {
            get => this.featureRefField;
            set => this.featureRefField = value;
        }

        [XmlAttribute]
        public string desc {
            get => this.descField;
            set => this.descField = value;
        }

        [XmlAttribute]
        public string state {
            get => this.stateField;
            set => this.stateField = value;
        }

        [XmlAttribute]
        public string type {
            get => this.typeField;
            set => this.typeField = value;
        }

        [XmlAttribute]
        public string condition {
            get => this.conditionField;
            set => this.conditionField = value;
        }

        [XmlAttribute]
        public monumentCategory category {
            get => this.categoryField;
            set => this.categoryField = value;
        }

        [XmlIgnore]
        public bool categorySpecified {
            get => this.categoryFieldSpecified;
            set => this.categoryFieldSpecified = value;
        }

        [XmlAttribute]
        public beaconType beacon {
            get => this.beaconField;
            set => this.beaconField = value;
        }

        [XmlIgnore]
        public bool beaconSpecified {
            get => this.beaconFieldSpecified;
            set => this.beaconFieldSpecified = value;
        }

        [XmlAttribute]
        public beaconProtectionType beaconProtection {
            get => this.beaconProtectionField;
            set => this.beaconProtectionField = value;
        }

        [XmlIgnore]
        public bool beaconProtectionSpecified {
            get => this.beaconProtectionFieldSpecified;
            set => this.beaconProtectionFieldSpecified = value;
        }

        [XmlAttribute]
        public string oID {
            get => this.oIDField;
            set => this.oIDField = value;
        }

        [XmlAttribute]
        public string reference {
            get => this.referenceField;
            set => this.referenceField = value;
        }

        [XmlAttribute]
        public string originSurvey {
            get => this.originSurveyField;
            set => this.originSurveyField = value;
        }

        public bool nameSpecified => !object.Equals(this.name, null);

        public bool pntRefSpecified => !object.Equals(this.pntRef, null);

        public bool featureRefSpecified => !object.Equals(this.featureRef, null);

        public bool descSpecified => !object.Equals(this.desc, null);

        public bool stateSpecified => !object.Equals(this.state, null);

        public bool typeSpecified => !object.Equals(this.type, null);

        public bool conditionSpecified => !object.Equals(this.condition, null);

        public bool oIDSpecified => !object.Equals(this.oID, null);

        public bool referenceSpecified => !object.Equals(this.reference, null);

        public bool originSurveySpecified => !object.Equals(this.originSurvey, null);
    }

    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
    [Serializable]
    public class Parcels {
        private Parcel[] parcelField;
        private Feature[] featureField;
        private string descField;
        private string nameField;
        private stateType stateField;
        private bool stateFieldSpecified;

        [XmlElement("Parcel", Order = 0)]
        public Parcel[] Parcel {
            get => this.parcelField;
            set => this.parcelField = value;
        }

        [XmlElement("Feature", Order = 1)]
        public Feature[] Feature {
            get => this.featureField;
            set => this.featureField = value;
        }

        [XmlAttribute]
        public string desc {
            get => this.descField;
            set => this.descField = value;
        }

        [XmlAttribute]
        public string name {
            get => this.nameField;
            set => this.nameField = value;
        }

        [XmlAttribute]
        public stateType state {
            get => this.stateField;
            set => this.stateField = value;
        }

        [XmlIgnore]
        public bool stateSpecified {
            get => this.stateFieldSpecified;
            set => this.stateFieldSpecified = value;
        }

        public bool ParcelSpecified => !object.Equals(this.Parcel, null);

        public bool FeatureSpecified => !object.Equals(this.Feature, null);

        public bool descSpecified => !object.Equals(this.desc, null);

        public bool nameSpecified => !object.Equals(this.name, null);
    }
}
