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
    public class ConventionalUnitType : UnitDefinitionType
    {
        private ConversionToPreferredUnitType itemField;

        private ItemChoiceType itemElementNameField;

        private DerivationUnitTermType[] derivationUnitTermField;

        [System.Xml.Serialization.XmlElementAttribute("conversionToPreferredUnit", typeof(ConversionToPreferredUnitType), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("roughConversionToPreferredUnit", typeof(ConversionToPreferredUnitType), Order = 0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public ConversionToPreferredUnitType Item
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

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName
        {
            get
            {
                return this.itemElementNameField;
            }
            set
            {
                this.itemElementNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("derivationUnitTerm", Order = 2)]
        public DerivationUnitTermType[] derivationUnitTerm
        {
            get
            {
                return this.derivationUnitTermField;
            }
            set
            {
                this.derivationUnitTermField = value;
            }
        }

        public bool ItemSpecified
        {
            get
            {
                return !object.Equals(this.itemField, null);
            }
        }

        public bool ItemElementNameSpecified
        {
            get
            {
                return !object.Equals(this.itemElementNameField, null);
            }
        }

        public bool derivationUnitTermSpecified
        {
            get
            {
                return !object.Equals(this.derivationUnitTermField, null);
            }
        }
    }
}
