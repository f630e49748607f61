using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.Gml.V311
{

    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [XmlRoot("UnitDefinition", Namespace="http://www.opengis.net/gml", IsNullable=false)]
    [XmlInclude(typeof(BaseUnitType))]
    [XmlInclude(typeof(ConventionalUnitType))]
    [XmlInclude(typeof(DerivedUnitType))]
    public class UnitDefinitionType : DefinitionType {
        
        private StringOrRefType quantityTypeField;
        
        private CodeType catalogSymbolField;
        
        public UnitDefinitionType() {
            this.catalogSymbolField = new CodeType();
            this.quantityTypeField = new StringOrRefType();
        }
        
        [XmlElement(Order=0)]
        public StringOrRefType quantityType {
            get {
                return this.quantityTypeField;
            }
            set {
                this.quantityTypeField = value;
            }
        }
        
        [XmlElement(Order=1)]
        public CodeType catalogSymbol {
            get {
                return this.catalogSymbolField;
            }
            set {
                this.catalogSymbolField = value;
            }
        }
        
        public bool quantityTypeSpecified {
            get {
                return !object.Equals(this.quantityTypeField, null);
            }
        }
        
        public bool catalogSymbolSpecified {
            get {
                return !object.Equals(this.catalogSymbolField, null);
            }
        }
    }
}
