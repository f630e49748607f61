using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    /// <remarks/>
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.0")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
    public class Line
    {
        private PointType startField;

        private PointType endField;

        private FeatureType[] featureField;

        private string descField;

        private double dirField;

        private double lengthField;

        private string nameField;

        private double staStartField;

        private stateType stateField;

        private bool stateFieldSpecified;

        private string oIDField;

        private string noteField;

        /// <remarks/>
        [XmlElement(Order = 0)]
        public PointType Start
        {
            get
            {
                return this.startField;
            }
            set
            {
                this.startField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 1)]
        public PointType End
        {
            get
            {
                return this.endField;
            }
            set
            {
                this.endField = value;
            }
        }

        /// <remarks/>
        [XmlElement("Feature", Order = 2)]
        public FeatureType[] Feature
        {
            get
            {
                return this.featureField;
            }
            set
            {
                this.featureField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string desc
        {
            get
            {
                return this.descField;
            }
            set
            {
                this.descField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public double dir
        {
            get
            {
                return this.dirField;
            }
            set
            {
                this.dirField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public double length
        {
            get
            {
                return this.lengthField;
            }
            set
            {
                this.lengthField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public double staStart
        {
            get
            {
                return this.staStartField;
            }
            set
            {
                this.staStartField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public stateType state
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool stateSpecified
        {
            get
            {
                return this.stateFieldSpecified;
            }
            set
            {
                this.stateFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string oID
        {
            get
            {
                return this.oIDField;
            }
            set
            {
                this.oIDField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string note
        {
            get
            {
                return this.noteField;
            }
            set
            {
                this.noteField = value;
            }
        }

        /// <remarks/>
        public bool StartSpecified => !Equals(this.startField, null);

        /// <remarks/>
        public bool EndSpecified => !Equals(this.endField, null);

        /// <remarks/>
        public bool FeatureSpecified => !Equals(this.featureField, null);

        /// <remarks/>
        public bool descSpecified => !Equals(this.descField, null);

        /// <remarks/>
        public bool dirSpecified => !Equals(this.dirField, null);

        /// <remarks/>
        public bool lengthSpecified => !Equals(this.lengthField, null);

        /// <remarks/>
        public bool nameSpecified => !Equals(this.nameField, null);

        /// <remarks/>
        public bool staStartSpecified => !Equals(this.staStartField, null);

        /// <remarks/>
        public bool oIDSpecified => !Equals(this.oIDField, null);

        /// <remarks/>
        public bool noteSpecified => !Equals(this.noteField, null);
    }
}
