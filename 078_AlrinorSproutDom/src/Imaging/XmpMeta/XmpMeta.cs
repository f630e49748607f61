namespace Alrinor.Sprout.Dom.Imaging.XmpMeta {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="adobe:ns:meta/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="adobe:ns:meta/", IsNullable=false, ElementName="xmpmeta")]
    public class XmpMeta {

        private static global::System.Xml.Serialization.XmlSerializer serializer;

        private static global::System.Xml.Serialization.XmlSerializerNamespaces xmlSerializerNamespaces;

        private static global::System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new global::System.Xml.Serialization.XmlSerializer(typeof(XmpMeta));
                }
                return serializer;
            }
        }

        private static global::System.Xml.Serialization.XmlSerializerNamespaces XmlSerializerNamespaces {
            get {
                if ((xmlSerializerNamespaces == null)) {
                    xmlSerializerNamespaces = new global::System.Xml.Serialization.XmlSerializerNamespaces();
                    xmlSerializerNamespaces.Add("midas", "http://www.vendor.example/Midas/midasAttributes/1.0/");
                    xmlSerializerNamespaces.Add("alrinor", "http://www.vendor.example/Midas/alrinorMidasAttributes/1.0/");
                    xmlSerializerNamespaces.Add("tiff", "http://ns.adobe.com/tiff/1.0/");
                    xmlSerializerNamespaces.Add("exif", "http://ns.adobe.com/exif/1.0/");
                    xmlSerializerNamespaces.Add("aux", "http://ns.adobe.com/exif/1.0/aux/");
                    xmlSerializerNamespaces.Add("xmpMM", "http://ns.adobe.com/xap/1.0/mm/");
                }
                return xmlSerializerNamespaces;
            }
        }

        public string Serialize() {
            var serializer = Serializer;
            var xmlSerializerNamespaces = XmlSerializerNamespaces;
            var mStream = new global::System.IO.MemoryStream();
            try {
                using (var reader = new global::System.IO.StreamReader(mStream)) {
                    serializer.Serialize(mStream, this, xmlSerializerNamespaces);
                    mStream.Seek(0, global::System.IO.SeekOrigin.Begin);
                    return reader.ReadToEnd();
                }
            } finally {
                mStream.Dispose();
            }
        }

        public global::System.Xml.Linq.XElement ToXElement() {
            var serializer = Serializer;
            var xmlSerializerNamespaces = XmlSerializerNamespaces;
            var r = new global::System.Xml.Linq.XDocument();
            using (var writer = r.CreateWriter()) {
                serializer.Serialize(writer, this, xmlSerializerNamespaces);
            }

            return r.Root;
        }

        private RDF rDFField;

        public XmpMeta() {
            this.rDFField = new RDF();
        }

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.w3.org/1999/02/22-rdf-syntax-ns#")]
        public RDF RDF {
            get {
                return this.rDFField;
            }
            set {
                this.rDFField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.w3.org/1999/02/22-rdf-syntax-ns#")]
    public class RDF {

        private RDFDescription descriptionField;

        public RDF() {
            this.descriptionField = new RDFDescription();
        }

        public RDFDescription Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
}
