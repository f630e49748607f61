using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class TopoPointSettings
    {

        private TopoPointSettingsMeasurement measurementField;

        private TopoPointSettingsPointOptions pointOptionsField;

        private TopoPointSettingsTilt tiltField;


        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TopoPointSettingsMeasurement Measurement
        {
            get
            {
                return this.measurementField;
            }
            set
            {
                this.measurementField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TopoPointSettingsPointOptions PointOptions
        {
            get
            {
                return this.pointOptionsField;
            }
            set
            {
                this.pointOptionsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TopoPointSettingsTilt Tilt
        {
            get
            {
                return this.tiltField;
            }
            set
            {
                this.tiltField = value;
            }
        }
        public bool MeasurementSpecified
        {
            get
            {
                return !object.Equals(this.measurementField, null);
            }
        }
        
        public bool PointOptionsSpecified
        {
            get
            {
                return !object.Equals(this.pointOptionsField, null);
            }
        }
        
        public bool TiltSpecified
        {
            get
            {
                return !object.Equals(this.tiltField, null);
            }
        }
    }

}
