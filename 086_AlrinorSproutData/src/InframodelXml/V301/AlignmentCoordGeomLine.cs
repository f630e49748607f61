using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V301
{
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
    public class AlignmentCoordGeomLine
    {
        private PointType startField;

        private PointType endField;

        private AlignmentCoordGeomLineFeature[] featureField;

        private string descField;

        private double dirField;

        private bool dirFieldSpecified;

        private double lengthField;

        private bool lengthFieldSpecified;

        private string nameField;

        private double staStartField;

        private bool staStartFieldSpecified;

        private stateType stateField;

        private bool stateFieldSpecified;

        private string oIDField;

        private string noteField;

        public AlignmentCoordGeomLine()
        {
            startField = new PointType();
            endField = new PointType();
        }

        [XmlElement(Order = 0)]
        public PointType Start
        {
            get
            {
                return startField;
            }
            set
            {
                startField = value;
            }
        }

        [XmlElement(Order = 1)]
        public PointType End
        {
            get
            {
                return endField;
            }
            set
            {
                endField = value;
            }
        }

        [XmlElement("Feature", Order = 2)]
        public AlignmentCoordGeomLineFeature[] Feature
        {
            get
            {
                return featureField;
            }
            set
            {
                featureField = value;
            }
        }

        [XmlAttribute]
        public string desc
        {
            get
            {
                return descField;
            }
            set
            {
                descField = value;
            }
        }

        [XmlAttribute]
        public double dir
        {
            get
            {
                return dirField;
            }
            set
            {
                dirField = value;
            }
        }

        [XmlIgnore]
        public bool dirSpecified
        {
            get
            {
                return dirFieldSpecified;
            }
            set
            {
                dirFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double length
        {
            get
            {
                return lengthField;
            }
            set
            {
                lengthField = value;
            }
        }

        [XmlIgnore]
        public bool lengthSpecified
        {
            get
            {
                return lengthFieldSpecified;
            }
            set
            {
                lengthFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public string name
        {
            get
            {
                return nameField;
            }
            set
            {
                nameField = value;
            }
        }

        [XmlAttribute]
        public double staStart
        {
            get
            {
                return staStartField;
            }
            set
            {
                staStartField = value;
            }
        }

        [XmlIgnore]
        public bool staStartSpecified
        {
            get
            {
                return staStartFieldSpecified;
            }
            set
            {
                staStartFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public stateType state
        {
            get
            {
                return stateField;
            }
            set
            {
                stateField = value;
            }
        }

        [XmlIgnore]
        public bool stateSpecified
        {
            get
            {
                return stateFieldSpecified;
            }
            set
            {
                stateFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public string oID
        {
            get
            {
                return oIDField;
            }
            set
            {
                oIDField = value;
            }
        }

        [XmlAttribute]
        public string note
        {
            get
            {
                return noteField;
            }
            set
            {
                noteField = value;
            }
        }

        public bool StartSpecified => !object.Equals(startField, null);

        public bool EndSpecified => !object.Equals(endField, null);

        public bool FeatureSpecified => !object.Equals(featureField, null);

        public bool descSpecified => !object.Equals(descField, null);

        public bool nameSpecified => !object.Equals(nameField, null);

        public bool oIDSpecified => !object.Equals(oIDField, null);

        public bool noteSpecified => !object.Equals(noteField, null);
    }
}
