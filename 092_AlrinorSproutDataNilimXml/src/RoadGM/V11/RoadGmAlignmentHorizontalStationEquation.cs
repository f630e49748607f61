namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V11 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
    public class RoadGmAlignmentHorizontalStationEquation {
        
        private RoadGmAlignmentHorizontalStationEquationInterval intervalField;
        
        private RoadGmAlignmentHorizontalStationEquationBrake[] brakeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public RoadGmAlignmentHorizontalStationEquationInterval Interval {
            get {
                return this.intervalField;
            }
            set {
                this.intervalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Brake", Order=1)]
        public RoadGmAlignmentHorizontalStationEquationBrake[] Brake {
            get {
                return this.brakeField;
            }
            set {
                this.brakeField = value;
            }
        }
    }
}
