namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLSurveyInstrumentSetupPanoramaImage {
        
        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef docFileRefField;
        
        private HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences[] panoramaSequencesField;
        
        private string uniqueIDField;
        
        private double overlapHzField;
        
        private bool overlapHzFieldSpecified;
        
        private double overlapVField;
        
        private bool overlapVFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef DocFileRef {
            get {
                return this.docFileRefField;
            }
            set {
                this.docFileRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PanoramaSequences", Order=1)]
        public HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences[] PanoramaSequences {
            get {
                return this.panoramaSequencesField;
            }
            set {
                this.panoramaSequencesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double overlapHz {
            get {
                return this.overlapHzField;
            }
            set {
                this.overlapHzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool overlapHzSpecified {
            get {
                return this.overlapHzFieldSpecified;
            }
            set {
                this.overlapHzFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double overlapV {
            get {
                return this.overlapVField;
            }
            set {
                this.overlapVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool overlapVSpecified {
            get {
                return this.overlapVFieldSpecified;
            }
            set {
                this.overlapVFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences {
        
        private string sequenceNumField;
        
        private string imageRefField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string SequenceNum {
            get {
                return this.sequenceNumField;
            }
            set {
                this.sequenceNumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ImageRef {
            get {
                return this.imageRefField;
            }
            set {
                this.imageRefField = value;
            }
        }
    }
}
