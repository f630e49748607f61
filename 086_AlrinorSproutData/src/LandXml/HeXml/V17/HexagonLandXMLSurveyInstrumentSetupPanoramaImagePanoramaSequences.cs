namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System.Xml.Serialization;

    using System;
    using System.Xml;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    public class HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences {
        
        private string sequenceNumField;
        
        private string imageRefField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string SequenceNum {
            get {
                return this.sequenceNumField;
            }
            set {
                this.sequenceNumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ImageRef {
            get {
                return this.imageRefField;
            }
            set {
                this.imageRefField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PanoramaImage { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SetrlOrientationImage { get; set; }
    }
}
