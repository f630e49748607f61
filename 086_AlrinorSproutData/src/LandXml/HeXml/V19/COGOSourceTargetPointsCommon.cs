using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=true)]
    public class COGOSourceTargetPointsCommon {
        
        private string cOGOShiftRotateScaleSourcePtIDField;
        
        private double cOGOShiftRotateScaleSourcePtEastField;
        
        private bool cOGOShiftRotateScaleSourcePtEastFieldSpecified;
        
        private double cOGOShiftRotateScaleSourcePtNorthField;
        
        private bool cOGOShiftRotateScaleSourcePtNorthFieldSpecified;
        
        private double cOGOShiftRotateScaleSourcePtHtField;
        
        private bool cOGOShiftRotateScaleSourcePtHtFieldSpecified;
        
        private string cOGOShiftRotateScaleTargetPtIDField;
        
        private double cOGOShiftRotateScaleTargetPtEastField;
        
        private bool cOGOShiftRotateScaleTargetPtEastFieldSpecified;
        
        private double cOGOShiftRotateScaleTargetPtNorthField;
        
        private bool cOGOShiftRotateScaleTargetPtNorthFieldSpecified;
        
        private double cOGOShiftRotateScaleTargetPtHeightField;
        
        private bool cOGOShiftRotateScaleTargetPtHeightFieldSpecified;
        
        private double cOGOShiftRotateScaleResidualEastField;
        
        private bool cOGOShiftRotateScaleResidualEastFieldSpecified;
        
        private double cOGOShiftRotateScaleResidualNorthField;
        
        private bool cOGOShiftRotateScaleResidualNorthFieldSpecified;
        
        private double cOGOShiftRotateScaleResidualHtField;
        
        private bool cOGOShiftRotateScaleResidualHtFieldSpecified;
        
        private string cOGOShiftRotateScaleMatchKindField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOShiftRotateScaleSourcePtID {
            get {
                return this.cOGOShiftRotateScaleSourcePtIDField;
            }
            set {
                this.cOGOShiftRotateScaleSourcePtIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleSourcePtEast {
            get {
                return this.cOGOShiftRotateScaleSourcePtEastField;
            }
            set {
                this.cOGOShiftRotateScaleSourcePtEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleSourcePtEastSpecified {
            get {
                return this.cOGOShiftRotateScaleSourcePtEastFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleSourcePtEastFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleSourcePtNorth {
            get {
                return this.cOGOShiftRotateScaleSourcePtNorthField;
            }
            set {
                this.cOGOShiftRotateScaleSourcePtNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleSourcePtNorthSpecified {
            get {
                return this.cOGOShiftRotateScaleSourcePtNorthFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleSourcePtNorthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleSourcePtHt {
            get {
                return this.cOGOShiftRotateScaleSourcePtHtField;
            }
            set {
                this.cOGOShiftRotateScaleSourcePtHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleSourcePtHtSpecified {
            get {
                return this.cOGOShiftRotateScaleSourcePtHtFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleSourcePtHtFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOShiftRotateScaleTargetPtID {
            get {
                return this.cOGOShiftRotateScaleTargetPtIDField;
            }
            set {
                this.cOGOShiftRotateScaleTargetPtIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleTargetPtEast {
            get {
                return this.cOGOShiftRotateScaleTargetPtEastField;
            }
            set {
                this.cOGOShiftRotateScaleTargetPtEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleTargetPtEastSpecified {
            get {
                return this.cOGOShiftRotateScaleTargetPtEastFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleTargetPtEastFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleTargetPtNorth {
            get {
                return this.cOGOShiftRotateScaleTargetPtNorthField;
            }
            set {
                this.cOGOShiftRotateScaleTargetPtNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleTargetPtNorthSpecified {
            get {
                return this.cOGOShiftRotateScaleTargetPtNorthFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleTargetPtNorthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleTargetPtHeight {
            get {
                return this.cOGOShiftRotateScaleTargetPtHeightField;
            }
            set {
                this.cOGOShiftRotateScaleTargetPtHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleTargetPtHeightSpecified {
            get {
                return this.cOGOShiftRotateScaleTargetPtHeightFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleTargetPtHeightFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleResidualEast {
            get {
                return this.cOGOShiftRotateScaleResidualEastField;
            }
            set {
                this.cOGOShiftRotateScaleResidualEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleResidualEastSpecified {
            get {
                return this.cOGOShiftRotateScaleResidualEastFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleResidualEastFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleResidualNorth {
            get {
                return this.cOGOShiftRotateScaleResidualNorthField;
            }
            set {
                this.cOGOShiftRotateScaleResidualNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleResidualNorthSpecified {
            get {
                return this.cOGOShiftRotateScaleResidualNorthFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleResidualNorthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleResidualHt {
            get {
                return this.cOGOShiftRotateScaleResidualHtField;
            }
            set {
                this.cOGOShiftRotateScaleResidualHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleResidualHtSpecified {
            get {
                return this.cOGOShiftRotateScaleResidualHtFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleResidualHtFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOShiftRotateScaleMatchKind {
            get {
                return this.cOGOShiftRotateScaleMatchKindField;
            }
            set {
                this.cOGOShiftRotateScaleMatchKindField = value;
            }
        }
    }
}
