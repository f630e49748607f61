using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    /// <remarks/>
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.0")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
    public class RoadName
    {
        private string roadNameTypeField;

        private string roadNameField;

        private string roadNameSuffixField;

        private string roadTypeField;

        private string[] pclRefField;

        /// <remarks/>
        [XmlAttribute]
        public string roadNameType
        {
            get
            {
                return this.roadNameTypeField;
            }
            set
            {
                this.roadNameTypeField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string roadName
        {
            get
            {
                return this.roadNameField;
            }
            set
            {
                this.roadNameField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string roadNameSuffix
        {
            get
            {
                return this.roadNameSuffixField;
            }
            set
            {
                this.roadNameSuffixField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string roadType
        {
            get
            {
                return this.roadTypeField;
            }
            set
            {
                this.roadTypeField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string[] pclRef
        {
            get
            {
                return this.pclRefField;
            }
            set
            {
                this.pclRefField = value;
            }
        }

        /// <remarks/>
        public bool roadNameTypeSpecified => !Equals(this.roadNameTypeField, null);

        /// <remarks/>
        public bool roadNameSpecified => !Equals(this.roadNameField, null);

        /// <remarks/>
        public bool roadNameSuffixSpecified => !Equals(this.roadNameSuffixField, null);

        /// <remarks/>
        public bool roadTypeSpecified => !Equals(this.roadTypeField, null);

        /// <remarks/>
        public bool pclRefSpecified => !Equals(this.pclRefField, null);
    }
}
