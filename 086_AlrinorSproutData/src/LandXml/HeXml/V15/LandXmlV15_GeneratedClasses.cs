using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class Helmert2DTransformationType {
        
        private double rotationField;
        
        private double rotationOriginalXField;
        
        private double rotationOriginalYField;
        
        private double shiftdXField;
        
        private double shiftdYField;
        
        private double scaleField;
        
        private TransformationModelType transformationModelField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotation {
            get {
                return this.rotationField;
            }
            set {
                this.rotationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationOriginalX {
            get {
                return this.rotationOriginalXField;
            }
            set {
                this.rotationOriginalXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationOriginalY {
            get {
                return this.rotationOriginalYField;
            }
            set {
                this.rotationOriginalYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftdX {
            get {
                return this.shiftdXField;
            }
            set {
                this.shiftdXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftdY {
            get {
                return this.shiftdYField;
            }
            set {
                this.shiftdYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale {
            get {
                return this.scaleField;
            }
            set {
                this.scaleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TransformationModelType transformationModel {
            get {
                return this.transformationModelField;
            }
            set {
                this.transformationModelField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class Helmert3DTransformationType {
        
        private double rotationXField;
        
        private double rotationYField;
        
        private double rotationZField;
        
        private double rotationOriginalXField;
        
        private double rotationOriginalYField;
        
        private double rotationOriginalZField;
        
        private double shiftdXField;
        
        private double shiftdYField;
        
        private double shiftdZField;
        
        private double scaleField;
        
        private HeightKindType heightKindField;
        
        private TransformationModelType transformationModelField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationX {
            get {
                return this.rotationXField;
            }
            set {
                this.rotationXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationY {
            get {
                return this.rotationYField;
            }
            set {
                this.rotationYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationZ {
            get {
                return this.rotationZField;
            }
            set {
                this.rotationZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationOriginalX {
            get {
                return this.rotationOriginalXField;
            }
            set {
                this.rotationOriginalXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationOriginalY {
            get {
                return this.rotationOriginalYField;
            }
            set {
                this.rotationOriginalYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationOriginalZ {
            get {
                return this.rotationOriginalZField;
            }
            set {
                this.rotationOriginalZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftdX {
            get {
                return this.shiftdXField;
            }
            set {
                this.shiftdXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftdY {
            get {
                return this.shiftdYField;
            }
            set {
                this.shiftdYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftdZ {
            get {
                return this.shiftdZField;
            }
            set {
                this.shiftdZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale {
            get {
                return this.scaleField;
            }
            set {
                this.scaleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType heightKind {
            get {
                return this.heightKindField;
            }
            set {
                this.heightKindField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TransformationModelType transformationModel {
            get {
                return this.transformationModelField;
            }
            set {
                this.transformationModelField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class HexagonLandXMLCoordinateSystemDatumTransformation {
        
        private Helmert3DTransformationType helmert3DTransformationField;
        
        private string nameField;

        public HexagonLandXMLCoordinateSystemDatumTransformation() {
            this.helmert3DTransformationField = new Helmert3DTransformationType();
        }

        public Helmert3DTransformationType Helmert3DTransformation {
            get {
                return this.helmert3DTransformationField;
            }
            set {
                this.helmert3DTransformationField = value;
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public class HexagonLandXMLCoordinateSystemProjection {
        
        private object itemField;
        
        private string nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LambertConformalConicProjection", typeof(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection))]
        [System.Xml.Serialization.XmlElementAttribute("LambertProjectionWithoutScale", typeof(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale))]
        [System.Xml.Serialization.XmlElementAttribute("MercatorProjection", typeof(HexagonLandXMLCoordinateSystemProjectionMercatorProjection))]
        [System.Xml.Serialization.XmlElementAttribute("TransverseMercatorProjection", typeof(HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection))]
        [System.Xml.Serialization.XmlElementAttribute("UTMProjection", typeof(HexagonLandXMLCoordinateSystemProjectionUTMProjection))]
        [System.Xml.Serialization.XmlElementAttribute("ObliqueMercator", typeof(HexagonLandXMLCoordinateSystemProjectionObliqueMercator))]
        [System.Xml.Serialization.XmlElementAttribute("PolarStereographicProjection", typeof(HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection))]
        [System.Xml.Serialization.XmlElementAttribute("Cassini-SoldnerProjection", typeof(HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection))]
        [System.Xml.Serialization.XmlElementAttribute("RectifiedSkewedOrthometricProjection", typeof(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection))]
        [System.Xml.Serialization.XmlElementAttribute("DoubleStereographicProjection", typeof(HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection))]
        [System.Xml.Serialization.XmlElementAttribute("CustomizedProjection", typeof(HexagonLandXMLCoordinateSystemProjectionCustomizedProjection))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection {
        
        private double falseEField;
        
        private double falseNField;
        
        private double lambda0Field;
        
        private double phi0Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseE {
            get {
                return this.falseEField;
            }
            set {
                this.falseEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseN {
            get {
                return this.falseNField;
            }
            set {
                this.falseNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lambda0 {
            get {
                return this.lambda0Field;
            }
            set {
                this.lambda0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phi0 {
            get {
                return this.phi0Field;
            }
            set {
                this.phi0Field = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class HexagonLandXMLCoordinateSystemProjectionCustomizedProjection {
        
        private CustomizedProjectionKind customizedProjectionKindField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CustomizedProjectionKind customizedProjectionKind {
            get {
                return this.customizedProjectionKindField;
            }
            set {
                this.customizedProjectionKindField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection {
        
        private double falseEField;
        
        private double falseNField;
        
        private double lambda0Field;
        
        private double phi0Field;
        
        private double scale0Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseE {
            get {
                return this.falseEField;
            }
            set {
                this.falseEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseN {
            get {
                return this.falseNField;
            }
            set {
                this.falseNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lambda0 {
            get {
                return this.lambda0Field;
            }
            set {
                this.lambda0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phi0 {
            get {
                return this.phi0Field;
            }
            set {
                this.phi0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale0 {
            get {
                return this.scale0Field;
            }
            set {
                this.scale0Field = value;
            }
        }
    }
}
