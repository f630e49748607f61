namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V11 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadGmAlignmentVerticalPVI {
        
        private RoadGmAlignmentVerticalPVIPVIPnt pVIPntField;
        
        private RoadGmAlignmentVerticalPVIPVIType pVITypeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public RoadGmAlignmentVerticalPVIPVIPnt PVIPnt {
            get {
                return this.pVIPntField;
            }
            set {
                this.pVIPntField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RoadGmAlignmentVerticalPVIPVIType PVIType {
            get {
                return this.pVITypeField;
            }
            set {
                this.pVITypeField = value;
            }
        }
    }
}
