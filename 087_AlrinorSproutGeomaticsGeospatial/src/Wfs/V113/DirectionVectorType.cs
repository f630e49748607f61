namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    public class DirectionVectorType {
        private object[] itemsField;

        private ItemsChoiceType9[] itemsElementNameField;

        [XmlElement("horizontalAngle", typeof(AngleType), Order=0)]
        [XmlElement("vector", typeof(VectorType), Order=0)]
        [XmlElement("verticalAngle", typeof(AngleType), Order=0)]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [XmlElement("ItemsElementName", Order=1)]
        [XmlIgnore()]
        public ItemsChoiceType9[] ItemsElementName {

            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }

        public bool ItemsElementNameSpecified {
            get {
                return !object.Equals(this.itemsElementNameField, null);
            }
        }
    }
}
