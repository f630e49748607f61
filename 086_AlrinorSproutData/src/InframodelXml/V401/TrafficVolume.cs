using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V401
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
    public class TrafficVolume
    {
        private object[] itemsField;

        [XmlElement("DailyTrafficVolume", typeof(DailyTrafficVolume), Order = 0)]
        [XmlElement("DesignHour", typeof(DesignHour), Order = 0)]
        [XmlElement("Feature", typeof(Feature), Order = 0)]
        [XmlElement("PeakHour", typeof(PeakHour), Order = 0)]
        public object[] Items
        {
            get
            {
                return itemsField;
            }
            set
            {
                itemsField = value;
            }
        }

        public bool ItemsSpecified => !Equals(itemsField, null);
    }
}
