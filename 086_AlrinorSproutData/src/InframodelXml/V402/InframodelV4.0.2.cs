namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public partial class Units {
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Imperial", typeof(Imperial), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Metric", typeof(Metric), Order=0)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemSpecified {
            get {
                return !object.Equals(this.itemField, null);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public partial class Imperial {
        
        private angularType directionUnitField;

        private angularType angularUnitField;

        private latLongAngularType latLongAngularUnitField;

        private elevationType elevationUnitField;

        private impArea areaUnitField;
        
        private impLinear linearUnitField;
        
        private impVolume volumeUnitField;
        
        private impTemperature temperatureUnitField;
        
        private impPressure pressureUnitField;
        
        private impDiameter diameterUnitField;
        
        private bool diameterUnitFieldSpecified;
        
        private impWidth widthUnitField;
        
        private bool widthUnitFieldSpecified;
        
        private impHeight heightUnitField;
        
        private bool heightUnitFieldSpecified;
        
        private impVelocity velocityUnitField;
        
        private bool velocityUnitFieldSpecified;
        
        private impFlow flowUnitField;
        
        private bool flowUnitFieldSpecified;

        public Imperial()
        {
            this.directionUnitField = angularType.radians;
            this.angularUnitField = angularType.radians;
            this.latLongAngularUnitField = latLongAngularType.decimaldegrees;
            this.elevationUnitField = elevationType.meter;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public impArea areaUnit {
            get {
                return this.areaUnitField;
            }
            set {
                this.areaUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public impLinear linearUnit {
            get {
                return this.linearUnitField;
            }
            set {
                this.linearUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public impVolume volumeUnit {
            get {
                return this.volumeUnitField;
            }
            set {
                this.volumeUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public impTemperature temperatureUnit {
            get {
                return this.temperatureUnitField;
            }
            set {
                this.temperatureUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public impPressure pressureUnit {
            get {
                return this.pressureUnitField;
            }
            set {
                this.pressureUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public impDiameter diameterUnit {
            get {
                return this.diameterUnitField;
            }
            set {
                this.diameterUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diameterUnitSpecified {
            get {
                return this.diameterUnitFieldSpecified;
            }
            set {
                this.diameterUnitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public impWidth widthUnit {
            get {
                return this.widthUnitField;
            }
            set {
                this.widthUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool widthUnitSpecified {
            get {
                return this.widthUnitFieldSpecified;
            }
            set {
                this.widthUnitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public impHeight heightUnit {
            get {
                return this.heightUnitField;
            }
            set {
                this.heightUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightUnitSpecified {
            get {
                return this.heightUnitFieldSpecified;
            }
            set {
                this.heightUnitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public impVelocity velocityUnit {
            get {
                return this.velocityUnitField;
            }
            set {
                this.velocityUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool velocityUnitSpecified {
            get {
                return this.velocityUnitFieldSpecified;
            }
            set {
                this.velocityUnitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public impFlow flowUnit {
            get {
                return this.flowUnitField;
            }
            set {
                this.flowUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool flowUnitSpecified {
            get {
                return this.flowUnitFieldSpecified;
            }
            set {
                this.flowUnitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(angularType.radians)]
        public angularType angularUnit {
            get {
                return this.angularUnitField;
            }
            set {
                this.angularUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(angularType.radians)]
        public angularType directionUnit {
            get {
                return this.directionUnitField;
            }
            set {
                this.directionUnitField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(elevationType.meter)]
        public elevationType elevationUnit {
            get {
                return this.elevationUnitField;
            }
            set {
                this.elevationUnitField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaUnitSpecified {
            get {
                return !object.Equals(this.areaUnitField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool linearUnitSpecified {
            get {
                return !object.Equals(this.linearUnitField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool volumeUnitSpecified {
            get {
                return !object.Equals(this.volumeUnitField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool temperatureUnitSpecified {
            get {
                return !object.Equals(this.temperatureUnitField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pressureUnitSpecified {
            get {
                return !object.Equals(this.pressureUnitField, null);
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool angularUnitSpecified {
            get {
                return !object.Equals(this.angularUnitField, null);
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool directionUnitSpecified {
            get {
                return !object.Equals(this.directionUnitField, null);
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool latLongAngularUnitSpecified {
            get {
                return !object.Equals(this.latLongAngularUnitField, null);
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool elevationUnitSpecified {
            get {
                return !object.Equals(this.elevationUnitField, null);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public partial class Metric {
        
        private angularType directionUnitField;

        private angularType angularUnitField;

        private latLongAngularType latLongAngularUnitField;
        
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

        private elevationType elevationUnitField;

        private bool elevationUnitFieldSpecified;

        public Metric() {
            this.latLongAngularUnitField = latLongAngularType.decimaldegrees;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metArea areaUnit {
            get {
                return this.areaUnitField;
            }
            set {
                this.areaUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metLinear linearUnit {
            get {
                return this.linearUnitField;
            }
            set {
                this.linearUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metVolume volumeUnit {
            get {
                return this.volumeUnitField;
            }
            set {
                this.volumeUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metTemperature temperatureUnit {
            get {
                return this.temperatureUnitField;
            }
            set {
                this.temperatureUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metPressure pressureUnit {
            get {
                return this.pressureUnitField;
            }
            set {
                this.pressureUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metDiameter diameterUnit {
            get {
                return this.diameterUnitField;
            }
            set {
                this.diameterUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diameterUnitSpecified {
            get {
                return this.diameterUnitFieldSpecified;
            }
            set {
                this.diameterUnitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metWidth widthUnit {
            get {
                return this.widthUnitField;
            }
            set {
                this.widthUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool widthUnitSpecified {
            get {
                return this.widthUnitFieldSpecified;
            }
            set {
                this.widthUnitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metHeight heightUnit {
            get {
                return this.heightUnitField;
            }
            set {
                this.heightUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightUnitSpecified {
            get {
                return this.heightUnitFieldSpecified;
            }
            set {
                this.heightUnitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metVelocity velocityUnit {
            get {
                return this.velocityUnitField;
            }
            set {
                this.velocityUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool velocityUnitSpecified {
            get {
                return this.velocityUnitFieldSpecified;
            }
            set {
                this.velocityUnitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public metFlow flowUnit {
            get {
                return this.flowUnitField;
            }
            set {
                this.flowUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool flowUnitSpecified {
            get {
                return this.flowUnitFieldSpecified;
            }
            set {
                this.flowUnitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public angularType angularUnit {
            get {
                return this.angularUnitField;
            }
            set {
                this.angularUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public angularType directionUnit {
            get {
                return this.directionUnitField;
            }
            set {
                this.directionUnitField = value;
            }
        }
        
        /// <remarks/>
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public elevationType elevationUnit {
            get {
                return this.elevationUnitField;
            }
            set {
                this.elevationUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool elevationUnitSpecified {
            get {
                return this.elevationUnitFieldSpecified;
            }
            set {
                this.elevationUnitFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaUnitSpecified {
            get {
                return !object.Equals(this.areaUnitField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool linearUnitSpecified {
            get {
                return !object.Equals(this.linearUnitField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool volumeUnitSpecified {
            get {
                return !object.Equals(this.volumeUnitField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool temperatureUnitSpecified {
            get {
                return !object.Equals(this.temperatureUnitField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pressureUnitSpecified {
            get {
                return !object.Equals(this.pressureUnitField, null);
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool angularUnitSpecified {
            get {
                return !object.Equals(this.angularUnitField, null);
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool directionUnitSpecified {
            get {
                return !object.Equals(this.directionUnitField, null);
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool latLongAngularUnitSpecified {
            get {
                return !object.Equals(this.latLongAngularUnitField, null);
            }
        }
    }
}
