using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311
{
    [XmlRoot(Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [XmlInclude(typeof(GraphStyleType))]
    [XmlInclude(typeof(LabelStyleType))]
    [XmlInclude(typeof(GeometryStyleType))]
    [XmlInclude(typeof(TopologyStyleType))]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class BaseStyleDescriptorType : AbstractGMLType
    {

        private ScaleType spatialResolutionField;

        private StyleVariationType[] styleVariationField;

        private animateType[] animateField;

        private animateMotionType[] animateMotionField;

        private animateColorType[] animateColorField;

        private setType[] setField;

        public BaseStyleDescriptorType()
        {
            this.spatialResolutionField = new ScaleType();
        }

        [XmlElement(Order = 0)]
        public ScaleType spatialResolution
        {
            get
            {
                return spatialResolutionField;
            }
            set
            {
                spatialResolutionField = value;
            }
        }

        [XmlElement("styleVariation", Order = 1)]
        public StyleVariationType[] styleVariation
        {
            get
            {
                return styleVariationField;
            }
            set
            {
                styleVariationField = value;
            }
        }

        [XmlElement("animate", Namespace = "http://www.w3.org/2001/SMIL20/", Order = 2)]
        public animateType[] animate
        {
            get
            {
                return animateField;
            }
            set
            {
                animateField = value;
            }
        }

        [XmlElement("animateMotion", Namespace = "http://www.w3.org/2001/SMIL20/", Order = 3)]
        public animateMotionType[] animateMotion
        {
            get
            {
                return animateMotionField;
            }
            set
            {
                animateMotionField = value;
            }
        }

        [XmlElement("animateColor", Namespace = "http://www.w3.org/2001/SMIL20/", Order = 4)]
        public animateColorType[] animateColor
        {
            get
            {
                return animateColorField;
            }
            set
            {
                animateColorField = value;
            }
        }

        [XmlElement("set", Namespace = "http://www.w3.org/2001/SMIL20/", Order = 5)]
        public setType[] set
        {
            get
            {
                return setField;
            }
            set
            {
                setField = value;
            }
        }

        public bool spatialResolutionSpecified
        {
            get
            {
                return !object.Equals(this.spatialResolutionField, null) && (this.spatialResolutionField.uomSpecified || this.spatialResolutionField.Value != 0);
            }
        }

        public bool styleVariationSpecified
        {
            get
            {
                return !object.Equals(this.styleVariationField, null);
            }
        }

        public bool animateSpecified
        {
            get
            {
                return !object.Equals(this.animateField, null);
            }
        }

        public bool animateMotionSpecified
        {
            get
            {
                return !object.Equals(this.animateMotionField, null);
            }
        }

        public bool animateColorSpecified
        {
            get
            {
                return !object.Equals(this.animateColorField, null);
            }
        }

        public bool setSpecified
        {
            get
            {
                return !object.Equals(this.setField, null);
            }
        }
    }

    [XmlRoot("measure", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [XmlInclude(typeof(AreaType))]
    [XmlInclude(typeof(VolumeType))]
    [XmlInclude(typeof(TimeType))]
    [XmlInclude(typeof(GridLengthType))]
    [XmlInclude(typeof(LengthType))]
    [XmlInclude(typeof(ScaleType))]
    [XmlInclude(typeof(SpeedType))]
    [XmlInclude(typeof(AngleType))]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class MeasureType
    {

        private string uomField;

        private double valueField;

        [XmlAttribute(DataType = "anyURI")]
        public string uom
        {
            get
            {
                return uomField;
            }
            set
            {
                uomField = value;
            }
        }

        [XmlText()]
        public double Value
        {
            get
            {
                return valueField;
            }
            set
            {
                valueField = value;
            }
        }

        public bool uomSpecified
        {
            get
            {
                return !object.Equals(this.uomField, null);
            }
        }

        public bool ValueSpecified
        {
            get
            {
                return !object.Equals(this.valueField, null);
            }
        }
    }

    [XmlRoot(Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class ScaleType : MeasureType
    {
    }

    [XmlRoot(Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class AngleType : MeasureType
    {
    }

    [XmlRoot(Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class SpeedType : MeasureType
    {
    }

    [XmlRoot(Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class VolumeType : MeasureType
    {
    }

    [XmlRoot(Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class AreaType : MeasureType
    {
    }

    [XmlRoot(Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class GridLengthType : MeasureType
    {
    }

    [XmlRoot(Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class TimeType : MeasureType
    {
    }

    [XmlRoot(Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class LengthType : MeasureType
    {
    }

    [XmlRoot(Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class StyleVariationType
    {

        private string stylePropertyField;

        private string featurePropertyRangeField;

        private string valueField;

        [XmlAttribute()]
        public string styleProperty
        {
            get
            {
                return stylePropertyField;
            }
            set
            {
                stylePropertyField = value;
            }
        }

        [XmlAttribute()]
        public string featurePropertyRange
        {
            get
            {
                return featurePropertyRangeField;
            }
            set
            {
                featurePropertyRangeField = value;
            }
        }

        [XmlText()]
        public string Value
        {
            get
            {
                return valueField;
            }
            set
            {
                valueField = value;
            }
        }

        public bool stylePropertySpecified
        {
            get
            {
                return !object.Equals(this.stylePropertyField, null);
            }
        }

        public bool featurePropertyRangeSpecified
        {
            get
            {
                return !object.Equals(this.featurePropertyRangeField, null);
            }
        }

        public bool ValueSpecified
        {
            get
            {
                return !object.Equals(this.valueField, null);
            }
        }
    }
}
