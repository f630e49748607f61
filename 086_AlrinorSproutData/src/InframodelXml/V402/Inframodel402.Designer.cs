namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute("AdverseSE", Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum adverseSEType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("non-adverse")]
        nonadverse,
        
        /// <remarks/>
        adverse,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum angularType {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum beaconProtectionType {
        
        /// <remarks/>
        cover,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cover and box")]
        coverandbox,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("fence enclosure")]
        fenceenclosure,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("marker post")]
        markerpost,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("no protection")]
        noprotection,
        
        /// <remarks/>
        other,
        
        /// <remarks/>
        quadripod,
        
        /// <remarks/>
        unknown,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum beaconType {
        
        /// <remarks/>
        cairn,
        
        /// <remarks/>
        chimney,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("large quadripod")]
        largequadripod,
        
        /// <remarks/>
        lighthouse,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("marine beacon")]
        marinebeacon,
        
        /// <remarks/>
        mast,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("mast with targets")]
        mastwithtargets,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("no beacon")]
        nobeacon,
        
        /// <remarks/>
        other,
        
        /// <remarks/>
        pillar,
        
        /// <remarks/>
        post,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("small quadripod")]
        smallquadripod,
        
        /// <remarks/>
        tower,
        
        /// <remarks/>
        tripod,
        
        /// <remarks/>
        unknown,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum breakLineType {
        
        /// <remarks/>
        standard,
        
        /// <remarks/>
        wall,
        
        /// <remarks/>
        proximity,
        
        /// <remarks/>
        nondestructive,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum bridgeProjectType {
        
        /// <remarks/>
        @new,
        
        /// <remarks/>
        existing,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum clockwise {
        
        /// <remarks/>
        cw,
        
        /// <remarks/>
        ccw,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum cornerType {
        
        /// <remarks/>
        unknown,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum crashIntersectionRelation {
        
        /// <remarks/>
        unknown,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("non-intersection-related")]
        nonintersectionrelated,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("intersection-related")]
        intersectionrelated,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum crashSeverityType {
        
        /// <remarks/>
        fatal,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nonfatal ")]
        nonfatal,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("propery-damage-only")]
        properydamageonly,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum curbType {
        
        /// <remarks/>
        unknown,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum curveType {
        
        /// <remarks/>
        arc,
        
        /// <remarks/>
        chord,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum dataFormatType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Offset Elevation")]
        OffsetElevation,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Slope Distance")]
        SlopeDistance,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum ditchBottomShape {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("true-V")]
        trueV,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rounded-V")]
        roundedV,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rounded-trapezoidal")]
        roundedtrapezoidal,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("flat-trapezoidal")]
        flattrapezoidal,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum elevationType {
        
        /// <remarks/>
        meter,
        
        /// <remarks/>
        kilometer,
        
        /// <remarks/>
        feet,
        
        /// <remarks/>
        miles,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum functionalClassType {
        
        /// <remarks/>
        arterial,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("collector ")]
        collector,
        
        /// <remarks/>
        local,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum impArea {
        
        /// <remarks/>
        acre,
        
        /// <remarks/>
        squareFoot,
        
        /// <remarks/>
        squareInch,
        
        /// <remarks/>
        squareMiles,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum impDiameter {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum impFlow {
        
        /// <remarks/>
        US_gallonPerDay,
        
        /// <remarks/>
        IMP_gallonPerDay,
        
        /// <remarks/>
        cubicFeetDay,
        
        /// <remarks/>
        US_gallonPerMinute,
        
        /// <remarks/>
        IMP_gallonPerMinute,
        
        /// <remarks/>
        acreFeetDay,
        
        /// <remarks/>
        cubicFeetSecond,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum impHeight {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum impLinear {
        
        /// <remarks/>
        foot,

        /// <remarks/>
        USSurveyFoot,
        
        /// <remarks/>
        inch,
        
        /// <remarks/>
        mile,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum impPressure {
        
        /// <remarks/>
        inchHG,
        
        /// <remarks/>
        inHG,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum impTemperature {
        
        /// <remarks/>
        fahrenheit,
        
        /// <remarks/>
        kelvin,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum impVelocity {
        
        /// <remarks/>
        feetPerSecond,
        
        /// <remarks/>
        milesPerHour,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum maneuverType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("A-stop-on-rural-road")]
        Astoponruralroad,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("C-speed-path-direction-change-on-rural-road")]
        Cspeedpathdirectionchangeonruralroad,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum metTemperature {
        
        /// <remarks/>
        celsius,
        
        /// <remarks/>
        kelvin,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum metVelocity {
        
        /// <remarks/>
        metersPerSecond,
        
        /// <remarks/>
        kilometersPerHour,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum monumentCategory {
        
        /// <remarks/>
        benchmark,
        
        /// <remarks/>
        central,
        
        /// <remarks/>
        reference,
        
        /// <remarks/>
        rural,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("standard traverse")]
        standardtraverse,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("urban standard traverse")]
        urbanstandardtraverse,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum observationStatusType {
        
        /// <remarks/>
        modified,
        
        /// <remarks/>
        deleted,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum parcelStateType {
        
        /// <remarks/>
        affected,
        
        /// <remarks/>
        created,
        
        /// <remarks/>
        encroached,
        
        /// <remarks/>
        extinguished,
        
        /// <remarks/>
        referenced,
        
        /// <remarks/>
        proposed,
        
        /// <remarks/>
        existing,
        
        /// <remarks/>
        adjoining,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum pipeNetworkType {
        
        /// <remarks/>
        sanitary,
        
        /// <remarks/>
        storm,
        
        /// <remarks/>
        water,
        
        /// <remarks/>
        other,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum pointGeometryType {
        
        /// <remarks/>
        point,
        
        /// <remarks/>
        curve,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum purposeType {
        
        /// <remarks/>
        normal,
        
        /// <remarks/>
        check,
        
        /// <remarks/>
        backsight,
        
        /// <remarks/>
        foresight,
        
        /// <remarks/>
        traverse,
        
        /// <remarks/>
        sideshot,
        
        /// <remarks/>
        resection,
        
        /// <remarks/>
        levelLoop,
        
        /// <remarks/>
        digitalLevel,
        
        /// <remarks/>
        remoteElevation,
        
        /// <remarks/>
        recipricalObservation,
        
        /// <remarks/>
        topo,
        
        /// <remarks/>
        cutSheets,
        
        /// <remarks/>
        asbuilt,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum roadSignType {
        
        /// <remarks/>
        regulatory,
        
        /// <remarks/>
        guide,
        
        /// <remarks/>
        warning,
        
        /// <remarks/>
        specificService,
        
        /// <remarks/>
        tourist,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("recreation-cultural")]
        recreationcultural,
        
        /// <remarks/>
        emergencyManagement,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum roadTerrainType {
        
        /// <remarks/>
        flat,
        
        /// <remarks/>
        rolling,
        
        /// <remarks/>
        mountainous,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum sideofRoadType {
        
        /// <remarks/>
        right,
        
        /// <remarks/>
        left,
        
        /// <remarks/>
        both,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum spiralType {
        
        /// <remarks/>
        biquadratic,
        
        /// <remarks/>
        bloss,
        
        /// <remarks/>
        clothoid,
        
        /// <remarks/>
        cosine,
        
        /// <remarks/>
        cubic,
        
        /// <remarks/>
        sinusoid,
        
        /// <remarks/>
        revBiquadratic,
        
        /// <remarks/>
        revBloss,
        
        /// <remarks/>
        revCosine,
        
        /// <remarks/>
        revSinusoid,
        
        /// <remarks/>
        sineHalfWave,
        
        /// <remarks/>
        biquadraticParabola,
        
        /// <remarks/>
        cubicParabola,
        
        /// <remarks/>
        japaneseCubic,
        
        /// <remarks/>
        radioid,
        
        /// <remarks/>
        weinerBogen,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum stateType {
        
        /// <remarks/>
        abandoned,
        
        /// <remarks/>
        destroyed,
        
        /// <remarks/>
        existing,
        
        /// <remarks/>
        proposed,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum stationIncrementDirectionType {
        
        /// <remarks/>
        increasing,
        
        /// <remarks/>
        decreasing,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IncludeInSchema=false)]
    [System.Xml.Serialization.XmlRoot(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum ItemsChoiceType3 {
        
        /// <remarks/>
        BridgeElement,
        
        /// <remarks/>
        Classification,
        
        /// <remarks/>
        CrashData,
        
        /// <remarks/>
        DecisionSightDistance,
        
        /// <remarks/>
        Feature,
        
        /// <remarks/>
        Lanes,
        
        /// <remarks/>
        NoPassingZone,
        
        /// <remarks/>
        PlanFeature,
        
        /// <remarks/>
        Roadside,
        
        /// <remarks/>
        Speeds,
        
        /// <remarks/>
        TrafficVolume,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IncludeInSchema=false)]
    [System.Xml.Serialization.XmlRoot(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum ItemsChoiceType2 {
        
        /// <remarks/>
        AdverseSE,
        
        /// <remarks/>
        BeginRunoffSta,
        
        /// <remarks/>
        BeginRunoutSta,
        
        /// <remarks/>
        EndofRunoutSta,
        
        /// <remarks/>
        Feature,
        
        /// <remarks/>
        FullSuperSta,
        
        /// <remarks/>
        FullSuperelev,
        
        /// <remarks/>
        RunoffSta,
        
        /// <remarks/>
        StartofRunoutSta,
    }
}
