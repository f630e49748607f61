namespace Alrinor.Sprout.Data.InframodelXml.V300 {
    using System;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum InframodelElliPipeMaterialType {

        /// <remarks/>
        puu,

        /// <remarks/>
        tiili,

        /// <remarks/>
        kivi,

        /// <remarks/>
        valurauta,

        /// <remarks/>
        teras,

        /// <remarks/>
        muovi,

        /// <remarks/>
        Betoni,

        /// <remarks/>
        muuMateriaali,

        /// <remarks/>
        alumiini,

        /// <remarks/>
        kupari,

        /// <remarks/>
        lyijy,

        /// <remarks/>
        haponkestavaTeras,

        /// <remarks/>
        ruostumatonTeras,

        /// <remarks/>
        harmaavalurauta,

        /// <remarks/>
        pallografiittivalurauta,

        /// <remarks/>
        asbestisementti,

        /// <remarks/>
        lasitettuSavi,

        /// <remarks/>
        PEH,

        /// <remarks/>
        PEL,

        /// <remarks/>
        PEM,

        /// <remarks/>
        PVC,

        /// <remarks/>
        lujitemuovi,

        /// <remarks/>
        kumi,

        /// <remarks/>
        bitumi,

        /// <remarks/>
        PE,

        /// <remarks/>
        maali,

        /// <remarks/>
        unknown,

        /// <remarks/>
        undefined,

        /// <remarks/>
        other,
    }
}
