using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
    public class Units
    {

        private object itemField;

        [System.Xml.Serialization.XmlElementAttribute("Imperial", typeof(Imperial), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("Metric", typeof(Metric), Order = 0)]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        public bool ItemSpecified
        {
            get
            {
                return Item != null;
            }
        }
    }
}
