/*
 * Names the angle choices of HeXML 1.3. Each is written exactly as spelled.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
    public enum AngleChoiceType
    {
        /// <summary>
        /// This member has value 0, the default of any unset field of this type.
        /// </summary>
        gamma,
        alpha,
        right,
    }
}
