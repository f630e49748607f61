using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311
{
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/gml")]
    [XmlRoot(Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [Serializable]
    public class TinTypeControlPoint
    {

        private object itemField;

        [XmlElement("posList", typeof(DirectPositionListType), Order = 0)]
        [XmlElement("pos", typeof(DirectPositionType), Order = 0)]
        [XmlElement("pointProperty", typeof(PointPropertyType), Order = 0)]
        public object Item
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

        public bool ItemSpecified
        {
            get
            {
                return !object.Equals(this.itemField, null);
            }
        }
    }
}
