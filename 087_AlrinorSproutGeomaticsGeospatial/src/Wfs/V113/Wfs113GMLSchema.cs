/*
 * Maps GML types to classes for XmlSerializer: a code string with an optional codeSpace URI, a
 * numeric measure with an optional uom URI and its unit subclasses, a base style descriptor
 * holding a scale, style variations and SMIL animation elements, and a style variation of two
 * attributes and text. The XmlInclude attributes on CodeType1, MeasureType and
 * BaseStyleDescriptorType register their subclasses, so the serializer can handle those derived
 * types where a base-typed value is written or read. Each Specified property is read by the
 * serializer to decide whether its matching member is written, and each one is computed from the
 * fields rather than stored. BaseStyleDescriptorType uses a ScaleType for spatialResolution, so
 * that element gets its uom attribute and numeric text from MeasureType.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    // NOTE: This is a result of running xsd over the GML schemas.
    //       It aggregates all GML types required to understand WFS 1.1.0 and generates a single source.
    //       It can then be fed back into the compiler to cut down on the number of output classes.

    /// <remarks/>
    [XmlType(TypeName = "CodeType", Namespace = "http://www.opengis.net/gml"), GeneratedCode("System.Xml", "4.7.2117.0"),
     DebuggerStepThrough]
    [XmlInclude(typeof(VerticalDatumTypeType))]
    [XmlInclude(typeof(PixelInCellType))]
    [XmlInclude(typeof(DerivedCRSTypeType))]
    [Serializable, DesignerCategory("code")]
    public class CodeType1
    {
        /// <summary>
        /// Null means no codeSpace attribute, because codeSpaceSpecified reads this field; setting
        /// codeSpace to null is therefore the only way to drop the attribute.
        /// </summary>
        private string codeSpaceField;

        /// <summary>
        /// Holds the element's text content; ValueSpecified reports false only while this is null.
        /// </summary>
        private string valueField;

        /// <remarks/>
        [XmlAttribute(DataType = "anyURI")]
        public string codeSpace
        {
            get
            {
                return this.codeSpaceField;
            }
            set
            {
                this.codeSpaceField = value;
            }
        }

        /// <remarks/>
        [XmlText]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        /// <remarks/>
        public bool codeSpaceSpecified
        {
            get
            {
                // Only null counts as absent, so an empty string still reports true here.
                return this.codeSpaceField != null;
            }
        }

        /// <remarks/>
        public bool ValueSpecified
        {
            get
            {
                return this.valueField != null;
            }
        }
    }

    /// <remarks/>
    [XmlType(Namespace = "http://www.opengis.net/gml"), GeneratedCode("System.Xml", "4.7.2117.0"),
     DebuggerStepThrough]
    [Serializable, DesignerCategory("code")]
    public class DerivedCRSTypeType : CodeType1
    {
    }

    /// <remarks/>
    [XmlType(Namespace = "http://www.opengis.net/gml"), GeneratedCode("System.Xml", "4.7.2117.0"),
     DebuggerStepThrough]
    [Serializable, DesignerCategory("code")]
    public class VerticalDatumTypeType : CodeType1
    {
    }

    /// <remarks/>
    [XmlType(Namespace = "http://www.opengis.net/gml"), GeneratedCode("System.Xml", "4.7.2117.0"),
     DebuggerStepThrough]
    [Serializable, DesignerCategory("code")]
    public class PixelInCellType : CodeType1
    {
    }

    /// <remarks/>
    [XmlInclude(typeof(GraphStyleType))]
    [XmlInclude(typeof(LabelStyleType))]
    [XmlInclude(typeof(GeometryStyleType))]
    [XmlInclude(typeof(TopologyStyleType))]
    [XmlType(Namespace = "http://www.opengis.net/gml"), GeneratedCode("System.Xml", "4.7.2117.0"),
     DebuggerStepThrough]
    [Serializable, DesignerCategory("code")]
    public class BaseStyleDescriptorType : AbstractGMLType
    {
        /// <summary>
        /// Never null after construction unless the setter assigns null; whether the element is
        /// written depends on spatialResolutionSpecified, which also checks the ScaleType's
        /// contents.
        /// </summary>
        private ScaleType spatialResolutionField;

        /// <summary>
        /// XmlElement on an array writes one element per item with no wrapper element, so a null
        /// array writes nothing and the Specified property reports false; an empty array is
        /// non-null, so it reports true, yet it still yields no elements.
        /// </summary>
        private StyleVariationType[] styleVariationField;

        /// <summary>
        /// This array and the three that follow map to elements in the SMIL namespace given on
        /// their XmlElement attributes, not the GML namespace of the containing type.
        /// </summary>
        private animateType[] animateField;

        private animateMotionType[] animateMotionField;

        private animateColorType[] animateColorField;

        private setType[] setField;

        /// <remarks/>
        public BaseStyleDescriptorType()
        {
            // A ScaleType is created up front, but spatialResolutionSpecified stays false until a
            // uom or a non-zero value is given, so a new style writes no spatialResolution element
            // by default.
            this.spatialResolutionField = new ScaleType();
        }

        /// <summary>
        /// Sets the scale of the style.
        /// Note: since the resulting output is not really scale, it makes more sense to be a ScaleType.
        /// </summary>
        [XmlElement(Order = 0)]
        public ScaleType spatialResolution
        {
            // The Order values 0 to 5 on the six element members fix the sequence in which they
            // are written. XmlSerializer requires Order on every element member of a type once any
            // member uses it, so a new element member here needs an Order too.
            get
            {
                return this.spatialResolutionField;
            }
            set
            {
                // Assigning null makes spatialResolutionSpecified false, so the element is left
                // out rather than written empty.
                this.spatialResolutionField = value;
            }
        }

        /// <summary>
        /// Provide one or more styleVariations to specify an alternate styling.
        /// </summary>
        [XmlElement("styleVariation", Order = 1)]
        public StyleVariationType[] styleVariation
        {
            get
            {
                return this.styleVariationField;
            }
            set
            {
                this.styleVariationField = value;
            }
        }

        /// <summary>
        /// Animate a value in a style.
        /// </summary>
        [XmlElement("animate", Namespace = "http://www.w3.org/2001/SMIL20/", Order = 2)]
        public animateType[] animate
        {
            get
            {
                return this.animateField;
            }
            set
            {
                this.animateField = value;
            }
        }

        /// <summary>
        /// Animate the location of geometry in a style.
        /// </summary>
        [XmlElement("animateMotion", Namespace = "http://www.w3.org/2001/SMIL20/", Order = 3)]
        public animateMotionType[] animateMotion
        {
            get
            {
                return this.animateMotionField;
            }
            set
            {
                this.animateMotionField = value;
            }
        }

        /// <summary>
        /// Animate the color of geometry in a style.
        /// </summary>
        [XmlElement("animateColor", Namespace = "http://www.w3.org/2001/SMIL20/", Order = 4)]
        public animateColorType[] animateColor
        {
            get
            {
                return this.animateColorField;
            }
            set
            {
                this.animateColorField = value;
            }
        }

        /// <summary>
        /// Specify the value of a field in a style.
        /// </summary>
        [XmlElement("set", Namespace = "http://www.w3.org/2001/SMIL20/", Order = 5)]
        public setType[] @set
        {
            // The XML element name comes from the XmlElement attribute, so renaming this property
            // does not change the element it maps to.
            get
            {
                return this.setField;
            }
            set
            {
                this.setField = value;
            }
        }

        /// <remarks/>
        public bool spatialResolutionSpecified
        {
            // These getter-only Specified members follow the XmlSerializer "Specified" pattern.
            // The serializer reads them to decide whether to write each member. Because they have
            // no setter, their state comes only from the field (and, here, whether it has a uom or
            // a value).
            get
            {
                // With the constructor default (uom null, Value 0) this returns false and
                // spatialResolution is skipped. With Value 2.5 and no uom, or with a uom set and
                // Value 0, it returns true. A scale of exactly 0 with no uom therefore looks the
                // same as an unset one and is not written.
                return this.spatialResolutionField != null && (this.spatialResolutionField.uom != null || this.spatialResolutionField.Value != 0);
            }
        }

        /// <remarks/>
        public bool styleVariationSpecified
        {
            get
            {
                // Tests only for null, so an empty array still reports true, as described for the
                // field.
                return this.styleVariationField != null;
            }
        }

        /// <remarks/>
        public bool animateSpecified
        {
            get
            {
                return this.animateField != null;
            }
        }

        /// <remarks/>
        public bool animateMotionSpecified
        {
            get
            {
                return this.animateMotionField != null;
            }
        }

        /// <remarks/>
        public bool animateColorSpecified
        {
            get
            {
                return this.animateColorField != null;
            }
        }

        /// <remarks/>
        public bool setSpecified
        {
            get
            {
                return this.setField != null;
            }
        }
    }

    /// <remarks/>
    [XmlType(Namespace = "http://www.opengis.net/gml"), GeneratedCode("System.Xml", "4.7.2117.0"),
     DebuggerStepThrough]
    [Serializable, DesignerCategory("code")]
    public class ScaleType : MeasureType
    {
    }

    /// <remarks/>
    [XmlInclude(typeof(SpeedType))]
    [XmlInclude(typeof(TimeType))]
    [XmlInclude(typeof(AreaType))]
    [XmlInclude(typeof(VolumeType))]
    [XmlInclude(typeof(ScaleType))]
    [XmlInclude(typeof(LengthType))]
    [XmlInclude(typeof(AngleType))]
    [XmlInclude(typeof(GridLengthType))]
    [XmlType(Namespace = "http://www.opengis.net/gml"), GeneratedCode("System.Xml", "4.7.2117.0"),
     DebuggerStepThrough]
    [Serializable, DesignerCategory("code")]
    public class MeasureType
    {
        /// <summary>
        /// Null leaves out the uom attribute, and the measure is then written as a bare number.
        /// </summary>
        private string uomField;

        /// <summary>
        /// A double has no null state, so 0 is both the default and a valid measure.
        /// </summary>
        private double valueField;

        /// <remarks/>
        [XmlAttribute(DataType = "anyURI")]
        public string uom
        {
            get
            {
                return this.uomField;
            }
            set
            {
                this.uomField = value;
            }
        }

        /// <remarks/>
        [XmlText]
        public double Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        /// <remarks/>
        public bool uomSpecified
        {
            get
            {
                // As with codeSpace, only null suppresses the attribute; an empty string counts as
                // set.
                return this.uomField != null;
            }
        }

        /// <remarks/>
        public bool ValueSpecified
        {
            get
            {
                // Boxing a double never yields null, so this always returns true and the number is
                // always written, 0 included. The zero test in spatialResolutionSpecified is the
                // only place in this code where a 0 measure is treated as unset.
                return !object.Equals(this.valueField, null);
            }
        }
    }

    /// <remarks/>
    [XmlType(Namespace = "http://www.opengis.net/gml"), GeneratedCode("System.Xml", "4.7.2117.0"),
     DebuggerStepThrough]
    [Serializable, DesignerCategory("code")]
    public class AngleType : MeasureType
    {
    }

    /// <remarks/>
    [XmlType(Namespace = "http://www.opengis.net/gml"), GeneratedCode("System.Xml", "4.7.2117.0"),
     DebuggerStepThrough]
    [Serializable, DesignerCategory("code")]
    public class SpeedType : MeasureType
    {
    }

    /// <remarks/>
    [XmlType(Namespace = "http://www.opengis.net/gml"), GeneratedCode("System.Xml", "4.7.2117.0"),
     DebuggerStepThrough]
    [Serializable, DesignerCategory("code")]
    public class VolumeType : MeasureType
    {
    }

    /// <remarks/>
    [XmlType(Namespace = "http://www.opengis.net/gml"), GeneratedCode("System.Xml", "4.7.2117.0"),
     DebuggerStepThrough]
    [Serializable, DesignerCategory("code")]
    public class AreaType : MeasureType
    {
    }

    /// <remarks/>
    [XmlType(Namespace = "http://www.opengis.net/gml"), GeneratedCode("System.Xml", "4.7.2117.0"),
     DebuggerStepThrough]
    [Serializable, DesignerCategory("code")]
    public class GridLengthType : MeasureType
    {
    }

    /// <remarks/>
    [XmlType(Namespace = "http://www.opengis.net/gml"), GeneratedCode("System.Xml", "4.7.2117.0"),
     DebuggerStepThrough]
    [Serializable, DesignerCategory("code")]
    public class TimeType : MeasureType
    {
    }

    /// <remarks/>
    [XmlType(Namespace = "http://www.opengis.net/gml"), GeneratedCode("System.Xml", "4.7.2117.0"),
     DebuggerStepThrough]
    [Serializable, DesignerCategory("code")]
    public class LengthType : MeasureType
    {
    }

    /// <remarks/>
    [XmlType(Namespace = "http://www.opengis.net/gml"), GeneratedCode("System.Xml", "4.7.2117.0"),
     DebuggerStepThrough]
    [Serializable, DesignerCategory("code")]
    public class StyleVariationType
    {
        /// <summary>
        /// The three fields of this type are independent strings with no checks between them, and
        /// each Specified property below tests only its own field for null.
        /// </summary>
        private string stylePropertyField;

        /// <summary>
        /// Kept as a plain string, so this code does not parse or check any range syntax.
        /// </summary>
        private string featurePropertyRangeField;

        /// <summary>
        /// Carried as element text, so a variation can carry attributes with no text, and
        /// ValueSpecified then reports false.
        /// </summary>
        private string valueField;

        /// <remarks/>
        [XmlAttribute]
        public string styleProperty
        {
            get
            {
                return this.stylePropertyField;
            }
            set
            {
                this.stylePropertyField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string featurePropertyRange
        {
            get
            {
                return this.featurePropertyRangeField;
            }
            set
            {
                this.featurePropertyRangeField = value;
            }
        }

        /// <remarks/>
        [XmlText]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        /// <remarks/>
        public bool stylePropertySpecified
        {
            get
            {
                // An empty string counts as present; only null makes this false.
                return this.stylePropertyField != null;
            }
        }

        /// <remarks/>
        public bool featurePropertyRangeSpecified
        {
            get
            {
                // Same null-only rule as stylePropertySpecified, so an empty range string still
                // counts as present.
                return this.featurePropertyRangeField != null;
            }
        }

        /// <remarks/>
        public bool ValueSpecified
        {
            get
            {
                // An empty text value still counts as specified here, so only null separates a
                // variation with no value from one with empty text.
                return this.valueField != null;
            }
        }
    }
}
