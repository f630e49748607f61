namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    public partial class OrientationResultsType {
        
        private double stdDevHzOrientationField;
        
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
    }
}
