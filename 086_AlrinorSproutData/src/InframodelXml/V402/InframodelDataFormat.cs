using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ComponentModel;
#pragma warning disable 1591

namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class PointResults {
        
        private PointType targetPointField;
        
        private object[] itemsField;
        
        private string setupIDField;
        
        private string targetSetupIDField;
        
        private double meanHorizAngleField;
        
        private bool meanHorizAngleFieldSpecified;
        
        private double horizStdDeviationField;
        
        private bool horizStdDeviationFieldSpecified;
        
        private double meanzenithAngleField;
        
        private bool meanzenithAngleFieldSpecified;
        
        private double vertStdDeviationField;
        
        private bool vertStdDeviationFieldSpecified;
        
        private double meanSlopeDistanceField;
        
        private bool meanSlopeDistanceFieldSpecified;
        
        private double slopeDistanceStdDeviationField;
        
        private bool slopeDistanceStdDeviationFieldSpecified;
        
        public PointResults() {
            this.targetPointField = new PointType();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PointType TargetPoint {
            get {
                return this.targetPointField;
            }
            set {
                this.targetPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=1)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string setupID {
            get {
                return this.setupIDField;
            }
            set {
                this.setupIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string targetSetupID {
            get {
                return this.targetSetupIDField;
            }
            set {
                this.targetSetupIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double meanHorizAngle {
            get {
                return this.meanHorizAngleField;
            }
            set {
                this.meanHorizAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool meanHorizAngleSpecified {
            get {
                return this.meanHorizAngleFieldSpecified;
            }
            set {
                this.meanHorizAngleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizStdDeviation {
            get {
                return this.horizStdDeviationField;
            }
            set {
                this.horizStdDeviationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizStdDeviationSpecified {
            get {
                return this.horizStdDeviationFieldSpecified;
            }
            set {
                this.horizStdDeviationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double meanzenithAngle {
            get {
                return this.meanzenithAngleField;
            }
            set {
                this.meanzenithAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool meanzenithAngleSpecified {
            get {
                return this.meanzenithAngleFieldSpecified;
            }
            set {
                this.meanzenithAngleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double vertStdDeviation {
            get {
                return this.vertStdDeviationField;
            }
            set {
                this.vertStdDeviationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vertStdDeviationSpecified {
            get {
                return this.vertStdDeviationFieldSpecified;
            }
            set {
                this.vertStdDeviationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double meanSlopeDistance {
            get {
                return this.meanSlopeDistanceField;
            }
            set {
                this.meanSlopeDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool meanSlopeDistanceSpecified {
            get {
                return this.meanSlopeDistanceFieldSpecified;
            }
            set {
                this.meanSlopeDistanceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double slopeDistanceStdDeviation {
            get {
                return this.slopeDistanceStdDeviationField;
            }
            set {
                this.slopeDistanceStdDeviationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slopeDistanceStdDeviationSpecified {
            get {
                return this.slopeDistanceStdDeviationFieldSpecified;
            }
            set {
                this.slopeDistanceStdDeviationFieldSpecified = value;
            }
        }
        
        public bool TargetPointSpecified {
            get {
                return !object.Equals(this.targetPointField, null);
            }
        }
        
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
        
        public bool setupIDSpecified {
            get {
                return !object.Equals(this.setupIDField, null);
            }
        }
        
        public bool targetSetupIDSpecified {
            get {
                return !object.Equals(this.targetSetupIDField, null);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class TestObservation : RawObservationType {
        
        private double setup1RodAField;
        
        private bool setup1RodAFieldSpecified;
        
        private double setup1RodBField;
        
        private bool setup1RodBFieldSpecified;
        
        private double setup2RodAField;
        
        private bool setup2RodAFieldSpecified;
        
        private double setup2RodBField;
        
        private bool setup2RodBFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double setup1RodA {
            get {
                return this.setup1RodAField;
            }
            set {
                this.setup1RodAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setup1RodASpecified {
            get {
                return this.setup1RodAFieldSpecified;
            }
            set {
                this.setup1RodAFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double setup1RodB {
            get {
                return this.setup1RodBField;
            }
            set {
                this.setup1RodBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setup1RodBSpecified {
            get {
                return this.setup1RodBFieldSpecified;
            }
            set {
                this.setup1RodBFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double setup2RodA {
            get {
                return this.setup2RodAField;
            }
            set {
                this.setup2RodAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setup2RodASpecified {
            get {
                return this.setup2RodAFieldSpecified;
            }
            set {
                this.setup2RodAFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double setup2RodB {
            get {
                return this.setup2RodBField;
            }
            set {
                this.setup2RodBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setup2RodBSpecified {
            get {
                return this.setup2RodBFieldSpecified;
            }
            set {
                this.setup2RodBFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class GPSPosition {
        
        private PointType targetPointField;
        
        private GPSQCInfoLevel1 gPSQCInfoLevel1Field;
        
        private GPSQCInfoLevel2 gPSQCInfoLevel2Field;
        
        private object[] itemsField;
        
        private string setupIDField;
        
        private string setIDField;
        
        private double wgsHeightField;
        
        private bool wgsHeightFieldSpecified;
        
        private double wgsLatitudeField;
        
        private bool wgsLatitudeFieldSpecified;
        
        private double wgsLongitudeField;
        
        private bool wgsLongitudeFieldSpecified;
        
        private string purposeField;
        
        private string[] coordGeomRefsField;
        
        private string pntRefField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PointType TargetPoint {
            get {
                return this.targetPointField;
            }
            set {
                this.targetPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public GPSQCInfoLevel1 GPSQCInfoLevel1 {
            get {
                return this.gPSQCInfoLevel1Field;
            }
            set {
                this.gPSQCInfoLevel1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public GPSQCInfoLevel2 GPSQCInfoLevel2 {
            get {
                return this.gPSQCInfoLevel2Field;
            }
            set {
                this.gPSQCInfoLevel2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=3)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string setupID {
            get {
                return this.setupIDField;
            }
            set {
                this.setupIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setID {
            get {
                return this.setIDField;
            }
            set {
                this.setIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double wgsHeight {
            get {
                return this.wgsHeightField;
            }
            set {
                this.wgsHeightField = value;
                this.wgsHeightFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double wgsLatitude {
            get {
                return this.wgsLatitudeField;
            }
            set {
                this.wgsLatitudeField = value;
                this.wgsLatitudeFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double wgsLongitude {
            get {
                return this.wgsLongitudeField;
            }
            set {
                this.wgsLongitudeField = value;
                this.wgsLongitudeFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string purpose {
            get {
                return this.purposeField;
            }
            set {
                this.purposeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] coordGeomRefs {
            get {
                return this.coordGeomRefsField;
            }
            set {
                this.coordGeomRefsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pntRef {
            get {
                return this.pntRefField;
            }
            set {
                this.pntRefField = value;
            }
        }
        
        public bool TargetPointSpecified {
            get {
                return !object.Equals(this.targetPointField, null);
            }
        }
        
        public bool GPSQCInfoLevel1Specified {
            get {
                return !object.Equals(this.gPSQCInfoLevel1Field, null);
            }
        }
        
        public bool GPSQCInfoLevel2Specified {
            get {
                return !object.Equals(this.gPSQCInfoLevel2Field, null);
            }
        }
        
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
        
        public bool setupIDSpecified {
            get {
                return !object.Equals(this.setupIDField, null);
            }
        }
        
        public bool setIDSpecified {
            get {
                return !object.Equals(this.setIDField, null);
            }
        }
        
        public bool wgsHeightSpecified {
            get {
                return this.wgsHeightFieldSpecified;
            }
        }
        
        public bool wgsLatitudeSpecified {
            get {
                return this.wgsLatitudeFieldSpecified;
            }
        }
        
        public bool wgsLongitudeSpecified {
            get {
                return this.wgsLongitudeFieldSpecified;
            }
        }
        
        public bool purposeSpecified {
            get {
                return !object.Equals(this.purposeField, null);
            }
        }
        
        public bool coordGeomRefsSpecified {
            get {
                return !object.Equals(this.coordGeomRefsField, null);
            }
        }
        
        public bool pntRefSpecified {
            get {
                return !object.Equals(this.pntRefField, null);
            }
        }
    }
}
