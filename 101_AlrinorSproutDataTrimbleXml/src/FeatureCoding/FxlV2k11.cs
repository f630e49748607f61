namespace Alrinor.Sprout.Data.TrimbleXml.FeatureCoding {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://trimble.com/schema/fxl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://trimble.com/schema/fxl", IsNullable=false)]
    public partial class Annotation {
        
        private linearValueType horizontalOffsetField;
        
        private linearValueType verticalOffsetField;
        
        private dimensionsType offsetDimensioningField;
        
        private rotationValueType rotationField;
        
        private byte[] colorField;
        
        private string textStyleNameField;
        
        private TextStyleOverride textStyleOverrideField;
        
        private object[] annotationTextsField;
        
        public linearValueType HorizontalOffset {
            get {
                return this.horizontalOffsetField;
            }
            set {
                this.horizontalOffsetField = value;
            }
        }
        
        public linearValueType VerticalOffset {
            get {
                return this.verticalOffsetField;
            }
            set {
                this.verticalOffsetField = value;
            }
        }
        
        public dimensionsType OffsetDimensioning {
            get {
                return this.offsetDimensioningField;
            }
            set {
                this.offsetDimensioningField = value;
            }
        }
        
        public rotationValueType Rotation {
            get {
                return this.rotationField;
            }
            set {
                this.rotationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary")]
        public byte[] Color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
        
        public string TextStyleName {
            get {
                return this.textStyleNameField;
            }
            set {
                this.textStyleNameField = value;
            }
        }
        
        public TextStyleOverride TextStyleOverride {
            get {
                return this.textStyleOverrideField;
            }
            set {
                this.textStyleOverrideField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("AttributeAnnotationText", typeof(AttributeAnnotationText), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("FieldAnnotationText", typeof(FieldAnnotationText), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("UserAnnotationText", typeof(UserAnnotationText), IsNullable=false)]
        public object[] AnnotationTexts {
            get {
                return this.annotationTextsField;
            }
            set {
                this.annotationTextsField = value;
            }
        }
        
        public bool HorizontalOffsetSpecified {
            get {
                return !object.Equals(this.horizontalOffsetField, null);
            }
        }
        
        public bool VerticalOffsetSpecified {
            get {
                return !object.Equals(this.verticalOffsetField, null);
            }
        }
        
        public bool OffsetDimensioningSpecified {
            get {
                return !object.Equals(this.offsetDimensioningField, null);
            }
        }
        
        public bool RotationSpecified {
            get {
                return !object.Equals(this.rotationField, null);
            }
        }
        
        public bool ColorSpecified {
            get {
                return !object.Equals(this.colorField, null);
            }
        }
        
        public bool TextStyleNameSpecified {
            get {
                return !object.Equals(this.textStyleNameField, null);
            }
        }
        
        public bool TextStyleOverrideSpecified {
            get {
                return !object.Equals(this.textStyleOverrideField, null);
            }
        }
        
        public bool AnnotationTextsSpecified {
            get {
                return !object.Equals(this.annotationTextsField, null);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://trimble.com/schema/fxl")]
    public partial class linearValueType {
        
        private object itemField;
        
        private ItemChoiceType itemElementNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("AttributeName", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("FixedValue", typeof(double))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        public bool ItemSpecified {
            get {
                return !object.Equals(this.itemField, null);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://trimble.com/schema/fxl")]
    public partial class rotationValueType {
        
        private object itemField;
        
        private ItemChoiceType itemElementNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("AttributeName", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("FixedValue", typeof(double))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        public bool ItemSpecified {
            get {
                return !object.Equals(this.itemField, null);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://trimble.com/schema/fxl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://trimble.com/schema/fxl", IsNullable=false)]
    public partial class TextStyleOverride {
        
        private bool boldField;
        
        private double heightField;
        
        private dimensionsType heightDimensioningField;
        
        private bool italicField;
        
        private textJustificationType justificationField;
        
        private string typefaceField;
        
        private bool underlineField;
        
        private int weightField;
        
        private bool weightFieldSpecified;
        
        public bool Bold {
            get {
                return this.boldField;
            }
            set {
                this.boldField = value;
            }
        }
        
        public double Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        public dimensionsType HeightDimensioning {
            get {
                return this.heightDimensioningField;
            }
            set {
                this.heightDimensioningField = value;
            }
        }
        
        public bool Italic {
            get {
                return this.italicField;
            }
            set {
                this.italicField = value;
            }
        }
        
        public textJustificationType Justification {
            get {
                return this.justificationField;
            }
            set {
                this.justificationField = value;
            }
        }
        
        public string Typeface {
            get {
                return this.typefaceField;
            }
            set {
                this.typefaceField = value;
            }
        }
        
        public bool Underline {
            get {
                return this.underlineField;
            }
            set {
                this.underlineField = value;
            }
        }
        
        public int Weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WeightSpecified {
            get {
                return this.weightFieldSpecified;
            }
            set {
                this.weightFieldSpecified = value;
            }
        }
        
        public bool BoldSpecified {
            get {
                return !object.Equals(this.boldField, null);
            }
        }
        
        public bool HeightSpecified {
            get {
                return !object.Equals(this.heightField, null);
            }
        }
        
        public bool HeightDimensioningSpecified {
            get {
                return !object.Equals(this.heightDimensioningField, null);
            }
        }
        
        public bool ItalicSpecified {
            get {
                return !object.Equals(this.italicField, null);
            }
        }
        
        public bool JustificationSpecified {
            get {
                return !object.Equals(this.justificationField, null);
            }
        }
        
        public bool TypefaceSpecified {
            get {
                return !object.Equals(this.typefaceField, null);
            }
        }
        
        public bool UnderlineSpecified {
            get {
                return !object.Equals(this.underlineField, null);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://trimble.com/schema/fxl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://trimble.com/schema/fxl", IsNullable=false)]
    public partial class AttributeAnnotationText {
        
        private string attributeNameField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AttributeName {
            get {
                return this.attributeNameField;
            }
            set {
                this.attributeNameField = value;
            }
        }
        
        public bool AttributeNameSpecified {
            get {
                return !object.Equals(this.attributeNameField, null);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://trimble.com/schema/fxl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://trimble.com/schema/fxl", IsNullable=false)]
    public partial class FieldAnnotationText {
        
        private featureFieldType fieldField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public featureFieldType Field {
            get {
                return this.fieldField;
            }
            set {
                this.fieldField = value;
            }
        }
        
        public bool FieldSpecified {
            get {
                return !object.Equals(this.fieldField, null);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://trimble.com/schema/fxl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://trimble.com/schema/fxl", IsNullable=false)]
    public partial class UserAnnotationText {
        
        private string textField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        public bool TextSpecified {
            get {
                return !object.Equals(this.textField, null);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://trimble.com/schema/fxl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://trimble.com/schema/fxl", IsNullable=false)]
    public partial class BlockViews {
        
        private BlockViewsData[] blockViewsDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("BlockViewsData")]
        public BlockViewsData[] BlockViewsData {
            get {
                return this.blockViewsDataField;
            }
            set {
                this.blockViewsDataField = value;
            }
        }
        
        public bool BlockViewsDataSpecified {
            get {
                return !object.Equals(this.blockViewsDataField, null);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://trimble.com/schema/fxl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://trimble.com/schema/fxl", IsNullable=false)]
    public partial class BlockViewsData {
        
        private dataFileTypes dataFileTypeField;
        
        private bool dataFileTypeFieldSpecified;
        
        private dataCompressionTypes dataCompressionTypeField;
        
        private bool dataCompressionTypeFieldSpecified;
        
        private dataFormatTypes dataFormatTypeField;
        
        private bool dataFormatTypeFieldSpecified;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public dataFileTypes DataFileType {
            get {
                return this.dataFileTypeField;
            }
            set {
                this.dataFileTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataFileTypeSpecified {
            get {
                return this.dataFileTypeFieldSpecified;
            }
            set {
                this.dataFileTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public dataCompressionTypes DataCompressionType {
            get {
                return this.dataCompressionTypeField;
            }
            set {
                this.dataCompressionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataCompressionTypeSpecified {
            get {
                return this.dataCompressionTypeFieldSpecified;
            }
            set {
                this.dataCompressionTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public dataFormatTypes DataFormatType {
            get {
                return this.dataFormatTypeField;
            }
            set {
                this.dataFormatTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataFormatTypeSpecified {
            get {
                return this.dataFormatTypeFieldSpecified;
            }
            set {
                this.dataFormatTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        public bool ValueSpecified {
            get {
                return !object.Equals(this.valueField, null);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://trimble.com/schema/fxl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://trimble.com/schema/fxl", IsNullable=false)]
    public partial class FeatureDefinitions {
        
        private object[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("BlockFeatureDefinition", typeof(BlockFeatureDefinition))]
        [System.Xml.Serialization.XmlElementAttribute("LineFeatureDefinition", typeof(LineFeatureDefinition))]
        [System.Xml.Serialization.XmlElementAttribute("PointFeatureDefinition", typeof(PointFeatureDefinition))]
        [System.Xml.Serialization.XmlElementAttribute("PolygonFeatureDefinition", typeof(PolygonFeatureDefinition))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://trimble.com/schema/fxl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://trimble.com/schema/fxl", IsNullable=false)]
    public partial class BlockFeatureDefinition {
        
        private object[] attributesField;
        
        private Annotation[] annotationsField;
        
        private string codeField;
        
        private string nameField;
        
        private string categoryField;
        
        private bool includeInSurfaceField;
        
        private bool includeInSurfaceFieldSpecified;
        
        private string layerField;
        
        private string pointLayerField;
        
        private string pointLabelStyleField;
        
        private byte[] colorField;
        
        private string lineStyleNameField;

        private string blockViewNameField;

        private int constructionTypeField;
        
        private bool constructionTypeFieldSpecified;
        
        private double blockViewRotationField;
        
        private bool blockViewRotationFieldSpecified;
        
        private double blockViewScaleXField;
        
        private bool blockViewScaleXFieldSpecified;
        
        private double blockViewScaleYField;
        
        private bool blockViewScaleYFieldSpecified;
        
        private double blockViewScaleZField;
        
        private bool blockViewScaleZFieldSpecified;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("DateAttribute", typeof(DateAttribute), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("DoubleAttribute", typeof(DoubleAttribute), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("FileAttribute", typeof(FileAttribute), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("IntegerAttribute", typeof(IntegerAttribute), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ListAttribute", typeof(ListAttribute), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("PhotoAttribute", typeof(PhotoAttribute), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("StringAttribute", typeof(StringAttribute), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("TimeAttribute", typeof(TimeAttribute), IsNullable=false)]
        public object[] Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Annotation", typeof(Annotation), IsNullable=false)]
        public Annotation[] Annotations {
            get {
                return this.annotationsField;
            }
            set {
                this.annotationsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IncludeInSurface {
            get {
                return this.includeInSurfaceField;
            }
            set {
                this.includeInSurfaceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeInSurfaceSpecified {
            get {
                return this.includeInSurfaceFieldSpecified;
            }
            set {
                this.includeInSurfaceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Layer {
            get {
                return this.layerField;
            }
            set {
                this.layerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PointLayer {
            get {
                return this.pointLayerField;
            }
            set {
                this.pointLayerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PointLabelStyle {
            get {
                return this.pointLabelStyleField;
            }
            set {
                this.pointLabelStyleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="hexBinary")]
        public byte[] Color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LineStyleName {
            get {
                return this.lineStyleNameField;
            }
            set {
                this.lineStyleNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BlockViewName {
            get {
                return this.blockViewNameField;
            }
            set {
                this.blockViewNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ConstructionType {
            get {
                return this.constructionTypeField;
            }
            set {
                this.constructionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConstructionTypeSpecified {
            get {
                return this.constructionTypeFieldSpecified;
            }
            set {
                this.constructionTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double BlockViewRotation {
            get {
                return this.blockViewRotationField;
            }
            set {
                this.blockViewRotationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlockViewRotationSpecified {
            get {
                return this.blockViewRotationFieldSpecified;
            }
            set {
                this.blockViewRotationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double BlockViewScaleX {
            get {
                return this.blockViewScaleXField;
            }
            set {
                this.blockViewScaleXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlockViewScaleXSpecified {
            get {
                return this.blockViewScaleXFieldSpecified;
            }
            set {
                this.blockViewScaleXFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double BlockViewScaleY {
            get {
                return this.blockViewScaleYField;
            }
            set {
                this.blockViewScaleYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlockViewScaleYSpecified {
            get {
                return this.blockViewScaleYFieldSpecified;
            }
            set {
                this.blockViewScaleYFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double BlockViewScaleZ {
            get {
                return this.blockViewScaleZField;
            }
            set {
                this.blockViewScaleZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlockViewScaleZSpecified {
            get {
                return this.blockViewScaleZFieldSpecified;
            }
            set {
                this.blockViewScaleZFieldSpecified = value;
            }
        }
        
        public bool AttributesSpecified {
            get {
                return !object.Equals(this.attributesField, null);
            }
        }
        
        public bool AnnotationsSpecified {
            get {
                return !object.Equals(this.annotationsField, null);
            }
        }
        
        public bool CodeSpecified {
            get {
                return !object.Equals(this.codeField, null);
            }
        }
        
        public bool NameSpecified {
            get {
                return !object.Equals(this.nameField, null);
            }
        }
        
        public bool CategorySpecified {
            get {
                return !object.Equals(this.categoryField, null);
            }
        }
        
        public bool LayerSpecified {
            get {
                return !object.Equals(this.layerField, null);
            }
        }
        
        public bool PointLayerSpecified {
            get {
                return !object.Equals(this.pointLayerField, null);
            }
        }
        
        public bool PointLabelStyleSpecified {
            get {
                return !object.Equals(this.pointLabelStyleField, null);
            }
        }
        
        public bool ColorSpecified {
            get {
                return !object.Equals(this.colorField, null);
            }
        }
        
        public bool LineStyleNameSpecified {
            get {
                return !object.Equals(this.lineStyleNameField, null);
            }
        }
        
        public bool BlockViewNameSpecified {
            get {
                return !object.Equals(this.blockViewNameField, null);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://trimble.com/schema/fxl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://trimble.com/schema/fxl", IsNullable=false)]
    public partial class LineFeatureDefinition {
        
        private object[] attributesField;
        
        private Annotation[] annotationsField;
        
        private Symbol[] symbolsField;
        
        private Line[] linesField;
        
        private string codeField;
        
        private string nameField;
        
        private string categoryField;
        
        private bool reverseDirectionField;
        
        private bool isBreaklineField;
        
        private fieldLineStyleType fieldLineStyleField;
        
        private bool fieldLineStyleFieldSpecified;
        
        private bool includeInSurfaceField;
        
        private bool includeInSurfaceFieldSpecified;
        
        private byte[] colorField;
        
        private string layerField;
        
        private string lineStyleNameField;
        
        private string lineLabelStyleField;
        
        private double lineStyleScaleField;
        
        private bool lineStyleScaleFieldSpecified;
        
        private string pointLabelStyleField;
        
        private string pointLayerField;
        
        public LineFeatureDefinition() {
            this.reverseDirectionField = false;
            this.isBreaklineField = false;
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("DateAttribute", typeof(DateAttribute), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("DoubleAttribute", typeof(DoubleAttribute), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("FileAttribute", typeof(FileAttribute), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("IntegerAttribute", typeof(IntegerAttribute), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ListAttribute", typeof(ListAttribute), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("PhotoAttribute", typeof(PhotoAttribute), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("StringAttribute", typeof(StringAttribute), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("TimeAttribute", typeof(TimeAttribute), IsNullable=false)]
        public object[] Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Annotation", typeof(Annotation), IsNullable=false)]
        public Annotation[] Annotations {
            get {
                return this.annotationsField;
            }
            set {
                this.annotationsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Symbol", typeof(Symbol), IsNullable=false)]
        public Symbol[] Symbols {
            get {
                return this.symbolsField;
            }
            set {
                this.symbolsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Line", typeof(Line), IsNullable=false)]
        public Line[] Lines {
            get {
                return this.linesField;
            }
            set {
                this.linesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool ReverseDirection {
            get {
                return this.reverseDirectionField;
            }
            set {
                this.reverseDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool IsBreakline {
            get {
                return this.isBreaklineField;
            }
            set {
                this.isBreaklineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public fieldLineStyleType FieldLineStyle {
            get {
                return this.fieldLineStyleField;
            }
            set {
                this.fieldLineStyleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FieldLineStyleSpecified {
            get {
                return this.fieldLineStyleFieldSpecified;
            }
            set {
                this.fieldLineStyleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IncludeInSurface {
            get {
                return this.includeInSurfaceField;
            }
            set {
                this.includeInSurfaceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeInSurfaceSpecified {
            get {
                return this.includeInSurfaceFieldSpecified;
            }
            set {
                this.includeInSurfaceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="hexBinary")]
        public byte[] Color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Layer {
            get {
                return this.layerField;
            }
            set {
                this.layerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LineStyleName {
            get {
                return this.lineStyleNameField;
            }
            set {
                this.lineStyleNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LineLabelStyle {
            get {
                return this.lineLabelStyleField;
            }
            set {
                this.lineLabelStyleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double LineStyleScale {
            get {
                return this.lineStyleScaleField;
            }
            set {
                this.lineStyleScaleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LineStyleScaleSpecified {
            get {
                return this.lineStyleScaleFieldSpecified;
            }
            set {
                this.lineStyleScaleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PointLabelStyle {
            get {
                return this.pointLabelStyleField;
            }
            set {
                this.pointLabelStyleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PointLayer {
            get {
                return this.pointLayerField;
            }
            set {
                this.pointLayerField = value;
            }
        }

        public bool AttributesSpecified {
            get {
                return !object.Equals(this.attributesField, null);
            }
        }
        
        public bool AnnotationsSpecified {
            get {
                return !object.Equals(this.annotationsField, null);
            }
        }
        
        public bool SymbolsSpecified {
            get {
                return !object.Equals(this.symbolsField, null);
            }
        }

        public bool LinesSpecified {
            get {
                return !object.Equals(this.linesField, null);
            }
        }
        
        public bool CodeSpecified {
            get {
                return !object.Equals(this.codeField, null);
            }
        }
        
        public bool NameSpecified {
            get {
                return !object.Equals(this.nameField, null);
            }
        }
        
        public bool CategorySpecified {
            get {
                return !object.Equals(this.categoryField, null);
            }
        }
        
        public bool ReverseDirectionSpecified {
            get {
                return !object.Equals(this.reverseDirectionField, null);
            }
        }
        
        public bool IsBreaklineSpecified {
            get {
                return !object.Equals(this.isBreaklineField, null);
            }
        }
        
        public bool ColorSpecified {
            get {
                return !object.Equals(this.colorField, null);
            }
        }
        
        public bool LayerSpecified {
            get {
                return !object.Equals(this.layerField, null);
            }
        }
        
        public bool LineStyleNameSpecified {
            get {
                return !object.Equals(this.lineStyleNameField, null);
            }
        }
        
        public bool LineLabelStyleSpecified {
            get {
                return !object.Equals(this.lineLabelStyleField, null);
            }
        }

        public bool PointLabelStyleSpecified {
            get {
                return !object.Equals(this.pointLabelStyleField, null);
            }
        }
        
        public bool PointLayerSpecified {
            get {
                return !object.Equals(this.pointLayerField, null);
            }
        }

    }
}
