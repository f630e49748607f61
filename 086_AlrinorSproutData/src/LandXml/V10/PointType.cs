using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.V10
{
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.0")]
    [XmlRoot("Start", Namespace = "http://www.landxml.org/schema/LandXML-1.0", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    public class PointType
    {
        private string nameField;
        private string descField;
        private string codeField;
        private stateType stateField;
        private bool stateFieldSpecified;
        private string pntRefField;
        private pointGeometryType pointGeometryField;
        private bool pointGeometryFieldSpecified;
        private DTMAttributeType dTMAttributeField;
        private bool dTMAttributeFieldSpecified;
        private System.DateTime timeStampField;
        private bool timeStampFieldSpecified;
        private surveyRoleType roleField;
        private bool roleFieldSpecified;
        private string textField;

        [XmlAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlAttribute()]
        public string desc
        {
            get
            {
                return this.descField;
            }
            set
            {
                this.descField = value;
            }
        }

        [XmlAttribute()]
        public string code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }

        [XmlAttribute()]
        public stateType state
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }

        [XmlIgnore()]
        public bool stateSpecified
        {
            get
            {
                return this.stateFieldSpecified;
            }
            set
            {
                this.stateFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public string pntRef
        {
            get
            {
                return this.pntRefField;
            }
            set
            {
                this.pntRefField = value;
            }
        }

        [XmlAttribute()]
        public pointGeometryType pointGeometry
        {
            get
            {
                return this.pointGeometryField;
            }
            set
            {
                this.pointGeometryField = value;
            }
        }

        [XmlIgnore()]
        public bool pointGeometrySpecified
        {
            get
            {
                return this.pointGeometryFieldSpecified;
            }
            set
            {
                this.pointGeometryFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public DTMAttributeType DTMAttribute
        {
            get
            {
                return this.dTMAttributeField;
            }
            set
            {
                this.dTMAttributeField = value;
            }
        }

        [XmlIgnore()]
        public bool DTMAttributeSpecified
        {
            get
            {
                return this.dTMAttributeFieldSpecified;
            }
            set
            {
                this.dTMAttributeFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public System.DateTime timeStamp
        {
            get
            {
                return this.timeStampField;
            }
            set
            {
                this.timeStampField = value;
            }
        }

        [XmlIgnore()]
        public bool timeStampSpecified
        {
            get
            {
                return this.timeStampFieldSpecified;
            }
            set
            {
                this.timeStampFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public surveyRoleType role
        {
            get
            {
                return this.roleField;
            }
            set
            {
                this.roleField = value;
            }
        }

        [XmlIgnore()]
        public bool roleSpecified
        {
            get
            {
                return this.roleFieldSpecified;
            }
            set
            {
                this.roleFieldSpecified = value;
            }
        }

        [XmlText()]
        public string Text
        {
            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }
    }
}
