using System.Xml.Serialization;
using System.Diagnostics;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System;
using System.Xml;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110
{
    [Serializable]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    public class SymbolType
    {
        private XmlElement[] anyField;

        private SymbolTypeEnumeration symbolTypeField;

        private string transformField;

        private string aboutField;

        private string remoteSchemaField;

        [XmlAnyElement(Order = 0)]
        public XmlElement[] Any
        {
            get => this.anyField;
            set => this.anyField = value;
        }

        [XmlAttribute]
        public SymbolTypeEnumeration symbolType
        {
            get => this.symbolTypeField;
            set => this.symbolTypeField = value;
        }

        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string transform
        {
            get => this.transformField;
            set => this.transformField = value;
        }

        [XmlAttribute(DataType = "anyURI")]
        public string about
        {
            get => this.aboutField;
            set => this.aboutField = value;
        }

        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "anyURI")]
        public string remoteSchema
        {
            get => this.remoteSchemaField;
            set => this.remoteSchemaField = value;
        }

        [XmlIgnore]
        public bool AnySpecified
        {
            get => this.anyField != null;
        }

        [XmlIgnore]
        public bool symbolTypeSpecified
        {
            get => !object.Equals((object)this.symbolTypeField, (object)null);
        }

        [XmlIgnore]
        public bool transformSpecified
        {
            get => this.transformField != null;
        }

        [XmlIgnore]
        public bool aboutSpecified
        {
            get => !object.Equals((object)this.aboutField, (object)null);
        }

        [XmlIgnore]
        public bool remoteSchemaSpecified
        {
            get => this.remoteSchemaField != null;
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    public class LabelStylePropertyType
    {
        private LabelStyleType labelStyleField;

        private string aboutField;

        private string remoteSchemaField;

        public LabelStylePropertyType()
        {
            this.labelStyleField = new LabelStyleType();
        }

        [XmlElement(Order = 0)]
        public LabelStyleType LabelStyle
        {
            get => this.labelStyleField;
            set => this.labelStyleField = value;
        }

        [XmlAttribute(DataType = "anyURI")]
        public string about
        {
            get => this.aboutField;
            set => this.aboutField = value;
        }

        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "anyURI")]
        public string remoteSchema
        {
            get => this.remoteSchemaField;
            set => this.remoteSchemaField = value;
        }

        [XmlIgnore]
        public bool LabelStyleSpecified
        {
            get => this.labelStyleField != null;
        }

        [XmlIgnore]
        public bool aboutSpecified
        {
            get => !object.Equals((object)this.aboutField, (object)null);
        }

        [XmlIgnore]
        public bool remoteSchemaSpecified
        {
            get => !object.Equals((object)this.remoteSchemaField, (object)null);
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    public class LabelStyleType : BaseStyleDescriptorType
    {
        private string styleField;

        private LabelType labelField;

        public LabelStyleType()
        {
            this.labelField = new LabelType();
        }

        [XmlElement(Order = 0)]
        public string style
        {
            get => this.styleField;
            set => this.styleField = value;
        }

        [XmlElement(Order = 1)]
        public LabelType label
        {
            get => this.labelField;
            set => this.labelField = value;
        }

        [XmlIgnore]
        public bool styleSpecified
        {
            get => this.styleField != null;
        }

        [XmlIgnore]
        public bool labelSpecified
        {
            get => this.labelField != null;
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class LabelType
    {
        private string[] labelExpressionField;

        private string[] textField;

        private string transformField;

        [XmlElement(nameof(LabelExpression), Order = 0)]
        public string[] LabelExpression
        {
            get => this.labelExpressionField;
            set => this.labelExpressionField = value;
        }

        [XmlText]
        public string[] Text
        {
            get => this.textField;
            set => this.textField = value;
        }

        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string transform
        {
            get => this.transformField;
            set => this.transformField = value;
        }

        [XmlIgnore]
        public bool LabelExpressionSpecified
        {
            get => this.labelExpressionField != null;
        }

        [XmlIgnore]
        public bool TextSpecified
        {
            get => this.textField != null;
        }

        [XmlIgnore]
        public bool transformSpecified
        {
            get => this.transformField != null;
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    [DebuggerStepThrough]
    public class GeometryStyleType : BaseStyleDescriptorType
    {
        private object itemField;

        private LabelStylePropertyType labelStyleField;

        private string geometryPropertyField;

        private string geometryTypeField;

        public GeometryStyleType()
        {
            this.labelStyleField = new LabelStylePropertyType();
        }

        [XmlElement("style", typeof(string), Order = 0)]
        [XmlElement("symbol", typeof(SymbolType), Order = 0)]
        public object Item
        {
            get => this.itemField;
            set => this.itemField = value;
        }

        [XmlElement(Order = 1)]
        public LabelStylePropertyType labelStyle
        {
            get => this.labelStyleField;
            set => this.labelStyleField = value;
        }

        [XmlAttribute]
        public string geometryProperty
        {
            get => this.geometryPropertyField;
            set => this.geometryPropertyField = value;
        }

        [XmlAttribute]
        public string geometryType
        {
            get => this.geometryTypeField;
            set => this.geometryTypeField = value;
        }

        [XmlIgnore]
        public bool ItemSpecified
        {
            get => this.itemField != null;
        }

        [XmlIgnore]
        public bool labelStyleSpecified
        {
            get => this.labelStyleField != null;
        }

        [XmlIgnore]
        public bool geometryPropertySpecified
        {
            get => !object.Equals((object)this.geometryPropertyField, (object)null);
        }

        [XmlIgnore]
        public bool geometryTypeSpecified
        {
            get => this.geometryTypeField != null;
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    public class FeatureStyleType : AbstractGMLType
    {
        private string featureConstraintField;

        private GeometryStylePropertyType[] geometryStyleField;

        private TopologyStylePropertyType[] topologyStyleField;

        private LabelStylePropertyType labelStyleField;

        private string featureTypeField;

        private string baseTypeField;

        private QueryGrammarEnumeration queryGrammarField;

        private bool queryGrammarFieldSpecified;

        public FeatureStyleType()
        {
            this.labelStyleField = new LabelStylePropertyType();
        }

        [XmlElement(Order = 0)]
        public string featureConstraint
        {
            get => this.featureConstraintField;
            set => this.featureConstraintField = value;
        }

        [XmlElement(nameof(geometryStyle), Order = 1)]
        public GeometryStylePropertyType[] geometryStyle
        {
            get => this.geometryStyleField;
            set => this.geometryStyleField = value;
        }

        [XmlElement(nameof(topologyStyle), Order = 2)]
        public TopologyStylePropertyType[] topologyStyle
        {
            get => this.topologyStyleField;
            set => this.topologyStyleField = value;
        }

        [XmlElement(Order = 3)]
        public LabelStylePropertyType labelStyle
        {
            get => this.labelStyleField;
            set => this.labelStyleField = value;
        }

        [XmlAttribute]
        public string featureType
        {
            get => this.featureTypeField;
            set => this.featureTypeField = value;
        }

        [XmlAttribute]
        public string baseType
        {
            get => this.baseTypeField;
            set => this.baseTypeField = value;
        }

        [XmlAttribute]
        public QueryGrammarEnumeration queryGrammar
        {
            get => this.queryGrammarField;
            set => this.queryGrammarField = value;
        }

        [XmlIgnore]
        public bool queryGrammarSpecified
        {
            get => this.queryGrammarFieldSpecified;
            set => this.queryGrammarFieldSpecified = value;
        }

        [XmlIgnore]
        public bool featureConstraintSpecified
        {
            get => this.featureConstraintField != null;
        }

        [XmlIgnore]
        public bool geometryStyleSpecified
        {
            get => this.geometryStyleField != null;
        }

        [XmlIgnore]
        public bool topologyStyleSpecified
        {
            get => !object.Equals((object)this.topologyStyleField, (object)null);
        }

        [XmlIgnore]
        public bool labelStyleSpecified
        {
            get => this.labelStyleField != null;
        }

        [XmlIgnore]
        public bool featureTypeSpecified
        {
            get => this.featureTypeField != null;
        }

        [XmlIgnore]
        public bool baseTypeSpecified
        {
            get => !object.Equals((object)this.baseTypeField, (object)null);
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    public class GeometryStylePropertyType
    {
        private GeometryStyleType geometryStyleField;

        private string aboutField;

        private string remoteSchemaField;

        public GeometryStylePropertyType()
        {
            this.geometryStyleField = new GeometryStyleType();
        }

        [XmlElement(Order = 0)]
        public GeometryStyleType GeometryStyle
        {
            get => this.geometryStyleField;
            set => this.geometryStyleField = value;
        }

        [XmlAttribute(DataType = "anyURI")]
        public string about
        {
            get => this.aboutField;
            set => this.aboutField = value;
        }

        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "anyURI")]
        public string remoteSchema
        {
            get => this.remoteSchemaField;
            set => this.remoteSchemaField = value;
        }

        [XmlIgnore]
        public bool GeometryStyleSpecified
        {
            get => this.geometryStyleField != null;
        }

        [XmlIgnore]
        public bool aboutSpecified
        {
            get => !object.Equals((object)this.aboutField, (object)null);
        }

        [XmlIgnore]
        public bool remoteSchemaSpecified
        {
            get => this.remoteSchemaField != null;
        }
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    public class TopologyStylePropertyType
    {
        private TopologyStyleType topologyStyleField;

        private string aboutField;

        private string remoteSchemaField;

        [XmlElement(Order = 0)]
        public TopologyStyleType TopologyStyle
        {
            get => this.topologyStyleField;
            set => this.topologyStyleField = value;
        }

        [XmlAttribute(DataType = "anyURI")]
        public string about
        {
            get => this.aboutField;
            set => this.aboutField = value;
        }

        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "anyURI")]
        public string remoteSchema
        {
            get => this.remoteSchemaField;
            set => this.remoteSchemaField = value;
        }

        [XmlIgnore]
        public bool TopologyStyleSpecified
        {
            get => this.topologyStyleField != null;
        }

        [XmlIgnore]
        public bool aboutSpecified
        {
            get => this.aboutField != null;
        }

        [XmlIgnore]
        public bool remoteSchemaSpecified
        {
            get => this.remoteSchemaField != null;
        }
    }
}
