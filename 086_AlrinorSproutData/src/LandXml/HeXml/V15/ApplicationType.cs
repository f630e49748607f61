namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    /// <summary>
    /// Consists of the name of the application that was running when the LandXML data was created; version number of this application; date/time that this application was run; and a number identifying the application.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5", IsNullable = false)]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RefLineCommon))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(COGOCommon))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(COGOLineArcSegmentationCommon))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RoadRunnerCommon))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SOACommon))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    public class ApplicationType
    {

        private string applicationNameField;

        private string applicationVersionNumberField;

        private System.Nullable<System.DateTime> applicationStartDateTimeField;

        private System.Nullable<System.DateTime> applicationEndDateTimeField;

        private string applicationNumberField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApplicationName
        {
            get
            {
                return this.applicationNameField;
            }
            set
            {
                this.applicationNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApplicationVersionNumber
        {
            get
            {
                return this.applicationVersionNumberField;
            }
            set
            {
                this.applicationVersionNumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime ApplicationStartDateTime
        {
            get
            {
                if ((this.applicationStartDateTimeField.HasValue == true))
                {
                    return this.applicationStartDateTimeField.Value;
                }
                else
                {
                    return default(System.DateTime);
                }
            }
            set
            {
                this.applicationStartDateTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ApplicationStartDateTimeSpecified
        {
            get
            {
                return this.applicationStartDateTimeField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.applicationStartDateTimeField = default(System.Nullable<System.DateTime>);
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime ApplicationEndDateTime
        {
            get
            {
                if ((this.applicationEndDateTimeField.HasValue == true))
                {
                    return this.applicationEndDateTimeField.Value;
                }
                else
                {
                    return default(System.DateTime);
                }
            }
            set
            {
                this.applicationEndDateTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ApplicationEndDateTimeSpecified
        {
            get
            {
                return this.applicationEndDateTimeField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.applicationEndDateTimeField = default(System.Nullable<System.DateTime>);
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ApplicationNumber
        {
            get
            {
                return this.applicationNumberField;
            }
            set
            {
                this.applicationNumberField = value;
            }
        }
    }
}
