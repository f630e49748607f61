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
    public class IndirectEntryType
    {
        private DefinitionProxyType definitionProxyField;

        public IndirectEntryType()
        {
            this.definitionProxyField = new DefinitionProxyType();
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public DefinitionProxyType DefinitionProxy
        {
            get
            {
                return this.definitionProxyField;
            }
            set
            {
                this.definitionProxyField = value;
            }
        }

        public bool DefinitionProxySpecified
        {
            get
            {
                return !object.Equals(this.definitionProxyField, null);
            }
        }
    }
}
