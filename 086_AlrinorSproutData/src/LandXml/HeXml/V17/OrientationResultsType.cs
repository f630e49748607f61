namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=true)]
    public class OrientationResultsType {
        
        private double stdDevHzOrientationField;
        
        private double orientationCorrectionField;
        
        private bool orientationCorrectionFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevHzOrientation {
            get {
                return this.stdDevHzOrientationField;
            }
            set {
                this.stdDevHzOrientationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double orientationCorrection {
            get {
                return this.orientationCorrectionField;
            }
            set {
                this.orientationCorrectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orientationCorrectionSpecified {
            get {
                return this.orientationCorrectionFieldSpecified;
            }
            set {
                this.orientationCorrectionFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Orientation { get; set; }
    }
}
