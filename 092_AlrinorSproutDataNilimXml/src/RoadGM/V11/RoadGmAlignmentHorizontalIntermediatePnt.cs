namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V11 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadGmAlignmentHorizontalIntermediatePnt : GmPntType {
        
        private double cumulativeDistField;
        
        private string tangentDirectionAngleField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CumulativeDist {
            get {
                return this.cumulativeDistField;
            }
            set {
                this.cumulativeDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TangentDirectionAngle {
            get {
                return this.tangentDirectionAngleField;
            }
            set {
                this.tangentDirectionAngleField = value;
            }
        }
    }
}
