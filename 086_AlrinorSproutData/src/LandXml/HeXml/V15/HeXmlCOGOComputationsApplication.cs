#pragma warning disable 1591

namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationCOGOInverse : COGOLineArcSegmentationCommon {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationCOGOTraverse : COGOCommon {
        
        private System.Nullable<double> cOGOTraverseDirectionField;
        
        private System.Nullable<double> cOGOTraverseHzDistField;
        
        private System.Nullable<double> cOGOTraverseOffsetField;
        
        private string cOGOTraverseQuadrantField;
        
        private string cOGOTraverseFromPointIDField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOTraverseDirection {
            get {
                if (this.cOGOTraverseDirectionField.HasValue) {
                    return this.cOGOTraverseDirectionField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOTraverseDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOTraverseDirectionSpecified {
            get {
                return this.cOGOTraverseDirectionField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOTraverseDirectionField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOTraverseHzDist {
            get {
                if (this.cOGOTraverseHzDistField.HasValue) {
                    return this.cOGOTraverseHzDistField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOTraverseHzDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOTraverseHzDistSpecified {
            get {
                return this.cOGOTraverseHzDistField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOTraverseHzDistField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOTraverseOffset {
            get {
                if (this.cOGOTraverseOffsetField.HasValue) {
                    return this.cOGOTraverseOffsetField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOTraverseOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOTraverseOffsetSpecified {
            get {
                return this.cOGOTraverseOffsetField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOTraverseOffsetField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOTraverseQuadrant {
            get {
                return this.cOGOTraverseQuadrantField;
            }
            set {
                this.cOGOTraverseQuadrantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOTraverseFromPointID {
            get {
                return this.cOGOTraverseFromPointIDField;
            }
            set {
                this.cOGOTraverseFromPointIDField = value;
            }
        }
    }
}

#pragma warning restore 1591
