namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [Serializable]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.1")]
    [XmlRootAttribute(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    public class DataPoints
    {
        private object[] itemsField;

        private string[] textField;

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

        [XmlElementAttribute("Feature", typeof(Feature))]
        [XmlElementAttribute("PntList3D", typeof(string))]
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

        [XmlTextAttribute()]
        public string[] Text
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

        [XmlAttributeAttribute()]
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

        [XmlAttributeAttribute()]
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

        [XmlAttributeAttribute()]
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

        [XmlAttributeAttribute()]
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

        [XmlIgnoreAttribute()]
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

        [XmlAttributeAttribute()]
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

        [XmlAttributeAttribute()]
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

        [XmlIgnoreAttribute()]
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

        [XmlAttributeAttribute()]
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

        [XmlIgnoreAttribute()]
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
    }
}
