namespace Alrinor.Sprout.Data.NilimXml.V40 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable=false)]
    public class SurveySets {
        
        private SurveySetsSurveyPosition surveyPositionField;
        
        private SurveyRefPnt[] surveyRefPntField;
        
        private string nameField;
        
        private SurveySetsEquipmentType equipmentTypeField;
        
        private SurveySetsSetupType setupTypeField;
        
        private System.DateTime timeStampField;
        
        private string descField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public SurveySetsSurveyPosition SurveyPosition {
            get {
                return this.surveyPositionField;
            }
            set {
                this.surveyPositionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SurveyRefPnt", Order=1)]
        public SurveyRefPnt[] SurveyRefPnt {
            get {
                return this.surveyRefPntField;
            }
            set {
                this.surveyRefPntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SurveySetsEquipmentType equipmentType {
            get {
                return this.equipmentTypeField;
            }
            set {
                this.equipmentTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SurveySetsSetupType setupType {
            get {
                return this.setupTypeField;
            }
            set {
                this.setupTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime timeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
    }
}
