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
    public class DictionaryType : DefinitionType
    {
        private Object[] itemsField;

        [System.Xml.Serialization.XmlElementAttribute("dictionaryEntry", typeof(DictionaryEntryType), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("indirectEntry", typeof(IndirectEntryType), Order = 0)]
        public Object[] Items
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

        public bool ItemsSpecified
        {
            get
            {
                return !object.Equals(this.itemsField, null);
            }
        }
    }
}
