namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V110
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Geomatics.Geospatial.Wms.V107;

    /// <remarks/>
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public class DCPType {
    
        private object[] hTTPField;
    
        /// <remarks/>
        [XmlArrayItemAttribute("Post", typeof(Post), IsNullable=false)]
        [XmlArrayItemAttribute("Get", typeof(Get), IsNullable=false)]
        [XmlArrayAttribute(Order=0)]
        public object[] HTTP {
            get {
                return this.hTTPField;
            }
            set {
                this.hTTPField = value;
            }
        }
    }

    /// <remarks/>
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public class Get {
    
        private OnlineResource onlineResourceField;
    
        /// <remarks/>
        [XmlElementAttribute(Order=0)]
        public OnlineResource OnlineResource {
            get {
                return this.onlineResourceField;
            }
            set {
                this.onlineResourceField = value;
            }
        }
    }

    /// <remarks/>
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public class Post {
    
        private OnlineResource onlineResourceField;
    
        /// <remarks/>
        [XmlElementAttribute(Order=0)]
        public OnlineResource OnlineResource {
            get {
                return this.onlineResourceField;
            }
            set {
                this.onlineResourceField = value;
            }
        }
    }
}
