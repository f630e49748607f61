namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class FunctionType : ExpressionType {
        
        private ExpressionType[] expressionField;
        private string nameField;
        
        [XmlElementAttribute("expression", Order=0)]
        public ExpressionType[] expression {
            get {
                return this.expressionField;
            }
            set {
                this.expressionField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public bool expressionSpecified {
            get {
                return !object.Equals(this.expressionField, null);
            }
        }
        
        public bool nameSpecified {
            get {
                return !object.Equals(this.nameField, null);
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class BinaryOperatorType : ExpressionType {
        
        private ExpressionType[] expressionField;
        
        [XmlElementAttribute("expression", Order=0)]
        public ExpressionType[] expression {
            get {
                return this.expressionField;
            }
            set {
                this.expressionField = value;
            }
        }
        
        public bool expressionSpecified {
            get {
                return !object.Equals(this.expressionField, null);
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    [XmlIncludeAttribute(typeof(EnvelopeWithTimePeriodType))]
    public class EnvelopeType {
        
        private object[] itemsField;
        
        private ItemsChoiceType[] itemsElementNameField;
        
        private string srsNameField;
        
        private string srsDimensionField;
        
        [XmlElementAttribute("pos", typeof(DirectPositionType), Order=0)]
        [XmlElementAttribute("lowerCorner", typeof(DirectPositionType), Order=0)]
        [XmlElementAttribute("upperCorner", typeof(DirectPositionType), Order=0)]
        [XmlElementAttribute("coord", typeof(CoordType), Order=0)]
        [XmlElementAttribute("coordinates", typeof(CoordinatesType), Order=0)]
        [XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [XmlElementAttribute("ItemsElementName", Order=1)]
        [XmlIgnoreAttribute()]
        public ItemsChoiceType[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
        
        [XmlAttributeAttribute(DataType="anyURI")]
        public string srsName {
            get {
                return this.srsNameField;
            }
            set {
                this.srsNameField = value;
            }
        }
        
        [XmlAttributeAttribute(DataType="positiveInteger")]
        public string srsDimension {
            get {
                return this.srsDimensionField;
            }
            set {
                this.srsDimensionField = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
        
        public bool ItemsElementNameSpecified {
            get {
                return !object.Equals(this.itemsElementNameField, null);
            }
        }
        
        public bool srsNameSpecified {
            get {
                return !object.Equals(this.srsNameField, null);
            }
        }
        
        public bool srsDimensionSpecified {
            get {
                return !object.Equals(this.srsDimensionField, null);
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class CoordType {
        
        private decimal xField;
        
        private decimal yField;
        
        private bool yFieldSpecified;
        
        private decimal zField;
        
        private bool zFieldSpecified;
        
        [XmlElementAttribute(Order=0)]
        public decimal X {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public decimal Y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool YSpecified {
            get {
                return this.yFieldSpecified;
            }
            set {
                this.yFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public decimal Z {
            get {
                return this.zField;
            }
            set {
                this.zField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ZSpecified {
            get {
                return this.zFieldSpecified;
            }
            set {
                this.zFieldSpecified = value;
            }
        }
        
        public bool XSpecified {
            get {
                return !object.Equals(this.xField, null);
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class CoordinatesType {
        
        private string decimalField;
        
        private string csField;
        
        private string tsField;
        
        private string valueField;
        
        public CoordinatesType() {
            this.decimalField = ((string)(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11898)));
            this.csField = ((string)(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11904)));
            this.tsField = ((string)(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11532)));
        }
        
        [DefaultValueAttribute(".")]
        [XmlAttributeAttribute()]
        public string @decimal {
            get {
                return this.decimalField;
            }
            set {
                this.decimalField = value;
            }
        }
        
        [DefaultValueAttribute(",")]
        [XmlAttributeAttribute()]
        public string cs {
            get {
                return this.csField;
            }
            set {
                this.csField = value;
            }
        }
        
        [DefaultValueAttribute(" ")]
        [XmlAttributeAttribute()]
        public string ts {
            get {
                return this.tsField;
            }
            set {
                this.tsField = value;
            }
        }
        
        [XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        public bool decimalSpecified {
            get {
                return !object.Equals(this.decimalField, null);
            }
        }
        
        public bool csSpecified {
            get {
                return !object.Equals(this.csField, null);
            }
        }
        
        public bool tsSpecified {
            get {
                return !object.Equals(this.tsField, null);
            }
        }
        
        public bool ValueSpecified {
            get {
                return !object.Equals(this.valueField, null);
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class DirectPositionType {
        
        private string srsNameField;
        
        private string srsDimensionField;
        
        private double[] textField;
        
        [XmlAttributeAttribute(DataType="anyURI")]
        public string srsName {
            get {
                return this.srsNameField;
            }
            set {
                this.srsNameField = value;
            }
        }
        
        [XmlAttributeAttribute(DataType="positiveInteger")]
        public string srsDimension {
            get {
                return this.srsDimensionField;
            }
            set {
                this.srsDimensionField = value;
            }
        }
        
        [XmlTextAttribute()]
        public double[] Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        public bool srsNameSpecified {
            get {
                return !object.Equals(this.srsNameField, null);
            }
        }
        
        public bool srsDimensionSpecified {
            get {
                return !object.Equals(this.srsDimensionField, null);
            }
        }
        
        public bool TextSpecified {
            get {
                return !object.Equals(this.textField, null);
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class EnvelopeWithTimePeriodType : EnvelopeType {
        
        private TimePositionType[] timePositionField;
        
        private string frameField;
        
        public EnvelopeWithTimePeriodType() {
            this.frameField = ((string)(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11910)));
        }
        
        [XmlElementAttribute("timePosition", Order=0)]
        public TimePositionType[] timePosition {
            get {
                return this.timePositionField;
            }
            set {
                this.timePositionField = value;
            }
        }
        
        [XmlAttributeAttribute(DataType="anyURI")]
        [DefaultValueAttribute("#ISO-8601")]
        public string frame {
            get {
                return this.frameField;
            }
            set {
                this.frameField = value;
            }
        }
        
        public bool timePositionSpecified {
            get {
                return !object.Equals(this.timePositionField, null);
            }
        }
        
        public bool frameSpecified {
            get {
                return !object.Equals(this.frameField, null);
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class TimePositionType {
        
        private string frameField;
        
        private string calendarEraNameField;
        
        private TimeIndeterminateValueType indeterminatePositionField;
        
        private bool indeterminatePositionFieldSpecified;
        
        private string valueField;
        
        public TimePositionType() {
            this.frameField = ((string)(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11910)));
        }
        
        [XmlAttributeAttribute(DataType="anyURI")]
        [DefaultValueAttribute("#ISO-8601")]
        public string frame {
            get {
                return this.frameField;
            }
            set {
                this.frameField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string calendarEraName {
            get {
                return this.calendarEraNameField;
            }
            set {
                this.calendarEraNameField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public TimeIndeterminateValueType indeterminatePosition {
            get {
                return this.indeterminatePositionField;
            }
            set {
                this.indeterminatePositionField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool indeterminatePositionSpecified {
            get {
                return this.indeterminatePositionFieldSpecified;
            }
            set {
                this.indeterminatePositionFieldSpecified = value;
            }
        }
        
        [XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        public bool frameSpecified {
            get {
                return !object.Equals(this.frameField, null);
            }
        }
        
        public bool calendarEraNameSpecified {
            get {
                return !object.Equals(this.calendarEraNameField, null);
            }
        }
        
        public bool ValueSpecified {
            get {
                return !object.Equals(this.valueField, null);
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    [XmlIncludeAttribute(typeof(BBOXType))]
    [XmlIncludeAttribute(typeof(BinarySpatialOpType))]
    [XmlIncludeAttribute(typeof(DistanceBufferType))]
    public abstract class SpatialOpsType {
    }
}
