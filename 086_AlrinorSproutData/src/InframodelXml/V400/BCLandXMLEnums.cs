namespace Alrinor.Sprout.Data.InframodelXml.V400 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum latLongAngularType {
        
        /// <remarks/>
        radians,
        
        /// <remarks/>
        grads,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("decimal degrees")]
        decimaldegrees,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("decimal dd.mm.ss")]
        decimalddmmss,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum metArea {
        
        /// <remarks/>
        hectare,
        
        /// <remarks/>
        squareMeter,
        
        /// <remarks/>
        squareMillimeter,
        
        /// <remarks/>
        squareCentimeter,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum metDiameter {
        
        /// <remarks/>
        millimeter,
        
        /// <remarks/>
        centimeter,
        
        /// <remarks/>
        meter,
        
        /// <remarks/>
        kilometer,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum metFlow {
        
        /// <remarks/>
        cubicMeterSecond,
        
        /// <remarks/>
        literPerSecond,
        
        /// <remarks/>
        literPerMinute,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum metHeight {
        
        /// <remarks/>
        millimeter,
        
        /// <remarks/>
        centimeter,
        
        /// <remarks/>
        meter,
        
        /// <remarks/>
        kilometer,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum metLinear {
        
        /// <remarks/>
        millimeter,
        
        /// <remarks/>
        centimeter,
        
        /// <remarks/>
        meter,
        
        /// <remarks/>
        kilometer,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum metPressure {
        
        /// <remarks/>
        HPA,
        
        /// <remarks/>
        milliBars,
        
        /// <remarks/>
        mmHG,
        
        /// <remarks/>
        millimeterHG,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum metTemperature {
        
        /// <remarks/>
        celsius,
        
        /// <remarks/>
        kelvin,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum metVelocity {
        
        /// <remarks/>
        metersPerSecond,
        
        /// <remarks/>
        kilometersPerHour,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum metVolume {
        
        /// <remarks/>
        cubicMeter,
        
        /// <remarks/>
        liter,
        
        /// <remarks/>
        hectareMeter,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum metWidth {
        
        /// <remarks/>
        millimeter,
        
        /// <remarks/>
        centimeter,
        
        /// <remarks/>
        meter,
        
        /// <remarks/>
        kilometer,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum impArea {
        
        /// <remarks/>
        acre,
        
        /// <remarks/>
        squareFoot,
        
        /// <remarks/>
        squareIncch,
        
        /// <remarks/>
        squareMile,
        
        /// <remarks/>
        squareYard,
        
        /// <remarks/>
        squareUsSurveyFoot,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum impDiameter {
        
        /// <remarks/>
        foot,
        
        /// <remarks/>
        USSurveyFoot,
        
        /// <remarks/>
        inch,
        
        /// <remarks/>
        yard,
        
        /// <remarks/>
        mile,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum impFlow {
        
        /// <remarks/>
        cubicFootSecond,
        
        /// <remarks/>
        US_gallonPerSecond,
        
        /// <remarks/>
        US_gallonPerMinute,
        
        /// <remarks/>
        IMP_gallonPerSecond,
        
        /// <remarks/>
        IMP_gallonPerMinute,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum impHeight {
        
        /// <remarks/>
        foot,
        
        /// <remarks/>
        USSurveyFoot,
        
        /// <remarks/>
        inch,
        
        /// <remarks/>
        yard,
        
        /// <remarks/>
        mile,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum impLinear {
        
        /// <remarks/>
        foot,
        
        /// <remarks/>
        USSurveyFoot,
        
        /// <remarks/>
        inch,
        
        /// <remarks/>
        yard,
        
        /// <remarks/>
        mile,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum impPressure {
        
        /// <remarks/>
        psi,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("inch-Hg")]
        inchHg,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum impTemperature {
        
        /// <remarks/>
        fahrenheit,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.0", IsNullable = false)]
    public enum impVelocity
    {

        /// <remarks/>
        feetPerSecond,

        /// <remarks/>
        milesPerHour
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum impVolume {
        
        /// <remarks/>
        US_gallon,
        
        /// <remarks/>
        IMP_gallon,
        
        /// <remarks/>
        cubicInch,
        
        /// <remarks/>
        cubicFeet,
        
        /// <remarks/>
        cubicYard,
        
        /// <remarks/>
        acreFeet,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum impWidth {
        
        /// <remarks/>
        foot,
        
        /// <remarks/>
        USSurveyFoot,
        
        /// <remarks/>
        inch,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum inOut {
        
        /// <remarks/>
        @in,
        
        /// <remarks/>
        @out,
        
        /// <remarks/>
        both,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum intersectionConstructionType {
        
        /// <remarks/>
        existing,
        
        /// <remarks/>
        improvement,
        
        /// <remarks/>
        @new,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum laneTaperType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("straight-line")]
        straightline,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("partial-tangent")]
        partialtangent,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("symmetrical-reverse-curve")]
        symmetricalreversecurve,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("asymmetrical-reverse-curve")]
        asymmetricalreversecurve,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum maneuverType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("A-stop-on-rural-road")]
        Astoponruralroad,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("C-speed-path-direction-change-on-rural-road")]
        Cspeedpathdirectionchangeonruralroad,
    }
}
