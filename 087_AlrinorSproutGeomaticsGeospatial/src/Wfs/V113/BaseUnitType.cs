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
    public class BaseUnitType : UnitDefinitionType
    {
        private ReferenceType unitsSystemField;

        public BaseUnitType()
        {
            this.unitsSystemField = new ReferenceType();
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public ReferenceType unitsSystem
        {
            get
            {
                return this.unitsSystemField;
            }
            set
            {
                this.unitsSystemField = value;
            }
        }

        public bool unitsSystemSpecified
        {
            get
            {
                return !object.Equals(this.unitsSystemField, null);
            }
        }
    }
}
