namespace Alrinor.Sprout.Data.NilimXml.V41 {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class XSections {
        
        private XSection[] xSectionField;

        private FormCtrlTarget[] formCtrlTargetField;

        private string projectPhaseField;

        private string refAlignField;

        private string refVerticalField;

        private bool alignmentField;

        private bool alignmentFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("XSection", Order=0)]
        public XSection[] XSection {
            get {
                return this.xSectionField;
            }
            set {
                this.xSectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FormCtrlTarget", Order=1)]
        public FormCtrlTarget[] FormCtrlTarget {
            get {
                return this.formCtrlTargetField;
            }
            set {
                this.formCtrlTargetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string projectPhase {
            get {
                return this.projectPhaseField;
            }
            set {
                this.projectPhaseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string refAlign {
            get {
                return this.refAlignField;
            }
            set {
                this.refAlignField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string refVertical {
            get {
                return this.refVerticalField;
            }
            set {
                this.refVerticalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool alignment {
            get {
                return this.alignmentField;
            }
            set {
                this.alignmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool alignmentSpecified {
            get {
                return this.alignmentFieldSpecified;
            }
            set {
                this.alignmentFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class XSection {
        
        private BuildForm[] buildFormField;

        private ExistingBuildForm[] existingBuildFormField;

        private string nameField;

        private double cumulativeDistField;

        private bool xSectChgField;

        private bool xSectChgFieldSpecified;

        private bool controlSectField;

        private bool controlSectFieldSpecified;

        private string directionAngleField;

        private string targetPntIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BuildForm", Order=0)]
        public BuildForm[] BuildForm {
            get {
                return this.buildFormField;
            }
            set {
                this.buildFormField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ExistingBuildForm", Order=1)]
        public ExistingBuildForm[] ExistingBuildForm {
            get {
                return this.existingBuildFormField;
            }
            set {
                this.existingBuildFormField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cumulativeDist {
            get {
                return this.cumulativeDistField;
            }
            set {
                this.cumulativeDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool xSectChg {
            get {
                return this.xSectChgField;
            }
            set {
                this.xSectChgField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool xSectChgSpecified {
            get {
                return this.xSectChgFieldSpecified;
            }
            set {
                this.xSectChgFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool controlSect {
            get {
                return this.controlSectField;
            }
            set {
                this.controlSectField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool controlSectSpecified {
            get {
                return this.controlSectFieldSpecified;
            }
            set {
                this.controlSectFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string directionAngle {
            get {
                return this.directionAngleField;
            }
            set {
                this.directionAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string targetPntID {
            get {
                return this.targetPntIDField;
            }
            set {
                this.targetPntIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BuildForm {
        
        private BuildFormComposedPnt[] composedPntField;

        private string nameField;

        private string xSectTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ComposedPnt", Order=0)]
        public BuildFormComposedPnt[] ComposedPnt {
            get {
                return this.composedPntField;
            }
            set {
                this.composedPntField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string xSectType {
            get {
                return this.xSectTypeField;
            }
            set {
                this.xSectTypeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]
    public class BuildFormComposedPnt {
        
        private string codeField;

        private BuildFormComposedPntLocation locationField;

        private BuildFormComposedPntComponentType componentTypeField;

        private bool componentTypeFieldSpecified;

        private bool seriesPntField;

        private bool seriesPntFieldSpecified;

        private BuildFormComposedPntDataType dataTypeField;

        private bool existenceField;

        private bool existenceFieldSpecified;

        private string textField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public BuildFormComposedPntLocation location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public BuildFormComposedPntComponentType componentType {
            get {
                return this.componentTypeField;
            }
            set {
                this.componentTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool componentTypeSpecified {
            get {
                return this.componentTypeFieldSpecified;
            }
            set {
                this.componentTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool seriesPnt {
            get {
                return this.seriesPntField;
            }
            set {
                this.seriesPntField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool seriesPntSpecified {
            get {
                return this.seriesPntFieldSpecified;
            }
            set {
                this.seriesPntFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public BuildFormComposedPntDataType dataType {
            get {
                return this.dataTypeField;
            }
            set {
                this.dataTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool existence {
            get {
                return this.existenceField;
            }
            set {
                this.existenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool existenceSpecified {
            get {
                return this.existenceFieldSpecified;
            }
            set {
                this.existenceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ExistingBuildForm {
        
        private ExistingBuildFormExistingComposedPnt[] existingComposedPntField;

        private string nameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ExistingComposedPnt", Order=0)]
        public ExistingBuildFormExistingComposedPnt[] ExistingComposedPnt {
            get {
                return this.existingComposedPntField;
            }
            set {
                this.existingComposedPntField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]
    public class ExistingBuildFormExistingComposedPnt {
        
        private string nameField;

        private string textField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FormCtrlTarget {
        
        private FormCtrlTargetPnt[] formCtrlTargetPntField;

        private FormCtrlTargetControlItem controlItemField;

        private string targetScopeField;

        private string targetRegioField;

        private FormCtrlTargetTargetPntType targetPntTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FormCtrlTargetPnt", Order=0)]
        public FormCtrlTargetPnt[] FormCtrlTargetPnt {
            get {
                return this.formCtrlTargetPntField;
            }
            set {
                this.formCtrlTargetPntField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FormCtrlTargetControlItem controlItem {
            get {
                return this.controlItemField;
            }
            set {
                this.controlItemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string targetScope {
            get {
                return this.targetScopeField;
            }
            set {
                this.targetScopeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string targetRegio {
            get {
                return this.targetRegioField;
            }
            set {
                this.targetRegioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FormCtrlTargetTargetPntType targetPntType {
            get {
                return this.targetPntTypeField;
            }
            set {
                this.targetPntTypeField = value;
            }
        }
    }
}
