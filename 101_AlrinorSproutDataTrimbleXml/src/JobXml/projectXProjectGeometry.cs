using System;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class symmetrical3DMatrixType {
        private double a00Field;
        private double a01Field;
        private double a02Field;
        private double a11Field;
        private double a12Field;
        private double a22Field;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double A00 {
            get {
                return this.a00Field;
            }
            set {
                this.a00Field = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double A01 {
            get {
                return this.a01Field;
            }
            set {
                this.a01Field = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double A02 {
            get {
                return this.a02Field;
            }
            set {
                this.a02Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double A11 {
            get {
                return this.a11Field;
            }
            set {
                this.a11Field = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double A12 {
            get {
                return this.a12Field;
            }
            set {
                this.a12Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double A22 {
            get {
                return this.a22Field;
            }
            set {
                this.a22Field = value;
            }
        }
        public bool A00Specified => !object.Equals(this.a00Field, null);

        public bool A01Specified => !object.Equals(this.a01Field, null);

        public bool A02Specified => !object.Equals(this.a02Field, null);

        public bool A11Specified => !object.Equals(this.a11Field, null);

        public bool A12Specified => !object.Equals(this.a12Field, null);

        public bool A22Specified => !object.Equals(this.a22Field, null);

        public symmetrical3DMatrixType() {
        }
    }
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class full3DMatrixType {
        private double a00Field;
        private double a01Field;
        private double a02Field;
        private double a10Field;
        private double a11Field;
        private double a12Field;
        private double a20Field;
        private double a21Field;
        private double a22Field;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double A00 {
            get {
                return this.a00Field;
            }
            set {
                this.a00Field = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double A01 {
            get {
                return this.a01Field;
            }
            set {
                this.a01Field = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double A02 {
            get {
                return this.a02Field;
            }
            set {
                this.a02Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double A10 {
            get {
                return this.a10Field;
            }
            set {
                this.a10Field = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double A11 {
            get {
                return this.a11Field;
            }
            set {
                this.a11Field = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double A12 {
            get {
                return this.a12Field;
            }
            set {
                this.a12Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double A20 {
            get {
                return this.a20Field;
            }
            set {
                this.a20Field = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double A21 {
            get {
                return this.a21Field;
            }
            set {
                this.a21Field = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double A22 {
            get {
                return this.a22Field;
            }
            set {
                this.a22Field = value;
            }
        }
        public bool A00Specified => !object.Equals(this.a00Field, null);

        public bool A01Specified => !object.Equals(this.a01Field, null);

        public bool A02Specified => !object.Equals(this.a02Field, null);

        public bool A10Specified => !object.Equals(this.a10Field, null);

        public bool A11Specified => !object.Equals(this.a11Field, null);

        public bool A12Specified => !object.Equals(this.a12Field, null);

        public bool A20Specified => !object.Equals(this.a20Field, null);

        public bool A21Specified => !object.Equals(this.a21Field, null);

        public bool A22Specified => !object.Equals(this.a22Field, null);

        public full3DMatrixType() {
        }
    }
}
