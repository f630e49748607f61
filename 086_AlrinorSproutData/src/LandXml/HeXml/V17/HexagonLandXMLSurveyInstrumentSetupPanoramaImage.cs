namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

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
    public class HexagonLandXMLSurveyInstrumentSetupPanoramaImage {
        
        private DocFileRef docFileRefField;
        
        private HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences[] panoramaSequencesField;
        
        private string uniqueIDField;
        
        private double overlapHzField;
        
        private bool overlapHzFieldSpecified;
        
        private double overlapVField;
        
        private bool overlapVFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef DocFileRef {
            get {
                return this.docFileRefField;
            }
            set {
                this.docFileRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PanoramaSequences", Order=1)]
        public HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences[] PanoramaSequences {
            get {
                return this.panoramaSequencesField;
            }
            set {
                this.panoramaSequencesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double overlapHz {
            get {
                return this.overlapHzField;
            }
            set {
                this.overlapHzField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool overlapHzSpecified {
            get {
                return this.overlapHzFieldSpecified;
            }
            set {
                this.overlapHzFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double overlapV {
            get {
                return this.overlapVField;
            }
            set {
                this.overlapVField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool overlapVSpecified {
            get {
                return this.overlapVFieldSpecified;
            }
            set {
                this.overlapVFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef fileRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int order { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uid { get; set; }
    }
}
