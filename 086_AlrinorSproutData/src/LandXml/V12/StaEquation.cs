namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    [DesignerCategory("code")]
    public class StaEquation
    {
        [XmlAttribute]
        public double staAhead { get; set; }

        [XmlAttribute]
        public double staBack { get; set; }

        [XmlAttribute]
        public double staInternal { get; set; }

        [XmlAttribute]
        public string desc { get; set; }

        [XmlIgnore]
        public bool staBackSpecified { get; set; }
    }
}
