using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InfraGml.V100
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/infragml/core/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("Set", Namespace="http://www.opengis.net/infragml/core/1.0", IsNullable=false)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertySetType))]
    public partial class SetType : AbstractDataType
    {
        
        private string authorityField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string authority
        {
            get
            {
                return this.authorityField;
            }
            set
            {
                this.authorityField = value;
            }
        }
    }
}
