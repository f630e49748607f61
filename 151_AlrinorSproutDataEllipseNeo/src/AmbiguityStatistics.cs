using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;

namespace Alrinor.Sprout.Data.EllipseNeo
{
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AmbiguityStatistics
    {
        
        private AmbStatNumberOf numberOfField;
        
        private string timeBetweenIndependentFixesField;
        
        private AmbStat l1Field;
        
        private AmbStat l2Field;
        
        private AmbStat l5Field;
        
        private AmbStat e5bField;
        
        private AmbStat e5abField;
        
        private AmbStatOverall overallField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AmbStatNumberOf NumberOf {
            get {
                return this.numberOfField;
            }
            set {
                this.numberOfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=1)]
        public string TimeBetweenIndependentFixes {
            get {
                return this.timeBetweenIndependentFixesField;
            }
            set {
                this.timeBetweenIndependentFixesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public AmbStat L1 {
            get {
                return this.l1Field;
            }
            set {
                this.l1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public AmbStat L2 {
            get {
                return this.l2Field;
            }
            set {
                this.l2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public AmbStat L5 {
            get {
                return this.l5Field;
            }
            set {
                this.l5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public AmbStat E5b {
            get {
                return this.e5bField;
            }
            set {
                this.e5bField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public AmbStat E5ab {
            get {
                return this.e5abField;
            }
            set {
                this.e5abField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public AmbStatOverall Overall {
            get {
                return this.overallField;
            }
            set {
                this.overallField = value;
            }
        }
    }
}
