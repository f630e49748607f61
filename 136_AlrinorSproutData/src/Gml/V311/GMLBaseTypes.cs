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
    [XmlRoot("BaseUnit", Namespace="http://www.opengis.net/gml", IsNullable=false)]
    public class BaseUnitType : UnitDefinitionType {
        
        private ReferenceType unitsSystemField;
        
        public BaseUnitType() {
            this.unitsSystemField = new ReferenceType();
        }
        
        [XmlElement(Order=0)]
        public ReferenceType unitsSystem {
            get {
                return this.unitsSystemField;
            }
            set {
                this.unitsSystemField = value;
            }
        }
        
        public bool unitsSystemSpecified {
            get {
                return !object.Equals(this.unitsSystemField, null);
            }
        }
    }
    
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [XmlRoot("ConventionalUnit", Namespace="http://www.opengis.net/gml", IsNullable=false)]
    public class ConventionalUnitType : UnitDefinitionType {
        
        private ConversionToPreferredUnitType itemField;
        
        private ItemChoiceType itemElementNameField;
        
        private DerivationUnitTermType[] derivationUnitTermField;
        
        [XmlElement("conversionToPreferredUnit", typeof(ConversionToPreferredUnitType), Order=0)]
        [XmlElement("roughConversionToPreferredUnit", typeof(ConversionToPreferredUnitType), Order=0)]
        [XmlChoiceIdentifier("ItemElementName")]
        public ConversionToPreferredUnitType Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [XmlElement(Order=1)]
        [XmlIgnore()]
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
        
        [XmlElement("derivationUnitTerm", Order=2)]
        public DerivationUnitTermType[] derivationUnitTerm {
            get {
                return this.derivationUnitTermField;
            }
            set {
                this.derivationUnitTermField = value;
            }
        }
        
        public bool ItemSpecified {
            get {
                return !object.Equals(this.itemField, null);
            }
        }
        
        public bool ItemElementNameSpecified {
            get {
                return !object.Equals(this.itemElementNameField, null);
            }
        }
        
        public bool derivationUnitTermSpecified {
            get {
                return !object.Equals(this.derivationUnitTermField, null);
            }
        }
    }
    
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [XmlRoot("DerivedUnit", Namespace="http://www.opengis.net/gml", IsNullable=false)]
    public class DerivedUnitType : UnitDefinitionType {
        
        private DerivationUnitTermType[] derivationUnitTermField;
        
        [XmlElement("derivationUnitTerm", Order=0)]
        public DerivationUnitTermType[] derivationUnitTerm {
            get {
                return this.derivationUnitTermField;
            }
            set {
                this.derivationUnitTermField = value;
            }
        }
        
        public bool derivationUnitTermSpecified {
            get {
                return !object.Equals(this.derivationUnitTermField, null);
            }
        }
    }
    
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [XmlRoot("DefinitionProxy", Namespace="http://www.opengis.net/gml", IsNullable=false)]
    public class DefinitionProxyType : DefinitionType {
        
        private ReferenceType definitionRefField;
        
        public DefinitionProxyType() {
            this.definitionRefField = new ReferenceType();
        }
        
        [XmlElement(Order=0)]
        public ReferenceType definitionRef {
            get {
                return this.definitionRefField;
            }
            set {
                this.definitionRefField = value;
            }
        }
        
        public bool definitionRefSpecified {
            get {
                return !object.Equals(this.definitionRefField, null);
            }
        }
    }
    
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [XmlRoot("Dictionary", Namespace="http://www.opengis.net/gml", IsNullable=false)]
    public class DictionaryType : DefinitionType {
        
        private object[] itemsField;
        
        [XmlElement("dictionaryEntry", typeof(DictionaryEntryType), Order=0)]
        [XmlElement("indirectEntry", typeof(IndirectEntryType), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }
    
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [XmlRoot("dictionaryEntry", Namespace="http://www.opengis.net/gml", IsNullable=false)]
    public class DictionaryEntryType {
        
        private DefinitionType definitionField;
        
        private string remoteSchemaField;
        
        public DictionaryEntryType() {
            this.definitionField = new DefinitionType();
        }
        
        [XmlElement(Order=0)]
        public DefinitionType Definition {
            get {
                return this.definitionField;
            }
            set {
                this.definitionField = value;
            }
        }
        
        [XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="anyURI")]
        public string remoteSchema {
            get {
                return this.remoteSchemaField;
            }
            set {
                this.remoteSchemaField = value;
            }
        }
        
        public bool DefinitionSpecified {
            get {
                return !object.Equals(this.definitionField, null);
            }
        }
        
        public bool remoteSchemaSpecified {
            get {
                return !object.Equals(this.remoteSchemaField, null);
            }
        }
    }
    
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [XmlRoot("indirectEntry", Namespace="http://www.opengis.net/gml", IsNullable=false)]
    public class IndirectEntryType {
        
        private DefinitionProxyType definitionProxyField;
        
        public IndirectEntryType() {
            this.definitionProxyField = new DefinitionProxyType();
        }
        
        [XmlElement(Order=0)]
        public DefinitionProxyType DefinitionProxy {
            get {
                return this.definitionProxyField;
            }
            set {
                this.definitionProxyField = value;
            }
        }
        
        public bool DefinitionProxySpecified {
            get {
                return !object.Equals(this.definitionProxyField, null);
            }
        }
    }
    
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [XmlRoot("Array", Namespace="http://www.opengis.net/gml", IsNullable=false)]
    public class ArrayType : AbstractGMLType {
        
        private object[] membersField;
        
        [XmlArray(Order=0)]
        [XmlArrayItem("_Object", IsNullable=false)]
        public object[] members {
            get {
                return this.membersField;
            }
            set {
                this.membersField = value;
            }
        }
        
        public bool membersSpecified {
            get {
                return !object.Equals(this.membersField, null);
            }
        }
    }
    
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [XmlRoot("Bag", Namespace="http://www.opengis.net/gml", IsNullable=false)]
    public class BagType : AbstractGMLType {
        
        private AssociationType[] memberField;
        
        private object[] membersField;
        
        [XmlElement("member", Order=0)]
        public AssociationType[] member {
            get {
                return this.memberField;
            }
            set {
                this.memberField = value;
            }
        }
        
        [XmlArray(Order=1)]
        [XmlArrayItem("_Object", IsNullable=false)]
        public object[] members {
            get {
                return this.membersField;
            }
            set {
                this.membersField = value;
            }
        }
        
        public bool memberSpecified {
            get {
                return !object.Equals(this.memberField, null);
            }
        }
        
        public bool membersSpecified {
            get {
                return !object.Equals(this.membersField, null);
            }
        }
    }
}
