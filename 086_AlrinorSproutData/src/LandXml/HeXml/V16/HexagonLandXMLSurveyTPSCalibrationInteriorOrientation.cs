using System.ComponentModel;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{

    /// <remarks />
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLSurveyTPSCalibrationInteriorOrientation
    {

        private string uniqueIDField;

        private double principalPntXField;

        private double principalPntYField;

        private double cameraConstantField;

        private double crossHairPosXField;

        private double crossHairPosYField;

        private double virtualCameraConstantField;

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uniqueID
        {
            get
            {
                return this.uniqueIDField;
            }
            set
            {
                this.uniqueIDField = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PrincipalPntX
        {
            get
            {
                return this.principalPntXField;
            }
            set
            {
                this.principalPntXField = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PrincipalPntY
        {
            get
            {
                return this.principalPntYField;
            }
            set
            {
                this.principalPntYField = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CameraConstant
        {
            get
            {
                return this.cameraConstantField;
            }
            set
            {
                this.cameraConstantField = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CrossHairPosX
        {
            get
            {
                return this.crossHairPosXField;
            }
            set
            {
                this.crossHairPosXField = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CrossHairPosY
        {
            get
            {
                return this.crossHairPosYField;
            }
            set
            {
                this.crossHairPosYField = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VirtualCameraConstant
        {
            get
            {
                return this.virtualCameraConstantField;
            }
            set
            {
                this.virtualCameraConstantField = value;
            }
        }

        private string idField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        private double crossHairXField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CrossHairX {
            get {
                return this.crossHairXField;
            }
            set {
                this.crossHairXField = value;
            }
        }

        private double crossHairYField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CrossHairY {
            get {
                return this.crossHairYField;
            }
            set {
                this.crossHairYField = value;
            }
        }

        private double torsionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Torsion {
            get {
                return this.torsionField;
            }
            set {
                this.torsionField = value;
            }
        }
    }
}
