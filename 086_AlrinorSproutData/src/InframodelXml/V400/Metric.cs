namespace Alrinor.Sprout.Data.InframodelXml.V400 {
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class Metric {
        
        private metArea areaUnitField;
        
        private metLinear linearUnitField;
        
        private metVolume volumeUnitField;
        
        private metTemperature temperatureUnitField;
        
        private metPressure pressureUnitField;
        
        private metDiameter diameterUnitField;
        
        private bool diameterUnitFieldSpecified;
        
        private metWidth widthUnitField;
        
        private bool widthUnitFieldSpecified;
        
        private metHeight heightUnitField;
        
        private bool heightUnitFieldSpecified;
        
        private metVelocity velocityUnitField;
        
        private bool velocityUnitFieldSpecified;
        
        private metFlow flowUnitField;
        
        private bool flowUnitFieldSpecified;
        
        private angularType angularUnitField;
        
        private angularType directionUnitField;
        
        private latLongAngularType latLongAngularUnitField;
        
        private elevationType elevationUnitField;
        
        private bool elevationUnitFieldSpecified;
        
        public Metric() {
            this.latLongAngularUnitField = latLongAngularType.decimaldegrees;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metArea areaUnit {
            get {
                return this.areaUnitField;
            }
            set {
                this.areaUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metLinear linearUnit {
            get {
                return this.linearUnitField;
            }
            set {
                this.linearUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metVolume volumeUnit {
            get {
                return this.volumeUnitField;
            }
            set {
                this.volumeUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metTemperature temperatureUnit {
            get {
                return this.temperatureUnitField;
            }
            set {
                this.temperatureUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metPressure pressureUnit {
            get {
                return this.pressureUnitField;
            }
            set {
                this.pressureUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metDiameter diameterUnit {
            get {
                return this.diameterUnitField;
            }
            set {
                this.diameterUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diameterUnitSpecified {
            get {
                return this.diameterUnitFieldSpecified;
            }
            set {
                this.diameterUnitFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metWidth widthUnit {
            get {
                return this.widthUnitField;
            }
            set {
                this.widthUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool widthUnitSpecified {
            get {
                return this.widthUnitFieldSpecified;
            }
            set {
                this.widthUnitFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metHeight heightUnit {
            get {
                return this.heightUnitField;
            }
            set {
                this.heightUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightUnitSpecified {
            get {
                return this.heightUnitFieldSpecified;
            }
            set {
                this.heightUnitFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metVelocity velocityUnit {
            get {
                return this.velocityUnitField;
            }
            set {
                this.velocityUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool velocityUnitSpecified {
            get {
                return this.velocityUnitFieldSpecified;
            }
            set {
                this.velocityUnitFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metFlow flowUnit {
            get {
                return this.flowUnitField;
            }
            set {
                this.flowUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool flowUnitSpecified {
            get {
                return this.flowUnitFieldSpecified;
            }
            set {
                this.flowUnitFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public angularType angularUnit {
            get {
                return this.angularUnitField;
            }
            set {
                this.angularUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public angularType directionUnit {
            get {
                return this.directionUnitField;
            }
            set {
                this.directionUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(latLongAngularType.decimaldegrees)]
        public latLongAngularType latLongAngularUnit {
            get {
                return this.latLongAngularUnitField;
            }
            set {
                this.latLongAngularUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public elevationType elevationUnit {
            get {
                return this.elevationUnitField;
            }
            set {
                this.elevationUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool elevationUnitSpecified {
            get {
                return this.elevationUnitFieldSpecified;
            }
            set {
                this.elevationUnitFieldSpecified = value;
            }
        }
        
        public bool areaUnitSpecified {
            get {
                return !object.Equals(this.areaUnitField, null);
            }
        }
        
        public bool linearUnitSpecified {
            get {
                return !(linearUnitField == null);
            }
        }
        
        public bool volumeUnitSpecified {
            get {
                return !(volumeUnitField == null);
            }
        }
        
        public bool temperatureUnitSpecified {
            get {
                return !object.Equals(this.temperatureUnitField, null);
            }
        }
        
        public bool pressureUnitSpecified {
            get {
                return !(pressureUnitField == null);
            }
        }
        
        public bool angularUnitSpecified {
            get {
                return !(angularUnitField == null);
            }
        }
        
        public bool directionUnitSpecified {
            get {
                return !(directionUnitField == null);
            }
        }
        
        public bool latLongAngularUnitSpecified {
            get {
                return !(latLongAngularUnitField == null);
            }
        }
    }
}
