namespace Alrinor.Sprout.Data.InfraGml.V100 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/infragml/equipment/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("Tps", Namespace="http://www.opengis.net/infragml/equipment/1.0", IsNullable=false)]
    public class TpsType : SurveySensorType {
        
        private TpsTypeHorizontalAngle horizontalAngleField;
        
        private TpsTypeVericalAngle vericalAngleField;
        
        private TpsTypeEDM eDMField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType compLongitudinalField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType compTransversalField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType verticalIndexErrorlField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType collimHzErrorlField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType tiltAxisErrorField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType aTRHzErrorField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType aTRVErrorField;
        
        private TpsTypeCamera[] cameraField;
        
        public TpsType() {
            this.aTRVErrorField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.aTRHzErrorField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.tiltAxisErrorField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.collimHzErrorlField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.verticalIndexErrorlField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.compTransversalField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.compLongitudinalField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.eDMField = new TpsTypeEDM();
            this.vericalAngleField = new TpsTypeVericalAngle();
            this.horizontalAngleField = new TpsTypeHorizontalAngle();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TpsTypeHorizontalAngle horizontalAngle {
            get {
                return this.horizontalAngleField;
            }
            set {
                this.horizontalAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TpsTypeVericalAngle vericalAngle {
            get {
                return this.vericalAngleField;
            }
            set {
                this.vericalAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public TpsTypeEDM eDM {
            get {
                return this.eDMField;
            }
            set {
                this.eDMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType compLongitudinal {
            get {
                return this.compLongitudinalField;
            }
            set {
                this.compLongitudinalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType compTransversal {
            get {
                return this.compTransversalField;
            }
            set {
                this.compTransversalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType verticalIndexErrorl {
            get {
                return this.verticalIndexErrorlField;
            }
            set {
                this.verticalIndexErrorlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType collimHzErrorl {
            get {
                return this.collimHzErrorlField;
            }
            set {
                this.collimHzErrorlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType tiltAxisError {
            get {
                return this.tiltAxisErrorField;
            }
            set {
                this.tiltAxisErrorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType aTRHzError {
            get {
                return this.aTRHzErrorField;
            }
            set {
                this.aTRHzErrorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType aTRVError {
            get {
                return this.aTRVErrorField;
            }
            set {
                this.aTRVErrorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("camera", Order=10)]
        public TpsTypeCamera[] camera {
            get {
                return this.cameraField;
            }
            set {
                this.cameraField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opengis.net/infragml/equipment/1.0")]
    public class TpsTypeHorizontalAngle : Alrinor.Sprout.Data.Gml.V321.AbstractMemberType {
        
        private GenericAngleType genericAngleField;
        
        private string nilReasonField;
        
        private string remoteSchemaField;
        
        public TpsTypeHorizontalAngle() {
            this.genericAngleField = new GenericAngleType();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public GenericAngleType GenericAngle {
            get {
                return this.genericAngleField;
            }
            set {
                this.genericAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nilReason {
            get {
                return this.nilReasonField;
            }
            set {
                this.nilReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.opengis.net/gml/3.2", DataType="anyURI")]
        public string remoteSchema {
            get {
                return this.remoteSchemaField;
            }
            set {
                this.remoteSchemaField = value;
            }
        }
    }
}
