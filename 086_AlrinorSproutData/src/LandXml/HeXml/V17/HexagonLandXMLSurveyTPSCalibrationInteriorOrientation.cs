using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    public class HexagonLandXMLSurveyTPSCalibrationInteriorOrientation {
        
        private string uniqueIDField;
        
        private double principalPntXField;
        
        private double principalPntYField;
        
        private double cameraConstantField;
        
        private double crossHairPosXField;
        
        private double crossHairPosYField;
        
        private double virtualCameraConstantField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PrincipalPntX {
            get {
                return this.principalPntXField;
            }
            set {
                this.principalPntXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PrincipalPntY {
            get {
                return this.principalPntYField;
            }
            set {
                this.principalPntYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CameraConstant {
            get {
                return this.cameraConstantField;
            }
            set {
                this.cameraConstantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CrossHairPosX {
            get {
                return this.crossHairPosXField;
            }
            set {
                this.crossHairPosXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CrossHairPosY {
            get {
                return this.crossHairPosYField;
            }
            set {
                this.crossHairPosYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VirtualCameraConstant {
            get {
                return this.virtualCameraConstantField;
            }
            set {
                this.virtualCameraConstantField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double x { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double y { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PrincipalDistance { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }
}
