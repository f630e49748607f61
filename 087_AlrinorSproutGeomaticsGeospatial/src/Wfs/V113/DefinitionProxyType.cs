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
    public class DefinitionProxyType : DefinitionType
    {
        private ReferenceType definitionRefField;

        public DefinitionProxyType()
        {
            this.definitionRefField = new ReferenceType();
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public ReferenceType definitionRef
        {
            get
            {
                return this.definitionRefField;
            }
            set
            {
                this.definitionRefField = value;
            }
        }

        public bool definitionRefSpecified
        {
            get
            {
                return !object.Equals(this.definitionRefField, null);
            }
        }
    }
}
