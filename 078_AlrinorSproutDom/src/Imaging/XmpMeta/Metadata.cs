namespace Alrinor.Sprout.Dom.Imaging.XmpMeta
{
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
    public enum DistortionModel {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        DistortionModel1,
        
        /// <remarks/>
        DistortionModel2,
        
        /// <remarks/>
        DistortionModel3,
        
        /// <remarks/>
        DistortionModel4,
        
        /// <remarks/>
        DistortionModel5,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/platform/1.0/")]
    public enum PlatformKind {
        
        /// <remarks/>
        Backpack,
        
        /// <remarks/>
        Rover,
        
        /// <remarks/>
        Handheld,
        
        /// <remarks/>
        Airplane,
        
        /// <remarks/>
        Copter,
        
        /// <remarks/>
        Helicopter,
        
        /// <remarks/>
        Drone,
        
        /// <remarks/>
        GroundVehicle,
        
        /// <remarks/>
        GS,
        
        /// <remarks/>
        Other,
    }
}
