namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class OrientationResultsType {
        
        private double stdDevHzOrientationField;
        
        private double orientationCorrectionField;
        
        private bool orientationCorrectionFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevHzOrientation {
            get {
                return this.stdDevHzOrientationField;
            }
            set {
                this.stdDevHzOrientationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double orientationCorrection {
            get {
                return this.orientationCorrectionField;
            }
            set {
                this.orientationCorrectionField = value;
            }
        }
        
        /// <remarks/>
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
        public double stdDevOmega { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double orientationAngle { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residual { get; set; }
    }
}
