namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class AngleResidual {
        
        private string horizontalCircleField;
        
        private string verticalCircleField;
        
        private string slopeDistanceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HorizontalCircle {
            get {
                return this.horizontalCircleField;
            }
            set {
                this.horizontalCircleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VerticalCircle {
            get {
                return this.verticalCircleField;
            }
            set {
                this.verticalCircleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SlopeDistance {
            get {
                return this.slopeDistanceField;
            }
            set {
                this.slopeDistanceField = value;
            }
        }
        /// <remarks/>
        public bool HorizontalCircleSpecified
        {
            get
            {
                return !object.Equals(this.horizontalCircleField, null);
            }
        }
        /// <remarks/>
        public bool VerticalCircleSpecified
        {
            get
            {
                return !object.Equals(this.verticalCircleField, null);
            }
        }
        /// <remarks/>
        public bool SlopeDistanceSpecified
        {
            get
            {
                return !object.Equals(this.slopeDistanceField, null);
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class ResidualsRecord {
        
        private string observationIDField;
        
        private string pointNameField;
        
        private stationSetupBacksightObservationUseType observationUsedInSolutionForField;
        
        private gridDeltaType gridResidualField;
        
        private AngleResidual angleResidualField;

        public ResidualsRecord()
        {
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ObservationID {
            get {
                return this.observationIDField;
            }
            set {
                this.observationIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PointName {
            get {
                return this.pointNameField;
            }
            set {
                this.pointNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public stationSetupBacksightObservationUseType ObservationUsedInSolutionFor {
            get {
                return this.observationUsedInSolutionForField;
            }
            set {
                this.observationUsedInSolutionForField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public gridDeltaType GridResidual {
            get {
                return this.gridResidualField;
            }
            set {
                this.gridResidualField = value;
            }
        }
        
        /// <remarks/>
        public AngleResidual AngleResidual {
            get {
                return this.angleResidualField;
            }
            set {
                this.angleResidualField = value;
            }
        }

        /// <remarks/>
        public bool ObservationIDSpecified
        {
            get
            {
                return !object.Equals(this.observationIDField, null);
            }
        }
        /// <remarks/>
        public bool PointNameSpecified
        {
            get
            {
                return !object.Equals(this.pointNameField, null);
            }
        }
        /// <remarks/>
        public bool ObservationUsedInSolutionForSpecified
        {
            get
            {
                return !object.Equals(this.observationUsedInSolutionForField, null);
            }
        }
        /// <remarks/>
        public bool GridResidualSpecified
        {
            get
            {
                return !object.Equals(this.gridResidualField, null);
            }
        }
        /// <remarks/>
        public bool AngleResidualSpecified
        {
            get
            {
                return !object.Equals(this.angleResidualField, null);
            }
        }
    }
 
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class gridDeltaType {
        
        private string deltaNorthField;
        
        private string deltaEastField;
        
        private string deltaElevationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DeltaNorth {
            get {
                return this.deltaNorthField;
            }
            set {
                this.deltaNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DeltaEast {
            get {
                return this.deltaEastField;
            }
            set {
                this.deltaEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DeltaElevation {
            get {
                return this.deltaElevationField;
            }
            set {
                this.deltaElevationField = value;
            }
        }
        /// <remarks/>
        public bool DeltaNorthSpecified
        {
            get
            {
                return !object.Equals(this.deltaNorthField, null);
            }
        }
        /// <remarks/>
        public bool DeltaEastSpecified
        {
            get
            {
                return !object.Equals(this.deltaEastField, null);
            }
        }
        /// <remarks/>
        public bool DeltaElevationSpecified
        {
            get
            {
                return !object.Equals(this.deltaElevationField, null);
            }
        }
    }
}
