namespace Alrinor.Sprout.Data.InfraGml.V100 {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/infragml/equipment/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("Transformation", Namespace="http://www.opengis.net/infragml/equipment/1.0", IsNullable=false)]
    public class TransformationType : CorrectionType {
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType deltaXField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType deltaYField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType deltaZField;
        
        private Alrinor.Sprout.Data.Gml.V321.ScaleType scaleXField;
        
        private Alrinor.Sprout.Data.Gml.V321.ScaleType scaleYField;
        
        private Alrinor.Sprout.Data.Gml.V321.ScaleType scaleZField;

        private Alrinor.Sprout.Data.Gml.V321.AngleType rotXField;

        private Alrinor.Sprout.Data.Gml.V321.AngleType rotYField;

        private Alrinor.Sprout.Data.Gml.V321.AngleType rotZField;
        
        public TransformationType() {
            this.deltaXField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.deltaYField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.deltaZField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.scaleXField = new Alrinor.Sprout.Data.Gml.V321.ScaleType();
            this.scaleYField = new Alrinor.Sprout.Data.Gml.V321.ScaleType();
            this.scaleZField = new Alrinor.Sprout.Data.Gml.V321.ScaleType();
            this.rotXField = new Alrinor.Sprout.Data.Gml.V321.AngleType();
            this.rotYField = new Alrinor.Sprout.Data.Gml.V321.AngleType();
            this.rotZField = new Alrinor.Sprout.Data.Gml.V321.AngleType();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType deltaX {
            get {
                return this.deltaXField;
            }
            set {
                this.deltaXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType deltaY {
            get {
                return this.deltaYField;
            }
            set {
                this.deltaYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType deltaZ {
            get {
                return this.deltaZField;
            }
            set {
                this.deltaZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Alrinor.Sprout.Data.Gml.V321.ScaleType scaleX {
            get {
                return this.scaleXField;
            }
            set {
                this.scaleXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public Alrinor.Sprout.Data.Gml.V321.ScaleType scaleY {
            get {
                return this.scaleYField;
            }
            set {
                this.scaleYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public Alrinor.Sprout.Data.Gml.V321.ScaleType scaleZ {
            get {
                return this.scaleZField;
            }
            set {
                this.scaleZField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public Alrinor.Sprout.Data.Gml.V321.AngleType rotX {
            get {
                return this.rotXField;
            }
            set {
                this.rotXField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public Alrinor.Sprout.Data.Gml.V321.AngleType rotY {
            get {
                return this.rotYField;
            }
            set {
                this.rotYField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public Alrinor.Sprout.Data.Gml.V321.AngleType rotZ {
            get {
                return this.rotZField;
            }
            set {
                this.rotZField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opengis.net/infragml/equipment/1.0")]
    public class CorrectionTypeCorrectionID {

        private IDType idField;

        public CorrectionTypeCorrectionID() {
            this.idField = new IDType();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public IDType ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/infragml/equipment/1.0")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TransformationType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AngularCorrectionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DistanceCorrectionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OffsetType))]
    [System.Xml.Serialization.XmlRootAttribute("Correction", Namespace="http://www.opengis.net/infragml/equipment/1.0", IsNullable=false)]
    public class CorrectionType : Alrinor.Sprout.Data.Gml.V321.AbstractGMLType {
        
        private CorrectionTypeCorrectionID correctionIDField;
        
        private Alrinor.Sprout.Data.Gml.V321.ReferenceType typeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CorrectionTypeCorrectionID correctionID {
            get {
                return this.correctionIDField;
            }
            set {
                this.correctionIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Alrinor.Sprout.Data.Gml.V321.ReferenceType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/infragml/equipment/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("Offset", Namespace="http://www.opengis.net/infragml/equipment/1.0", IsNullable=false)]
    public class OffsetType : CorrectionType {
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType crossOffsetField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType lengthOffsetField;
        
        public OffsetType() {
            this.lengthOffsetField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.crossOffsetField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType crossOffset {
            get {
                return this.crossOffsetField;
            }
            set {
                this.crossOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType lengthOffset {
            get {
                return this.lengthOffsetField;
            }
            set {
                this.lengthOffsetField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/infragml/equipment/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("DistanceCorrection", Namespace="http://www.opengis.net/infragml/equipment/1.0", IsNullable=false)]
    public class DistanceCorrectionType : CorrectionType {
        
        private Alrinor.Sprout.Data.Gml.V321.ScaleType projectionDistortionField;
        
        private Alrinor.Sprout.Data.Gml.V321.ScaleType heightReductionField;
        
        private Alrinor.Sprout.Data.Gml.V321.ScaleType atmosphericalCorrectionField;
        
        private Alrinor.Sprout.Data.Gml.V321.ScaleType individualScaleField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType absolutePrismConstantField;
        
        public DistanceCorrectionType() {
            this.projectionDistortionField = new Alrinor.Sprout.Data.Gml.V321.ScaleType();
            this.heightReductionField = new Alrinor.Sprout.Data.Gml.V321.ScaleType();
            this.atmosphericalCorrectionField = new Alrinor.Sprout.Data.Gml.V321.ScaleType();
            this.individualScaleField = new Alrinor.Sprout.Data.Gml.V321.ScaleType();
            this.absolutePrismConstantField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Alrinor.Sprout.Data.Gml.V321.ScaleType projectionDistortion {
            get {
                return this.projectionDistortionField;
            }
            set {
                this.projectionDistortionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Alrinor.Sprout.Data.Gml.V321.ScaleType heightReduction {
            get {
                return this.heightReductionField;
            }
            set {
                this.heightReductionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Alrinor.Sprout.Data.Gml.V321.ScaleType atmosphericalCorrection {
            get {
                return this.atmosphericalCorrectionField;
            }
            set {
                this.atmosphericalCorrectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Alrinor.Sprout.Data.Gml.V321.ScaleType individualScale {
            get {
                return this.individualScaleField;
            }
            set {
                this.individualScaleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType absolutePrismConstant {
            get {
                return this.absolutePrismConstantField;
            }
            set {
                this.absolutePrismConstantField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/infragml/equipment/1.0")]
    public class TransformationPropertyType {
        
        private TransformationType transformationField;
        
        private string nilReasonField;
        
        private string remoteSchemaField;
        
        private bool ownsField;
        
        public TransformationPropertyType() {
            this.transformationField = new TransformationType();
            this.ownsField = false;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TransformationType Transformation {
            get {
                return this.transformationField;
            }
            set {
                this.transformationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nilReason {
            get {
                return this.nilReasonField;
            }
            set {
                this.nilReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="anyURI", Namespace="http://www.opengis.net/gml/3.2")]
        public string remoteSchema {
            get {
                return this.remoteSchemaField;
            }
            set {
                this.remoteSchemaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool owns {
            get {
                return this.ownsField;
            }
            set {
                this.ownsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/infragml/equipment/1.0")]
    public class TpsPropertyType {
        
        private TpsType tpsField;
        
        private string nilReasonField;
        
        private string remoteSchemaField;
        
        private bool ownsField;
        
        public TpsPropertyType() {
            this.tpsField = new TpsType();
            this.ownsField = false;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TpsType Tps {
            get {
                return this.tpsField;
            }
            set {
                this.tpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nilReason {
            get {
                return this.nilReasonField;
            }
            set {
                this.nilReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="anyURI", Namespace="http://www.opengis.net/gml/3.2")]
        public string remoteSchema {
            get {
                return this.remoteSchemaField;
            }
            set {
                this.remoteSchemaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool owns {
            get {
                return this.ownsField;
            }
            set {
                this.ownsField = value;
            }
        }
    }
}
