namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V11 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadGmAlignmentHorizontalCPVI {
        
        private RoadGmAlignmentHorizontalCPVISPVIPnt[] sPVIPntField;
        
        private IsSide isSideField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SPVIPnt", Order=0)]
        public RoadGmAlignmentHorizontalCPVISPVIPnt[] SPVIPnt {
            get {
                return this.sPVIPntField;
            }
            set {
                this.sPVIPntField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public IsSide IsSide {
            get {
                return this.isSideField;
            }
            set {
                this.isSideField = value;
            }
        }
    }
}
