namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationCOGOTraverse : COGOCommon {
        private double cOGOTraverseDirectionField;
        private bool cOGOTraverseDirectionFieldSpecified;
        private double cOGOTraverseHzDistField;
        private bool cOGOTraverseHzDistFieldSpecified;
        private double cOGOTraverseOffsetField;
        private bool cOGOTraverseOffsetFieldSpecified;
        private string cOGOTraverseQuadrantField;
        private string cOGOTraverseFromPointIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOTraverseDirection
        {
            get
            {
                return this.cOGOTraverseDirectionField;
            }
            set
            {
                this.cOGOTraverseDirectionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOTraverseDirectionSpecified
        {
            get
            {
                return this.cOGOTraverseDirectionFieldSpecified;
            }
            set
            {
                this.cOGOTraverseDirectionFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOTraverseHzDist
        {
            get
            {
                return this.cOGOTraverseHzDistField;
            }
            set
            {
                this.cOGOTraverseHzDistField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOTraverseHzDistSpecified
        {
            get
            {
                return this.cOGOTraverseHzDistFieldSpecified;
            }
            set
            {
                this.cOGOTraverseHzDistFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOTraverseOffset
        {
            get
            {
                return this.cOGOTraverseOffsetField;
            }
            set
            {
                this.cOGOTraverseOffsetField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOTraverseOffsetSpecified
        {
            get
            {
                return this.cOGOTraverseOffsetFieldSpecified;
            }
            set
            {
                this.cOGOTraverseOffsetFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOTraverseQuadrant
        {
            get
            {
                return this.cOGOTraverseQuadrantField;
            }
            set
            {
                this.cOGOTraverseQuadrantField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOTraverseFromPointID
        {
            get
            {
                return this.cOGOTraverseFromPointIDField;
            }
            set
            {
                this.cOGOTraverseFromPointIDField = value;
            }
        }
    }
}
