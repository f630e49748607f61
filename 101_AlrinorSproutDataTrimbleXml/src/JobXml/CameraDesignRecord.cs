using System;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public class CameraDesignRecord {
        private string typeField;
        private uint heightPixelsField;
        private uint widthPixelsField;
        private double pixelSizeField;
        private lensModelType lensModelField;
        private double nominalFocalLengthField;
        private bool nominalFocalLengthFieldSpecified;
        private string idField;
        private System.DateTime timeStampField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uint HeightPixels {
            get {
                return this.heightPixelsField;
            }
            set {
                this.heightPixelsField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uint WidthPixels {
            get {
                return this.widthPixelsField;
            }
            set {
                this.widthPixelsField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double PixelSize {
            get {
                return this.pixelSizeField;
            }
            set {
                this.pixelSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public lensModelType LensModel {
            get {
                return this.lensModelField;
            }
            set {
                this.lensModelField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double NominalFocalLength {
            get {
                return this.nominalFocalLengthField;
            }
            set {
                this.nominalFocalLengthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NominalFocalLengthSpecified {
            get {
                return this.nominalFocalLengthFieldSpecified;
            }
            set {
                this.nominalFocalLengthFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        public bool TypeSpecified => !object.Equals(this.typeField, null);
        public bool HeightPixelsSpecified => !object.Equals(this.heightPixelsField, null);
        public bool WidthPixelsSpecified => !object.Equals(this.widthPixelsField, null);
        public bool PixelSizeSpecified => !object.Equals(this.pixelSizeField, null);
        public bool LensModelSpecified => !object.Equals(this.lensModelField, null);

        public bool TimeStampSpecified => !object.Equals(this.timeStampField, null);
        public CameraDesignRecord() {
        }
    }
}
