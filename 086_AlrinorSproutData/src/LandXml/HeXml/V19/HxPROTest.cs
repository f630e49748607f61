using Alrinor.Sprout.Data.LandXml.HeXml.V19;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationCOGOInverse : COGOLineArcSegmentationCommon {

        public HexagonLandXMLApplicationResultsApplicationCOGOInverse() {
        }

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationCOGOTraverse : COGOCommon {

        private double cOGOTraverseDirectionField;
        
        private bool cOGOTraverseDirectionFieldSpecified;
        
        private double cOGOTraverseHzDistField;
        
        private bool cOGOTraverseHzDistFieldSpecified;
        
        private double cOGOTraverseOffsetField;
        
        private bool cOGOTraverseOffsetFieldSpecified;
        
        private string cOGOTraverseQuadrantField;
        
        private string cOGOTraverseFromPointIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOTraverseDirection {
            get {
                return this.cOGOTraverseDirectionField;
            }
            set {
                this.cOGOTraverseDirectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOTraverseDirectionSpecified {
            get {
                return this.cOGOTraverseDirectionFieldSpecified;
            }
            set {
                this.cOGOTraverseDirectionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOTraverseHzDist {
            get {
                return this.cOGOTraverseHzDistField;
            }
            set {
                this.cOGOTraverseHzDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOTraverseHzDistSpecified {
            get {
                return this.cOGOTraverseHzDistFieldSpecified;
            }
            set {
                this.cOGOTraverseHzDistFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOTraverseOffset {
            get {
                return this.cOGOTraverseOffsetField;
            }
            set {
                this.cOGOTraverseOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOTraverseOffsetSpecified {
            get {
                return this.cOGOTraverseOffsetFieldSpecified;
            }
            set {
                this.cOGOTraverseOffsetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOTraverseQuadrant {
            get {
                return this.cOGOTraverseQuadrantField;
            }
            set {
                this.cOGOTraverseQuadrantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOTraverseFromPointID {
            get {
                return this.cOGOTraverseFromPointIDField;
            }
            set {
                this.cOGOTraverseFromPointIDField = value;
            }
        }

        public HexagonLandXMLApplicationResultsApplicationCOGOTraverse() {
        }

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationCOGOIntersection : COGOCommon {

        private string cOGOIntersectionPoint1IDField;
        
        private string cOGOIntersectionPoint2IDField;
        
        private string cOGOIntersectionPoint3IDField;
        
        private string cOGOIntersectionPoint4IDField;
        
        private double cOGOIntersectionDirectionLine1Field;
        
        private bool cOGOIntersectionDirectionLine1FieldSpecified;
        
        private double cOGOIntersectionDirectionLine2Field;
        
        private bool cOGOIntersectionDirectionLine2FieldSpecified;
        
        private double cOGOIntersectionHzDistLine1Field;
        
        private bool cOGOIntersectionHzDistLine1FieldSpecified;
        
        private double cOGOIntersectionHzDistLine2Field;
        
        private bool cOGOIntersectionHzDistLine2FieldSpecified;
        
        private string cOGOIntersectionOffsetLine1Field;
        
        private string cOGOIntersectionOffsetLine2Field;
        
        private string cOGOIntersectionQuadrantLine1Field;
        
        private string cOGOIntersectionQuadrantLine2Field;
        
        private string cOGOIntersectionMethodField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOIntersectionPoint1ID {
            get {
                return this.cOGOIntersectionPoint1IDField;
            }
            set {
                this.cOGOIntersectionPoint1IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOIntersectionPoint2ID {
            get {
                return this.cOGOIntersectionPoint2IDField;
            }
            set {
                this.cOGOIntersectionPoint2IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOIntersectionPoint3ID {
            get {
                return this.cOGOIntersectionPoint3IDField;
            }
            set {
                this.cOGOIntersectionPoint3IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOIntersectionPoint4ID {
            get {
                return this.cOGOIntersectionPoint4IDField;
            }
            set {
                this.cOGOIntersectionPoint4IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOIntersectionDirectionLine1 {
            get {
                return this.cOGOIntersectionDirectionLine1Field;
            }
            set {
                this.cOGOIntersectionDirectionLine1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOIntersectionDirectionLine1Specified {
            get {
                return this.cOGOIntersectionDirectionLine1FieldSpecified;
            }
            set {
                this.cOGOIntersectionDirectionLine1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOIntersectionDirectionLine2 {
            get {
                return this.cOGOIntersectionDirectionLine2Field;
            }
            set {
                this.cOGOIntersectionDirectionLine2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOIntersectionDirectionLine2Specified {
            get {
                return this.cOGOIntersectionDirectionLine2FieldSpecified;
            }
            set {
                this.cOGOIntersectionDirectionLine2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOIntersectionHzDistLine1 {
            get {
                return this.cOGOIntersectionHzDistLine1Field;
            }
            set {
                this.cOGOIntersectionHzDistLine1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOIntersectionHzDistLine1Specified {
            get {
                return this.cOGOIntersectionHzDistLine1FieldSpecified;
            }
            set {
                this.cOGOIntersectionHzDistLine1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOIntersectionHzDistLine2 {
            get {
                return this.cOGOIntersectionHzDistLine2Field;
            }
            set {
                this.cOGOIntersectionHzDistLine2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOIntersectionHzDistLine2Specified {
            get {
                return this.cOGOIntersectionHzDistLine2FieldSpecified;
            }
            set {
                this.cOGOIntersectionHzDistLine2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOIntersectionOffsetLine1 {
            get {
                return this.cOGOIntersectionOffsetLine1Field;
            }
            set {
                this.cOGOIntersectionOffsetLine1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOIntersectionOffsetLine2 {
            get {
                return this.cOGOIntersectionOffsetLine2Field;
            }
            set {
                this.cOGOIntersectionOffsetLine2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOIntersectionQuadrantLine1 {
            get {
                return this.cOGOIntersectionQuadrantLine1Field;
            }
            set {
                this.cOGOIntersectionQuadrantLine1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOIntersectionQuadrantLine2 {
            get {
                return this.cOGOIntersectionQuadrantLine2Field;
            }
            set {
                this.cOGOIntersectionQuadrantLine2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOIntersectionMethod {
            get {
                return this.cOGOIntersectionMethodField;
            }
            set {
                this.cOGOIntersectionMethodField = value;
            }
        }

        public HexagonLandXMLApplicationResultsApplicationCOGOIntersection() {
        }

    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationCOGOLineArc : COGOLineArcSegmentationCommon {

        public HexagonLandXMLApplicationResultsApplicationCOGOLineArc() {
        }
    }

}
