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
    public class DerivedUnitType : UnitDefinitionType
    {
        private DerivationUnitTermType[] derivationUnitTermField;

        [System.Xml.Serialization.XmlElementAttribute("derivationUnitTerm", Order = 0)]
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

        public bool derivationUnitTermSpecified
        {
            get
            {
                return !object.Equals(this.derivationUnitTermField, null);
            }
        }
    }
}
