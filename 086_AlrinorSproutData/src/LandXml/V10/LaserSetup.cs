namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LaserSetup
    {

        private object[] itemsField;

        private string idField;

        private string stationNameField;

        private double instrumentHeightField;

        private bool instrumentHeightFieldSpecified;

        private string laserDetailsIDField;

        private double magDeclinationField;

        private bool magDeclinationFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TargetSetup", typeof(TargetSetup))]
        [System.Xml.Serialization.XmlElementAttribute("InstrumentPoint", typeof(PointType))]
        [System.Xml.Serialization.XmlElementAttribute("RawObservation", typeof(RawObservation))]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature))]
        [System.Xml.Serialization.XmlElementAttribute("Backsight", typeof(Backsight))]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote))]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stationName
        {
            get
            {
                return this.stationNameField;
            }
            set
            {
                this.stationNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double instrumentHeight
        {
            get
            {
                return this.instrumentHeightField;
            }
            set
            {
                this.instrumentHeightField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool instrumentHeightSpecified
        {
            get
            {
                return this.instrumentHeightFieldSpecified;
            }
            set
            {
                this.instrumentHeightFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string laserDetailsID
        {
            get
            {
                return this.laserDetailsIDField;
            }
            set
            {
                this.laserDetailsIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double magDeclination
        {
            get
            {
                return this.magDeclinationField;
            }
            set
            {
                this.magDeclinationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool magDeclinationSpecified
        {
            get
            {
                return this.magDeclinationFieldSpecified;
            }
            set
            {
                this.magDeclinationFieldSpecified = value;
            }
        }
    }
}
