namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart : TransformationCommonPointPairType
    {

        private double systemAXField;

        private double systemAYField;

        private double systemAZField;

        private double systemBXField;

        private double systemBYField;

        private double systemBZField;

        private double residualXField;

        private double residualYField;

        private double residualZField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemAX
        {
            get
            {
                return this.systemAXField;
            }
            set
            {
                this.systemAXField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemAY
        {
            get
            {
                return this.systemAYField;
            }
            set
            {
                this.systemAYField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemAZ
        {
            get
            {
                return this.systemAZField;
            }
            set
            {
                this.systemAZField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBX
        {
            get
            {
                return this.systemBXField;
            }
            set
            {
                this.systemBXField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBY
        {
            get
            {
                return this.systemBYField;
            }
            set
            {
                this.systemBYField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBZ
        {
            get
            {
                return this.systemBZField;
            }
            set
            {
                this.systemBZField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualX
        {
            get
            {
                return this.residualXField;
            }
            set
            {
                this.residualXField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualY
        {
            get
            {
                return this.residualYField;
            }
            set
            {
                this.residualYField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualZ
        {
            get
            {
                return this.residualZField;
            }
            set
            {
                this.residualZField = value;
            }
        }

        private string nodeIDAField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nodeIDA {
            get {
                return this.nodeIDAField;
            }
            set {
                this.nodeIDAField = value;
            }
        }

        private string nodeIDBField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nodeIDB {
            get {
                return this.nodeIDBField;
            }
            set {
                this.nodeIDBField = value;
            }
        }

        private string pointCodeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pointCode {
            get {
                return this.pointCodeField;
            }
            set {
                this.pointCodeField = value;
            }
        }

        private UseKind computationStdDeviationsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public UseKind ComputationStdDeviations {
            get {
                return this.computationStdDeviationsField;
            }
            set {
                this.computationStdDeviationsField = value;
            }
        }

        private double detailOfControlPointUsedLaterDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double detailOfControlPointUsedLaterD {
            get {
                return this.detailOfControlPointUsedLaterDField;
            }
            set {
                this.detailOfControlPointUsedLaterDField = value;
            }
        }

        private double detailOfControlPointUsedLaterEField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double detailOfControlPointUsedLaterE {
            get {
                return this.detailOfControlPointUsedLaterEField;
            }
            set {
                this.detailOfControlPointUsedLaterEField = value;
            }
        }

        private double detailOfControlPointUsedLaterFField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double detailOfControlPointUsedLaterF {
            get {
                return this.detailOfControlPointUsedLaterFField;
            }
            set {
                this.detailOfControlPointUsedLaterFField = value;
            }
        }

        private double stationToleranceEField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StationToleranceE {
            get {
                return this.stationToleranceEField;
            }
            set {
                this.stationToleranceEField = value;
            }
        }

        private double stationToleranceNField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StationToleranceN {
            get {
                return this.stationToleranceNField;
            }
            set {
                this.stationToleranceNField = value;
            }
        }

        private double stationToleranceHField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StationToleranceH {
            get {
                return this.stationToleranceHField;
            }
            set {
                this.stationToleranceHField = value;
            }
        }
    }
}
