/*
 * Binds a PlanFeature element and only its planFeatType attribute; all other content is skipped
 * when read.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
    public class PlanFeature
    {

        /// <summary>
        /// Stores planFeatType as free text rather than an enum, so any string is read and written
        /// unchanged, and a null value omits the attribute.
        /// </summary>
        private string planFeatTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string planFeatType {
            get {
                return this.planFeatTypeField;
            }
            set {
                this.planFeatTypeField = value;
            }
        }
    }
}
