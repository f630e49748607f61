using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Legacy.AlrinorXml.V10
{
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.instrument-vendor.example/AlrinorXml/1.0")]
    public class AlrinorXmlJobCode : AlrinorXmlJobApplicationLineCode
    {
        private string pointIdField;
        private DateTime dateField;
        private bool dateFieldSpecified;
        private DateTime timeField;
        private bool timeFieldSpecified;

        [XmlAttribute]
        public string PointId
        {
            get { return this.pointIdField; }
            set { this.pointIdField = value; }
        }

        [XmlAttribute(DataType = "date")]
        public DateTime Date
        {
            get { return this.dateField; }
            set { this.dateField = value; }
        }

        [XmlIgnore]
        public bool DateSpecified
        {
            get { return this.dateFieldSpecified; }
            set { this.dateFieldSpecified = value; }
        }

        [XmlAttribute(DataType = "time")]
        public DateTime Time
        {
            get { return this.timeField; }
            set { this.timeField = value; }
        }

        [XmlIgnore]
        public bool TimeSpecified
        {
            get { return this.timeFieldSpecified; }
            set { this.timeFieldSpecified = value; }
        }
    }
}
