using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using sp = Alrinor.Sprout.Data.LandXml.HeXml.V18;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.garrolor.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.garrolor.com/schema/HeXML-1.8", IsNullable = true)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(COGOLineArcSegmentationCommon))]
    public class COGOCommon : ApplicationType
    {

        private string cOGOTaskField;

        private string cOGOSubTaskField;

        private string cOGOMethodField;

        private string cOGOCoordSourceField;

        private string cOGOComputedPointIDField;

        private DistanceKindType cOGODistanceKindField;

        private bool cOGODistanceKindFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOTask
        {
            get
            {
                return this.cOGOTaskField;
            }
            set
            {
                this.cOGOTaskField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOSubTask
        {
            get
            {
                return this.cOGOSubTaskField;
            }
            set
            {
                this.cOGOSubTaskField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOMethod
        {
            get
            {
                return this.cOGOMethodField;
            }
            set
            {
                this.cOGOMethodField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOCoordSource
        {
            get
            {
                return this.cOGOCoordSourceField;
            }
            set
            {
                this.cOGOCoordSourceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOComputedPointID
        {
            get
            {
                return this.cOGOComputedPointIDField;
            }
            set
            {
                this.cOGOComputedPointIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DistanceKindType COGODistanceKind
        {
            get
            {
                return this.cOGODistanceKindField;
            }
            set
            {
                this.cOGODistanceKindField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGODistanceKindSpecified
        {
            get
            {
                return this.cOGODistanceKindFieldSpecified;
            }
            set
            {
                this.cOGODistanceKindFieldSpecified = value;
            }
        }
    }

}
