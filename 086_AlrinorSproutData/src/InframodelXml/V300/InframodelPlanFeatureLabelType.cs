namespace Alrinor.Sprout.Data.InframodelXml.V300 {
    using System;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum InframodelPlanFeatureLabelType {

        /// <remarks/>
        Tyyppi,

        /// <remarks/>
        Materiaali,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Kaiteen tyyppi")]
        Kaiteentyyppi,

        /// <remarks/>
        Pinnoite,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Meluvallin tyyppi")]
        Meluvallintyyppi,

        /// <remarks/>
        Törmäyskestävyysluokka,

        /// <remarks/>
        Joustovara,

        /// <remarks/>
        Lujuusluokka,

        /// <remarks/>
        Pylväsväli,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Kaiteen korkeus")]
        Kaiteenkorkeus,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Johteen korkeus")]
        Johteenkorkeus,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Jalustan korkeus")]
        Jalustankorkeus,

        /// <remarks/>
        infraCoding,

        /// <remarks/>
        infraCodingDesc,

        /// <remarks/>
        proprietaryInfraCoding,

        /// <remarks/>
        proprietaryInfraCodingDesc,
    }
}
