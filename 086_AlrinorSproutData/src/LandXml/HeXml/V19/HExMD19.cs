using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
public partial class CodeAttributesTypeTextTextChoiceListTextList {
    
    private string textListValueField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string textListValue {
        get {
            return this.textListValueField;
        }
        set {
            this.textListValueField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=true)]
public class lineworkAreaCommon {
    
    private string lineStyleField;
    
    private string lineColorField;
    
    private string lineWidthField;
    
    private string areaBorderStyleField;
    
    private string areaBorderColorField;
    
    private string areaBorderWidthField;
    
    private string areaShadingStyleField;
    
    private string areaShadingColorField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string lineStyle {
        get {
            return this.lineStyleField;
        }
        set {
            this.lineStyleField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string lineColor {
        get {
            return this.lineColorField;
        }
        set {
            this.lineColorField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string lineWidth {
        get {
            return this.lineWidthField;
        }
        set {
            this.lineWidthField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string areaBorderStyle {
        get {
            return this.areaBorderStyleField;
        }
        set {
            this.areaBorderStyleField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string areaBorderColor {
        get {
            return this.areaBorderColorField;
        }
        set {
            this.areaBorderColorField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string areaBorderWidth {
        get {
            return this.areaBorderWidthField;
        }
        set {
            this.areaBorderWidthField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string areaShadingStyle {
        get {
            return this.areaShadingStyleField;
        }
        set {
            this.areaShadingStyleField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string areaShadingColor {
        get {
            return this.areaShadingColorField;
        }
        set {
            this.areaShadingColorField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=true)]
public class VelocityType {
    
    private QualityType velocityQualityField;
    
    private double velocityXField;
    
    private bool velocityXFieldSpecified;
    
    private double velocityYField;
    
    private bool velocityYFieldSpecified;
    
    private double velocityZField;
    
    private bool velocityZFieldSpecified;
    
    [System.Xml.Serialization.XmlElementAttribute("VelocityQuality")]
    public QualityType VelocityQuality {
        get {
            return this.velocityQualityField;
        }
        set {
            this.velocityQualityField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double velocityX {
        get {
            return this.velocityXField;
        }
        set {
            this.velocityXField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool velocityXSpecified {
        get {
            return this.velocityXFieldSpecified;
        }
        set {
            this.velocityXFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double velocityY {
        get {
            return this.velocityYField;
        }
        set {
            this.velocityYField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool velocityYSpecified {
        get {
            return this.velocityYFieldSpecified;
        }
        set {
            this.velocityYFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double velocityZ {
        get {
            return this.velocityZField;
        }
        set {
            this.velocityZField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool velocityZSpecified {
        get {
            return this.velocityZFieldSpecified;
        }
        set {
            this.velocityZFieldSpecified = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=true)]
public partial class QuaternionType {
    
    private QualityType quaternionQualityField;
    
    private double wField;
    
    private double xField;
    
    private double yField;
    
    private double zField;
    
    [System.Xml.Serialization.XmlElementAttribute("QuaternionQuality")]
    public QualityType QuaternionQuality {
        get {
            return this.quaternionQualityField;
        }
        set {
            this.quaternionQualityField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double w {
        get {
            return this.wField;
        }
        set {
            this.wField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double x {
        get {
            return this.xField;
        }
        set {
            this.xField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double y {
        get {
            return this.yField;
        }
        set {
            this.yField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double z {
        get {
            return this.zField;
        }
        set {
            this.zField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=true)]
public class QualityType {
    
    private double qxxField;
    
    private bool qxxFieldSpecified;
    
    private double qxyField;
    
    private bool qxyFieldSpecified;
    
    private double qxzField;
    
    private bool qxzFieldSpecified;
    
    private double qyyField;
    
    private bool qyyFieldSpecified;
    
    private double qyzField;
    
    private bool qyzFieldSpecified;
    
    private double qzzField;
    
    private bool qzzFieldSpecified;
    
    private double meanErrorField;
    
    private bool meanErrorFieldSpecified;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double Qxx {
        get {
            return this.qxxField;
        }
        set {
            this.qxxField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool QxxSpecified {
        get {
            return this.qxxFieldSpecified;
        }
        set {
            this.qxxFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double Qxy {
        get {
            return this.qxyField;
        }
        set {
            this.qxyField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool QxySpecified {
        get {
            return this.qxyFieldSpecified;
        }
        set {
            this.qxyFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double Qxz {
        get {
            return this.qxzField;
        }
        set {
            this.qxzField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool QxzSpecified {
        get {
            return this.qxzFieldSpecified;
        }
        set {
            this.qxzFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double Qyy {
        get {
            return this.qyyField;
        }
        set {
            this.qyyField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool QyySpecified {
        get {
            return this.qyyFieldSpecified;
        }
        set {
            this.qyyFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double Qyz {
        get {
            return this.qyzField;
        }
        set {
            this.qyzField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool QyzSpecified {
        get {
            return this.qyzFieldSpecified;
        }
        set {
            this.qyzFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double Qzz {
        get {
            return this.qzzField;
        }
        set {
            this.qzzField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool QzzSpecified {
        get {
            return this.qzzFieldSpecified;
        }
        set {
            this.qzzFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double MeanError {
        get {
            return this.meanErrorField;
        }
        set {
            this.meanErrorField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MeanErrorSpecified {
        get {
            return this.meanErrorFieldSpecified;
        }
        set {
            this.meanErrorFieldSpecified = value;
        }
    }
}

}
