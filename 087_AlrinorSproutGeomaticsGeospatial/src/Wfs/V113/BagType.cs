namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.opengis.net/gml")]
    public class BagType : AbstractGMLType
    {
        private AssociationType[] memberField;

        private Object[] membersField;

        [System.Xml.Serialization.XmlElementAttribute("member", Order = 0)]
        public AssociationType[] member
        {
            get
            {
                return this.memberField;
            }
            set
            {
                this.memberField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Order = 1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("_Object", IsNullable = false)]
        public Object[] members
        {
            get
            {
                return this.membersField;
            }
            set
            {
                this.membersField = value;
            }
        }

        public bool memberSpecified
        {
            get
            {
                return !object.Equals(this.memberField, null);
            }
        }

        public bool membersSpecified
        {
            get
            {
                return !object.Equals(this.membersField, null);
            }
        }
    }
}
