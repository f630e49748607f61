namespace Alrinor.Sprout.Data.NilimXml.V41 {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]

    [System.SerializableAttribute()]

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]

    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1", IsNullable=false)]

    public enum ControlPointClass {

        

        電子基準点,

        

        一等三角点,

        

        二等三角点,

        

        三等三角点,

        

        四等三角点,

        

        [System.Xml.Serialization.XmlEnumAttribute("1級基準点")]

        Item1級基準点,

        

        [System.Xml.Serialization.XmlEnumAttribute("2級基準点")]

        Item2級基準点,

        

        [System.Xml.Serialization.XmlEnumAttribute("3級基準点")]

        Item3級基準点,

        

        [System.Xml.Serialization.XmlEnumAttribute("4級基準点")]

        Item4級基準点,

    }

    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]

    [System.SerializableAttribute()]

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]

    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1", IsNullable=false)]

    public enum FormCtrlTargetControlItem {

        

        SlopeLength,

        

        Width,

        

        Height,

        

        Length,

        

        Thickness,

        

        Depth,

        

        XSectArea,

        

        Area,

    }

    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]

    [System.SerializableAttribute()]

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]

    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1", IsNullable=false)]

    public enum FormCtrlTargetTargetPntType {

        

        [System.Xml.Serialization.XmlEnumAttribute("Shoulder Toe")]

        ShoulderToe,

        

        [System.Xml.Serialization.XmlEnumAttribute("Toe Shoulder")]

        ToeShoulder,

        

        [System.Xml.Serialization.XmlEnumAttribute("Inner Outer")]

        InnerOuter,

        

        [System.Xml.Serialization.XmlEnumAttribute("Left Right")]

        LeftRight,

        

        TargetPnt,

        

        [System.Xml.Serialization.XmlEnumAttribute("Upper Lower")]

        UpperLower,

        

        [System.Xml.Serialization.XmlEnumAttribute("Lower Upper")]

        LowerUpper,

        

        [System.Xml.Serialization.XmlEnumAttribute("")]

        Item,

    }

    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]

    [System.SerializableAttribute()]

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]

    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1", IsNullable=false)]

    public enum MeasurePntsClassification {

        

        FormControl,

        

        QualityInspection,

        

        bySupervisor,

        

        byInspector,

        

        ExtraFormControl,

        

        Any,

    }

    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]

    [System.SerializableAttribute()]

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]

    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1", IsNullable=false)]

    public enum StructureTypeStationType {

        

        NO,

        

        SP,

        

        STA,

        

        距離標,

    }

    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]

    [System.SerializableAttribute()]

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]

    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1", IsNullable=false)]

    public enum SurveyRefPntRefType {

        

        [System.Xml.Serialization.XmlEnumAttribute("2D")]

        Item2D,

        

        BM,

        

        [System.Xml.Serialization.XmlEnumAttribute("3D")]

        Item3D,

    }

    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]

    [System.SerializableAttribute()]

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]

    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1", IsNullable=false)]

    public enum SurveySetsEquipmentType {

        

        [System.Xml.Serialization.XmlEnumAttribute("2級TS")]

        Item2級TS,

        

        [System.Xml.Serialization.XmlEnumAttribute("3級TS")]

        Item3級TS,

        

        [System.Xml.Serialization.XmlEnumAttribute("RTK-GNSS")]

        RTKGNSS,

    }

    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]

    [System.SerializableAttribute()]

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]

    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1", IsNullable=false)]

    public enum SurveySetsSetupType {

        

        既知点設置,

        

        後方交会法,

        

        ローカライゼーションあり,

        

        ローカライゼーションなし,

    }

}
