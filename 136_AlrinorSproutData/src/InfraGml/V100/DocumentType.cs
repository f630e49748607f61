using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InfraGml.V100
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/infragml/core/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("Document", Namespace="http://www.opengis.net/infragml/core/1.0", IsNullable=false)]
    public partial class DocumentType : FeatureType
    {
        
        private DocumentTypeDocumentID documentIDField;
        
        private string documentTypeField;
        
        private string documentContentField;
        
        public DocumentType()
        {
            this.documentIDField = new DocumentTypeDocumentID();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public DocumentTypeDocumentID documentID
        {
            get
            {
                return this.documentIDField;
            }
            set
            {
                this.documentIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string documentType
        {
            get
            {
                return this.documentTypeField;
            }
            set
            {
                this.documentTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=2)]
        public string documentContent
        {
            get
            {
                return this.documentContentField;
            }
            set
            {
                this.documentContentField = value;
            }
        }
    }
}
