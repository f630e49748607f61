using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Schema;
namespace Alrinor.Sprout.Data.InframodelXml.V400
{
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.0")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.0", IsNullable = false)]
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThroughAttribute]
    [DesignerCategoryAttribute("code")]
    public class ZoneWidth
    {
        private Feature[] itemsField;

        private double staStartField;

        private double staEndField;

        private double startWidthField;

        private double endWidthField;

        private bool endWidthFieldSpecified;

        [XmlElement("Feature", Order =0)]
        public Feature[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        [XmlAttribute()]
        public double staStart
        {
            get
            {
                return this.staStartField;
            }
            set
            {
                this.staStartField = value;
            }
        }

        [XmlAttribute()]
        public double staEnd
        {
            get
            {
                return this.staEndField;
            }
            set
            {
                this.staEndField = value;
            }
        }

        [XmlAttribute()]
        public double startWidth
        {
            get
            {
                return this.startWidthField;
            }
            set
            {
                this.startWidthField = value;
            }
        }

        [XmlAttribute()]
        public double endWidth
        {
            get
            {
                return this.endWidthField;
            }
            set
            {
                this.endWidthField = value;
            }
        }

        [XmlIgnore()]
        public bool endWidthSpecified
        {
            get
            {
                return this.endWidthFieldSpecified;
            }
            set
            {
                this.endWidthFieldSpecified = value;
            }
        }

        [XmlIgnore]
        public bool ItemsSpecified
        {
            get
            {
                return !object.Equals(this.itemsField, null);
            }
        }

        [XmlIgnore]
        public bool staStartSpecified
        {
            get
            {
                return !object.Equals(this.staStartField, null);
            }
        }

        [XmlIgnore]
        public bool staEndSpecified
        {
            get
            {
                return !object.Equals(this.staEndField, null);
            }
        }

        [XmlIgnore]
        public bool startWidthSpecified
        {
            get
            {
                return !object.Equals(this.startWidthField, null);
            }
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.0")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.0", IsNullable = false)]
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThroughAttribute]
    [DesignerCategoryAttribute("code")]
    public class ZoneHinge
    {
        private Feature[] itemsField;

        private double staStartField;

        private double staEndField;

        private zoneHingeType hingeTypeField;

        private int zonePriorityRefField;

        [XmlElement("Feature", Order = 0)]
        public Feature[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        [XmlAttribute()]
        public double staStart
        {
            get
            {
                return this.staStartField;
            }
            set
            {
                this.staStartField = value;
            }
        }

        [XmlAttribute()]
        public double staEnd
        {
            get
            {
                return this.staEndField;
            }
            set
            {
                this.staEndField = value;
            }
        }

        [XmlAttribute()]
        public zoneHingeType hingeType
        {
            get
            {
                return this.hingeTypeField;
            }
            set
            {
                this.hingeTypeField = value;
            }
        }

        [XmlAttribute]
        public int zonePriorityRef
        {
            get
            {
                return this.zonePriorityRefField;
            }
            set
            {
                this.zonePriorityRefField = value;
            }
        }

        [XmlIgnore]
        public bool ItemsSpecified
        {
            get
            {
                return !object.Equals(this.itemsField, null);
            }
        }

        [XmlIgnore]
        public bool staStartSpecified
        {
            get
            {
                return !object.Equals(this.staStartField, null);
            }
        }

        [XmlIgnore]
        public bool staEndSpecified
        {
            get
            {
                return !object.Equals(this.staEndField, null);
            }
        }

        [XmlIgnore]
        public bool hingeTypeSpecified
        {
            get
            {
                return !object.Equals(this.hingeTypeField, null);
            }
        }

        [XmlIgnore]
        public bool zonePriorityRefSpecified
        {
            get
            {
                return !object.Equals(this.zonePriorityRefField, null);
            }
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.0")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.0", IsNullable = false)]
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThroughAttribute]
    [DesignerCategoryAttribute("code")]
    public class Monuments
    {
        private Monument[] monumentField;

        private Feature[] featureField;

        private string descField;

        private string nameField;

        private stateType stateField;

        private bool stateFieldSpecified;

        [XmlElement("Monument", Order =0)]
        public Monument[] Monument
        {
            get
            {
                return this.monumentField;
            }
            set
            {
                this.monumentField = value;
            }
        }

        [XmlElement("Feature", Order =1)]
        public Feature[] Feature
        {
            get
            {
                return this.featureField;
            }
            set
            {
                this.featureField = value;
            }
        }

        [XmlAttribute()]
        public string desc
        {
            get
            {
                return this.descField;
            }
            set
            {
                this.descField = value;
            }
        }

        [XmlAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlAttribute()]
        public stateType state
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }

        [XmlIgnore()]
        public bool stateSpecified
        {
            get
            {
                return this.stateFieldSpecified;
            }
            set
            {
                this.stateFieldSpecified = value;
            }
        }

        [XmlIgnore]
        public bool MonumentSpecified
        {
            get
            {
                return !object.Equals(this.monumentField, null);
            }
        }

        [XmlIgnore]
        public bool FeatureSpecified
        {
            get
            {
                return !object.Equals(this.featureField, null);
            }
        }

        [XmlIgnore]
        public bool descSpecified
        {
            get
            {
                return !object.Equals(this.descField, null);
            }
        }

        [XmlIgnore]
        public bool nameSpecified
        {
            get
            {
                return !object.Equals(this.nameField, null);
            }
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.0")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.0", IsNullable = false)]
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThroughAttribute]
    [DesignerCategoryAttribute("code")]
    public class Monument
    {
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

        [XmlAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlAttribute()]
        public string pntRef
        {
            get
            {
                return this.pntRefField;
            }
            set
            {
                this.pntRefField = value;
            }
        }

        [XmlAttribute()]
        public string featureRef
        {
            get
            {
                return this.featureRefField;
            }
            set
            {
                this.featureRefField = value;
            }
        }

        [XmlAttribute()]
        public string desc
        {
            get
            {
                return this.descField;
            }
            set
            {
                this.descField = value;
            }
        }

        [XmlAttribute()]
        public string state
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }

        [XmlAttribute()]
        public string type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        [XmlAttribute()]
        public string condition
        {
            get
            {
                return this.conditionField;
            }
            set
            {
                this.conditionField = value;
            }
        }

        [XmlAttribute()]
        public monumentCategory category
        {
            get
            {
                return this.categoryField;
            }
            set
            {
                this.categoryField = value;
            }
        }

        [XmlIgnore()]
        public bool categorySpecified
        {
            get
            {
                return this.categoryFieldSpecified;
            }
            set
            {
                this.categoryFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public beaconType beacon
        {
            get
            {
                return this.beaconField;
            }
            set
            {
                this.beaconField = value;
            }
        }

        [XmlIgnore()]
        public bool beaconSpecified
        {
            get
            {
                return this.beaconFieldSpecified;
            }
            set
            {
                this.beaconFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public beaconProtectionType beaconProtection
        {
            get
            {
                return this.beaconProtectionField;
            }
            set
            {
                this.beaconProtectionField = value;
            }
        }

        [XmlIgnore()]
        public bool beaconProtectionSpecified
        {
            get
            {
                return this.beaconProtectionFieldSpecified;
            }
            set
            {
                this.beaconProtectionFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public string oID
        {
            get
            {
                return this.oIDField;
            }
            set
            {
                this.oIDField = value;
            }
        }

        [XmlAttribute()]
        public string reference
        {
            get
            {
                return this.referenceField;
            }
            set
            {
                this.referenceField = value;
            }
        }

        [XmlAttribute()]
        public string originSurvey
        {
            get
            {
                return this.originSurveyField;
            }
            set
            {
                this.originSurveyField = value;
            }
        }

        [XmlIgnore]
        public bool nameSpecified
        {
            get
            {
                return !object.Equals(this.nameField, null);
            }
        }

        [XmlIgnore]
        public bool pntRefSpecified
        {
            get
            {
                return !object.Equals(this.pntRefField, null);
            }
        }

        [XmlIgnore]
        public bool featureRefSpecified
        {
            get
            {
                return !object.Equals(this.featureRefField, null);
            }
        }

        [XmlIgnore]
        public bool descSpecified
        {
            get
            {
                return !object.Equals(this.descField, null);
            }
        }

        [XmlIgnore]
        public bool stateSpecified
        {
            get
            {
                return !object.Equals(this.stateField, null);
            }
        }

        [XmlIgnore]
        public bool typeSpecified
        {
            get
            {
                return !object.Equals(this.typeField, null);
            }
        }

        [XmlIgnore]
        public bool conditionSpecified
        {
            get
            {
                return !object.Equals(this.conditionField, null);
            }
        }

        [XmlIgnore]
        public bool oIDSpecified
        {
            get
            {
                return !object.Equals(this.oIDField, null);
            }
        }

        [XmlIgnore]
        public bool referenceSpecified
        {
            get
            {
                return !object.Equals(this.referenceField, null);
            }
        }

        [XmlIgnore]
        public bool originSurveySpecified
        {
            get
            {
                return !object.Equals(this.originSurveyField, null);
            }
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.0")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.0", IsNullable = false)]
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThroughAttribute]
    [DesignerCategoryAttribute("code")]
    public class Parcels
    {
        private Parcel[] parcelField;

        private Feature[] featureField;

        private string descField;

        private string nameField;

        private stateType stateField;

        private bool stateFieldSpecified;

        [XmlElement("Parcel", Order =0)]
        public Parcel[] Parcel
        {
            get
            {
                return this.parcelField;
            }
            set
            {
                this.parcelField = value;
            }
        }

        [XmlElement("Feature", Order =1)]
        public Feature[] Feature
        {
            get
            {
                return this.featureField;
            }
            set
            {
                this.featureField = value;
            }
        }

        [XmlAttribute()]
        public string desc
        {
            get
            {
                return this.descField;
            }
            set
            {
                this.descField = value;
            }
        }

        [XmlAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlAttribute()]
        public stateType state
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }

        [XmlIgnore()]
        public bool stateSpecified
        {
            get
            {
                return this.stateFieldSpecified;
            }
            set
            {
                this.stateFieldSpecified = value;
            }
        }

        [XmlIgnore]
        public bool ParcelSpecified
        {
            get
            {
                return !object.Equals(this.parcelField, null);
            }
        }

        [XmlIgnore]
        public bool FeatureSpecified
        {
            get
            {
                return !object.Equals(this.featureField, null);
            }
        }

        [XmlIgnore]
        public bool descSpecified
        {
            get
            {
                return !object.Equals(this.descField, null);
            }
        }

        [XmlIgnore]
        public bool nameSpecified
        {
            get
            {
                return !object.Equals(this.nameField, null);
            }
        }
    }
}
