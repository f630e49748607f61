/*
 * Extends PointType with one codeSet string attribute, stored in a private backing field; all
 * other point data comes from the base type.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    [DesignerCategory("code")]
    public class CgPoint : PointType
    {

        /// <summary>
        /// Backing store for codeSet, read and written without checks, so null leaves the attribute
        /// out of the output.
        /// </summary>
        private string codeSetField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeSet {
            get {
                return this.codeSetField;
            }
            set {
                this.codeSetField = value;
            }
        }
    }
}
