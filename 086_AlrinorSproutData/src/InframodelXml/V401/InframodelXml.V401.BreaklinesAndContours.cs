/*
 * Defines XmlSerializer-mapped classes for breaklines, retaining walls and contour sets in the
 * inframodel-4.0.1 namespace. Each public property maps to one XML element, attribute or text
 * node, and each private field only backs a property. A Breakline holds one point list plus
 * BreaklineFeature entries, which carry label/value properties, document references and nested
 * features. A RetWall holds RetWallPnt points, and Contours holds Contour lines, each a 2D point
 * list at one elevation. When writing, the serializer checks each XSpecified property to decide
 * whether member X is emitted: the settable flags must be set by the caller, while the computed
 * ones follow whether the backing field is non-null.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V401
{
    using System = global::System;

    /// <summary>
    /// Breakline element: its single point list is either PntList3D or PntList2D and is carried in
    /// Item, with Feature entries after it and type, description, name and state as attributes.
    /// Order is set on Item and Feature, and XmlSerializer then requires Order on every element
    /// member of the class, so any new element property here needs an Order value too.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class Breakline
    {
        
        /// <summary>
        /// Holds the point list text. Both choice names map to string, so the value alone cannot
        /// show which one it is; only itemElementNameField tells which element was read or will be
        /// written.
        /// </summary>
        private object itemField;
        
        private BreaklineFeature[] featureField;
        
        private breakLineType brkTypeField;
        
        /// <summary>
        /// False by default, so brkType is left out of the output until a caller sets
        /// brkTypeSpecified. This holds even after brkType itself has been assigned.
        /// </summary>
        private bool brkTypeFieldSpecified;
        
        private string descField;
        
        private string nameField;
        
        private stateType stateField;
        
        /// <summary>
        /// Works like brkTypeFieldSpecified, but for the state attribute.
        /// </summary>
        private bool stateFieldSpecified;

        /// <summary>
        /// Selects the element name for Item. Until it is assigned, it holds the enum's default
        /// value.
        /// </summary>
        private ItemChoiceType itemElementNameField;

        /// <summary>
        /// When writing, the element name comes from ItemElementName rather than from the value's
        /// type. When reading, the serializer stores the string in Item and sets ItemElementName to
        /// whichever of the two names appeared. Assigning Item without also assigning
        /// ItemElementName writes the point list under the name that matches the enum's current
        /// value.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("PntList3D", typeof(string), Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute("PntList2D", typeof(string), Order=0)]
        [global::System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps this property out of the XML entirely, so the XmlElement attribute on it
        /// produces no element; the value only steers how Item is named.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("ItemElementName")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("Feature", Order=1)]
        public BreaklineFeature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public breakLineType brkType {
            get {
                return this.brkTypeField;
            }
            set {
                this.brkTypeField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool brkTypeSpecified {
            get {
                return this.brkTypeFieldSpecified;
            }
            set {
                this.brkTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public stateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }

        /// <summary>
        /// These read-only flags make a null member drop out of the output: a null Item, Feature
        /// array, desc or name is not written. An empty but non-null array still reports true.
        /// Callers cannot force the flags, because they follow the fields directly.
        /// </summary>
        public bool ItemSpecified => itemField != null;

        public bool FeatureSpecified => featureField != null;

        public bool descSpecified => descField != null;

        public bool nameSpecified => nameField != null;
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class BreaklineFeature : InframodelAbstractFeatureType
    {
        
        /// <summary>
        /// Feature entry of a breakline. Its elements follow any members inherited from
        /// InframodelAbstractFeatureType, in the order Property, DocFileRef, then nested Feature.
        /// Each array maps to repeated sibling elements with no wrapper element around them.
        /// </summary>
        private BreaklineFeatureProperty[] propertyField;
        
        private DocFileRef[] docFileRefField;
        
        /// <summary>
        /// Nested features use the shared Feature type rather than BreaklineFeature, so their
        /// content is whatever that type maps.
        /// </summary>
        private Feature[] featureField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("Property", Order=0)]
        public BreaklineFeatureProperty[] Property {
            get {
                return this.propertyField;
            }
            set {
                this.propertyField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("DocFileRef", Order=1)]
        public DocFileRef[] DocFileRef {
            get {
                return this.docFileRefField;
            }
            set {
                this.docFileRefField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("Feature", Order=2)]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }

        /// <summary>
        /// Null arrays are omitted when writing; assigning null is how a caller removes a whole
        /// group of child elements.
        /// </summary>
        public bool PropertySpecified => propertyField != null;

        public bool DocFileRefSpecified => docFileRefField != null;

        public bool FeatureSpecified => featureField != null;
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class BreaklineFeatureProperty
    {
        
        /// <summary>
        /// Each Property element carries both its label and its value as attributes, not as child
        /// elements.
        /// </summary>
        private InframodelCodingsLabelType labelField;
        
        private string valueField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public InframodelCodingsLabelType label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        public bool labelSpecified => !object.Equals(labelField, null);

        /// <summary>
        /// value is written only when non-null, so a Property can carry a label with no value
        /// attribute at all.
        /// </summary>
        public bool valueSpecified => valueField != null;
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class RetWall
    {
        
        /// <summary>
        /// Retaining wall element: RetWallPnt points come first, then Feature entries. desc and
        /// name are attributes that are omitted when null.
        /// </summary>
        private RetWallPnt[] retWallPntField;
        
        private Feature[] featureField;
        
        private string descField;
        
        private string nameField;
        
        private stateType stateField;
        
        /// <summary>
        /// False by default, so state is written only after a caller sets stateSpecified, and it is
        /// set on read when the attribute is present.
        /// </summary>
        private bool stateFieldSpecified;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("RetWallPnt", Order=0)]
        public RetWallPnt[] RetWallPnt {
            get {
                return this.retWallPntField;
            }
            set {
                this.retWallPntField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("Feature", Order=1)]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public stateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }

        /// <summary>
        /// A null point or Feature array, or a null desc or name, is skipped on writing by these
        /// computed flags.
        /// </summary>
        public bool RetWallPntSpecified => retWallPntField != null;

        public bool FeatureSpecified => featureField != null;

        public bool descSpecified => descField != null;

        public bool nameSpecified => nameField != null;
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class RetWallPnt : PointType3dReq
    {
        
        /// <summary>
        /// Retaining wall point: it extends PointType3dReq with height and offset attributes and
        /// maps the element's own text content to Text1.
        /// </summary>
        private double heightField;
        
        private double offsetField;
        
        /// <summary>
        /// Backs Text1. Because it holds the element's character data rather than child elements,
        /// it sits alongside any members inherited from the base type.
        /// </summary>
        private string[] text1Field;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public double height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public double offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text1 {
            get {
                return this.text1Field;
            }
            set {
                this.text1Field = value;
            }
        }

        public bool heightSpecified => !object.Equals(heightField, null);

        public bool offsetSpecified => !object.Equals(offsetField, null);

        /// <summary>
        /// Text1 is written only when the array is non-null.
        /// </summary>
        public bool Text1Specified => text1Field != null;
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class Contours
    {
        
        /// <summary>
        /// Contour set: all Contour elements come before any Feature elements, as the Order values
        /// require.
        /// </summary>
        private Contour[] contourField;
        
        private Feature[] featureField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("Contour", Order=0)]
        public Contour[] Contour {
            get {
                return this.contourField;
            }
            set {
                this.contourField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("Feature", Order=1)]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }

        /// <summary>
        /// A null Contour or Feature array is skipped on writing.
        /// </summary>
        public bool ContourSpecified => contourField != null;

        public bool FeatureSpecified => featureField != null;
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class Contour
    {
        
        /// <summary>
        /// PntList2D is written as a child element named after the property itself, because its
        /// XmlElement attribute gives no name. The elevation is held separately in the elev
        /// attribute.
        /// </summary>
        private string pntList2DField;
        
        /// <summary>
        /// Optional feature entries, written after the point list because of their Order value.
        /// </summary>
        private Feature[] featureField;
        
        private double elevField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PntList2D {
            get {
                return this.pntList2DField;
            }
            set {
                this.pntList2DField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("Feature", Order=1)]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public double elev {
            get {
                return this.elevField;
            }
            set {
                this.elevField = value;
            }
        }

        /// <summary>
        /// A contour with a null point list is written without a PntList2D element; a null Feature
        /// array is likewise skipped.
        /// </summary>
        public bool PntList2DSpecified => pntList2DField != null;

        public bool FeatureSpecified => featureField != null;

        public bool elevSpecified => !object.Equals(elevField, null);
    }
}
