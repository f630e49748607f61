using Alrinor.Sprout.Utility;
using System;

namespace Alrinor.Sprout.Data.NilimXml.V40
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable = false)]
    public class XSections
    {

        private XSection[] xSectionField;

        private FormCtrlTarget[] formCtrlTargetField;

        private string projectPhaseField;

        private string refAlignField;

        private string refVerticalField;

        private bool alignmentField;

        private bool alignmentFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("XSection", Order = 0)]
        public XSection[] XSection
        {
            get
            {
                return this.xSectionField;
            }
            set
            {
                this.xSectionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("FormCtrlTarget", Order = 1)]
        public FormCtrlTarget[] FormCtrlTarget
        {
            get
            {
                return this.formCtrlTargetField;
            }
            set
            {
                this.formCtrlTargetField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string projectPhase
        {
            get
            {
                return this.projectPhaseField;
            }
            set
            {
                this.projectPhaseField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string refAlign
        {
            get
            {
                return this.refAlignField;
            }
            set
            {
                this.refAlignField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string refVertical
        {
            get
            {
                return this.refVerticalField;
            }
            set
            {
                this.refVerticalField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool alignment
        {
            get
            {
                return this.alignmentField;
            }
            set
            {
                this.alignmentField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool alignmentSpecified
        {
            get
            {
                return this.alignmentFieldSpecified;
            }
            set
            {
                this.alignmentFieldSpecified = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable = false)]
    public class XSection
    {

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

        [System.Xml.Serialization.XmlElementAttribute("BuildForm", Order = 0)]
        public BuildForm[] BuildForm
        {
            get
            {
                return this.buildFormField;
            }
            set
            {
                this.buildFormField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ExistingBuildForm", Order = 1)]
        public ExistingBuildForm[] ExistingBuildForm
        {
            get
            {
                return this.existingBuildFormField;
            }
            set
            {
                this.existingBuildFormField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cumulativeDist
        {
            get
            {
                return this.cumulativeDistField;
            }
            set
            {
                this.cumulativeDistField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool xSectChg
        {
            get
            {
                return this.xSectChgField;
            }
            set
            {
                this.xSectChgField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool xSectChgSpecified
        {
            get
            {
                return this.xSectChgFieldSpecified;
            }
            set
            {
                this.xSectChgFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool controlSect
        {
            get
            {
                return this.controlSectField;
            }
            set
            {
                this.controlSectField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool controlSectSpecified
        {
            get
            {
                return this.controlSectFieldSpecified;
            }
            set
            {
                this.controlSectFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string directionAngle
        {
            get
            {
                return this.directionAngleField;
            }
            set
            {
                this.directionAngleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string targetPntID
        {
            get
            {
                return this.targetPntIDField;
            }
            set
            {
                this.targetPntIDField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable = false)]
    public class BuildForm
    {

        private BuildFormComposedPnt[] composedPntField;

        private string nameField;

        private string xSectTypeField;

        [System.Xml.Serialization.XmlElementAttribute("ComposedPnt", Order = 0)]
        public BuildFormComposedPnt[] ComposedPnt
        {
            get
            {
                return this.composedPntField;
            }
            set
            {
                this.composedPntField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string xSectType
        {
            get
            {
                return this.xSectTypeField;
            }
            set
            {
                this.xSectTypeField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable = false)]
    public class BuildFormComposedPnt
    {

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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public BuildFormComposedPntLocation location
        {
            get
            {
                return this.locationField;
            }
            set
            {
                this.locationField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public BuildFormComposedPntComponentType componentType
        {
            get
            {
                return this.componentTypeField;
            }
            set
            {
                this.componentTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool componentTypeSpecified
        {
            get
            {
                return this.componentTypeFieldSpecified;
            }
            set
            {
                this.componentTypeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool seriesPnt
        {
            get
            {
                return this.seriesPntField;
            }
            set
            {
                this.seriesPntField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool seriesPntSpecified
        {
            get
            {
                return this.seriesPntFieldSpecified;
            }
            set
            {
                this.seriesPntFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public BuildFormComposedPntDataType dataType
        {
            get
            {
                return this.dataTypeField;
            }
            set
            {
                this.dataTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool existence
        {
            get
            {
                return this.existenceField;
            }
            set
            {
                this.existenceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool existenceSpecified
        {
            get
            {
                return this.existenceFieldSpecified;
            }
            set
            {
                this.existenceFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Text
        {
            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable = false)]
    public class ExistingBuildForm
    {

        private ExistingBuildFormExistingComposedPnt[] existingComposedPntField;

        private string nameField;

        [System.Xml.Serialization.XmlElementAttribute("ExistingComposedPnt", Order = 0)]
        public ExistingBuildFormExistingComposedPnt[] ExistingComposedPnt
        {
            get
            {
                return this.existingComposedPntField;
            }
            set
            {
                this.existingComposedPntField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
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
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable = false)]
    public class ExistingBuildFormExistingComposedPnt
    {

        private string nameField;

        private string textField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Text
        {
            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable = false)]
    public class FormCtrlTarget
    {

        private FormCtrlTargetPnt[] formCtrlTargetPntField;

        private FormCtrlTargetControlItem controlItemField;

        private string targetScopeField;

        private string targetRegioField;

        private FormCtrlTargetTargetPntType targetPntTypeField;

        [System.Xml.Serialization.XmlElementAttribute("FormCtrlTargetPnt", Order = 0)]
        public FormCtrlTargetPnt[] FormCtrlTargetPnt
        {
            get
            {
                return this.formCtrlTargetPntField;
            }
            set
            {
                this.formCtrlTargetPntField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FormCtrlTargetControlItem controlItem
        {
            get
            {
                return this.controlItemField;
            }
            set
            {
                this.controlItemField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string targetScope
        {
            get
            {
                return this.targetScopeField;
            }
            set
            {
                this.targetScopeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string targetRegio
        {
            get
            {
                return this.targetRegioField;
            }
            set
            {
                this.targetRegioField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FormCtrlTargetTargetPntType targetPntType
        {
            get
            {
                return this.targetPntTypeField;
            }
            set
            {
                this.targetPntTypeField = value;
            }
        }
    }
}
