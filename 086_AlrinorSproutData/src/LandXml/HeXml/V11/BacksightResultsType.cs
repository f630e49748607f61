using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V11
{
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    public partial class BacksightResultsType
    {

        private UseObservations useObsField;

        private string idField;

        private UseKind useKindField;

        private double? deltaHzField;

        private string deltaHzDistField;

        private string deltaHgtField;

        public BacksightResultsType()
        {
            this.useObsField = new UseObservations();
        }

        /// <remarks/>
        public UseObservations UseObs
        {
            get
            {
                return this.useObsField;
            }
            set
            {
                this.useObsField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public UseKind useKind
        {
            get
            {
                return this.useKindField;
            }
            set
            {
                this.useKindField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public double deltaHz
        {
            get
            {
                if ((this.deltaHzField.HasValue == true))
                {
                    return this.deltaHzField.Value;
                }
                else
                {
                    return 0D;
                }
            }
            set
            {
                this.deltaHzField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool deltaHzSpecified
        {
            get
            {
                return this.deltaHzField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.deltaHzField = default;
                }
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string deltaHzDist
        {
            get
            {
                return this.deltaHzDistField;
            }
            set
            {
                this.deltaHzDistField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string deltaHgt
        {
            get
            {
                return this.deltaHgtField;
            }
            set
            {
                this.deltaHgtField = value;
            }
        }
    }
}
