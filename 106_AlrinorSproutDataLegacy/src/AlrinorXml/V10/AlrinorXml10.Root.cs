/*
 * Maps the V10 document onto XmlSerializer classes. The AlrinorXml root holds one sensor system
 * and one job. The job's Items array keeps its mixed child elements in file order, with each
 * element name choosing the runtime type, and the root's Items returns that same array without
 * copying it. Corrections and the enums carry the attribute values, and each enum member is
 * spelled exactly as its attribute text.
 */
namespace Alrinor.Sprout.Data.Legacy.AlrinorXml.V10 {
    using System.Xml.Serialization;

    // The AlrinorXml 1.0 root, job, application, sensor system and correction types and the
    // simple types of the schema, written from their use by the importer and the other V10 classes.

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0", IsNullable=false)]
    public class AlrinorXml {

        /// <summary>
        /// Sensorsystem and Job are single elements, and either stays null when missing. When Job
        /// is missing, the root Items returns null rather than an empty array.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Sensorsystem")]
        public AlrinorXmlSensorsystem Sensorsystem { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Job")]
        public AlrinorXmlJob Job { get; set; }

        /// <summary>The job's stations, measurements, codes and points in file order (the total station import reads them here).</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public object[] Items { get { return this.Job == null ? null : this.Job.Items; } }

        /// <summary>The program that wrote the file and the kind of its data (a <see cref="coordinateSourceType"/> name).</summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Source { get; set; }
    }

    /// <summary>
    /// All three are string attributes, so missing ones read as null and their text is never
    /// checked against a list of allowed values.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public class AlrinorXmlSensorsystem {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SensorId { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Model { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Sensortype { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public class AlrinorXmlJob {

        /// <summary>
        /// Each element name fixes the type that is read, and each object's type fixes the name
        /// that is written; an item of any other type makes writing throw. The Corrections element
        /// here maps to AlrinorXmlJobCorrections, not to the Corrections class below.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Application", typeof(AlrinorXmlJobApplication))]
        [System.Xml.Serialization.XmlElementAttribute("Corrections", typeof(AlrinorXmlJobCorrections))]
        [System.Xml.Serialization.XmlElementAttribute("TpsStation", typeof(AlrinorXmlJobTpsStation))]
        [System.Xml.Serialization.XmlElementAttribute("TpsMeasurement", typeof(AlrinorXmlJobTpsMeasurement))]
        [System.Xml.Serialization.XmlElementAttribute("Code", typeof(AlrinorXmlJobCode))]
        [System.Xml.Serialization.XmlElementAttribute("Point", typeof(AlrinorXmlJobPoint))]
        public object[] Items { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get; set; }

        /// <summary>
        /// This is read as an XML date-time. TimeOfCreationSpecified is set only when the attribute
        /// is present, and the time is written only while that flag is true, so setting the time
        /// alone writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeOfCreation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeOfCreationSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Comment1 { get; set; }

        /// <summary>
        /// The setter discards whatever the serializer assigns, so the flag always follows
        /// Comment1: the attribute is written when Comment1 is not null and omitted when it is
        /// null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Comment1Specified { get { return this.Comment1 != null; } set { } }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Comment2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Comment2Specified { get { return this.Comment2 != null; } set { } }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public class AlrinorXmlJobApplication {

        /// <summary>
        /// These names also occur under other parents but map to other types here: Corrections maps
        /// to AlrinorXmlJobApplicationCorrections and Code maps to
        /// AlrinorXmlJobApplicationLineCode.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Line", typeof(AlrinorXmlJobApplicationLine))]
        [System.Xml.Serialization.XmlElementAttribute("Corrections", typeof(AlrinorXmlJobApplicationCorrections))]
        [System.Xml.Serialization.XmlElementAttribute("Code", typeof(AlrinorXmlJobApplicationLineCode))]
        [System.Xml.Serialization.XmlElementAttribute("Station", typeof(AlrinorXmlJobApplicationLineStation))]
        [System.Xml.Serialization.XmlElementAttribute("SetOutResult", typeof(AlrinorXmlJobApplicationSetOutResult))]
        [System.Xml.Serialization.XmlElementAttribute("Measurement", typeof(AlrinorXmlJobApplicationMeasurement))]
        [System.Xml.Serialization.XmlElementAttribute("MeasureMode", typeof(AlrinorXmlJobApplicationMeasureMode))]
        [System.Xml.Serialization.XmlElementAttribute("Point", typeof(AlrinorXmlJobApplicationPoint))]
        public object[] Items { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public class Corrections {

        /// <summary>
        /// These assignments match the DefaultValue attributes below. The serializer omits an
        /// attribute whose value equals its DefaultValue, so Off is never written, and a missing
        /// attribute reads back as Off only because the constructor set it. Without these lines a
        /// missing attribute would read as Yes, the enum's zero value.
        /// </summary>
        public Corrections() {
            this.EarthCurvatureCorrection = boolType.Off;
            this.EarthRefraction = boolType.Off;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(boolType.Off)]
        public boolType EarthCurvatureCorrection { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(boolType.Off)]
        public boolType EarthRefraction { get; set; }

        /// <summary>
        /// This has no default and no Specified flag, so a missing attribute reads as 0 and the
        /// value is always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CollimationError { get; set; }
    }

    /// <summary>
    /// Attribute text must equal a member name exactly; any other text, such as "true" or a
    /// lower-case "yes", makes reading throw. Yes, No, On and Off are four separate values.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public enum boolType { Yes, No, On, Off }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public enum pointType { Fixed, UserEntered, Measured, Adjusted, Invalid }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public enum measurementType { B1, B2, F1, F2, Intermediate, SetOut, MeasureOnly }

    /// <summary>
    /// As with every enum here, the member spelling is the text that is read and written, so
    /// renaming a member changes which attribute values load.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public enum measurementSourceType { Measured, Probagated, UserEntered }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public enum setOutResultType { DeltaH, DeltadH, Distance }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public enum measureModeType { Single, Mean, MeanS, Median, RepeatSingle, Track }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public enum fieldOfViewSectionType {
        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item,
    }

    /// <summary>
    /// The root's Source is declared as a string, so its text is not checked against these names
    /// when a file is read.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public enum coordinateSourceType { XmlLevel, GsiLevel, XmlTps, GsiTps, GsiPoint }
}
