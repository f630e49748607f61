using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V11
{
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    public class HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection
    {
        private double falseEField;
        private double falseNField;
        private double lambda0Field;
        private double phi0Field;
        private double scale0Field;
        private double phiField;

        [XmlAttribute]
        public double falseE
        {
            get => falseEField;
            set => falseEField = value;
        }

        [XmlAttribute]
        public double falseN
        {
            get => falseNField;
            set => falseNField = value;
        }

        [XmlAttribute]
        public double lambda0
        {
            get => lambda0Field;
            set => lambda0Field = value;
        }

        [XmlAttribute]
        public double phi0
        {
            get => phi0Field;
            set => phi0Field = value;
        }

        [XmlAttribute]
        public double scale0
        {
            get => scale0Field;
            set => scale0Field = value;
        }

        [XmlAttribute]
        public double phi
        {
            get => phiField;
            set => phiField = value;
        }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    public class HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale
    {
        private double falseEField;
        private double falseNField;
        private double lambda0Field;
        private double phi0Field;
        private double phi1Field;
        private double phi2Field;

        [XmlAttribute]
        public double falseE
        {
            get => falseEField;
            set => falseEField = value;
        }

        [XmlAttribute]
        public double falseN
        {
            get => falseNField;
            set => falseNField = value;
        }

        [XmlAttribute]
        public double lambda0
        {
            get => lambda0Field;
            set => lambda0Field = value;
        }

        [XmlAttribute]
        public double phi0
        {
            get => phi0Field;
            set => phi0Field = value;
        }

        [XmlAttribute]
        public double phi1
        {
            get => phi1Field;
            set => phi1Field = value;
        }

        [XmlAttribute]
        public double phi2
        {
            get => phi2Field;
            set => phi2Field = value;
        }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    public class HexagonLandXMLCoordinateSystemProjectionMercatorProjection
    {
        private double falseEField;
        private double falseNField;
        private double lambda0Field;

        [XmlAttribute]
        public double falseE
        {
            get => falseEField;
            set => falseEField = value;
        }

        [XmlAttribute]
        public double falseN
        {
            get => falseNField;
            set => falseNField = value;
        }

        [XmlAttribute]
        public double lambda0
        {
            get => lambda0Field;
            set => lambda0Field = value;
        }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    public partial class HexagonLandXMLCoordinateSystemProjectionObliqueMercator
    {
        private double falseEField;
        private double falseNField;
        private double lambda0Field;
        private double phi0Field;
        private double angleField;
        private AngleChoiceType angleChoiceField;
        private double scale0Field;

        [XmlAttribute]
        public double falseE
        {
            get => falseEField;
            set => falseEField = value;
        }

        [XmlAttribute]
        public double falseN
        {
            get => falseNField;
            set => falseNField = value;
        }

        [XmlAttribute]
        public double lambda0
        {
            get => lambda0Field;
            set => lambda0Field = value;
        }

        [XmlAttribute]
        public double phi0
        {
            get => phi0Field;
            set => phi0Field = value;
        }

        [XmlAttribute]
        public double angle
        {
            get => angleField;
            set => angleField = value;
        }

        [XmlAttribute]
        public AngleChoiceType angleChoice
        {
            get => angleChoiceField;
            set => angleChoiceField = value;
        }

        [XmlAttribute]
        public double scale0
        {
            get => scale0Field;
            set => scale0Field = value;
        }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    public class HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection
    {
        private double falseEField;
        private double falseNField;
        private double lambda0Field;
        private double phi0Field;
        private double scale0Field;

        [XmlAttribute]
        public double falseE
        {
            get => falseEField;
            set => falseEField = value;
        }

        [XmlAttribute]
        public double falseN
        {
            get => falseNField;
            set => falseNField = value;
        }

        [XmlAttribute]
        public double lambda0
        {
            get => lambda0Field;
            set => lambda0Field = value;
        }

        [XmlAttribute]
        public double phi0
        {
            get => phi0Field;
            set => phi0Field = value;
        }

        [XmlAttribute]
        public double scale0
        {
            get => scale0Field;
            set => scale0Field = value;
        }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    public partial class HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection
    {
        private double falseEField;
        private double falseNField;
        private double lambda0Field;
        private double phi0Field;
        private double angleField;
        private AngleChoiceType angleChoiceField;
        private double scale0Field;
        private bool rectifyField;

        [XmlAttribute]
        public double falseE
        {
            get => falseEField;
            set => falseEField = value;
        }

        [XmlAttribute]
        public double falseN
        {
            get => falseNField;
            set => falseNField = value;
        }

        [XmlAttribute]
        public double lambda0
        {
            get => lambda0Field;
            set => lambda0Field = value;
        }

        [XmlAttribute]
        public double phi0
        {
            get => phi0Field;
            set => phi0Field = value;
        }

        [XmlAttribute]
        public double angle
        {
            get => angleField;
            set => angleField = value;
        }

        [XmlAttribute]
        public AngleChoiceType angleChoice
        {
            get => angleChoiceField;
            set => angleChoiceField = value;
        }

        [XmlAttribute]
        public double scale0
        {
            get => scale0Field;
            set => scale0Field = value;
        }

        [XmlAttribute]
        public bool rectify
        {
            get => rectifyField;
            set => rectifyField = value;
        }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    public partial class HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection
    {
        private double falseEField;
        private double falseNField;
        private double lambda0Field;
        private double phi0Field;
        private double zoneWidthField;
        private double scale0Field;

        [XmlAttribute]
        public double falseE
        {
            get => falseEField;
            set => falseEField = value;
        }

        [XmlAttribute]
        public double falseN
        {
            get => falseNField;
            set => falseNField = value;
        }

        [XmlAttribute]
        public double lambda0
        {
            get => lambda0Field;
            set => lambda0Field = value;
        }

        [XmlAttribute]
        public double phi0
        {
            get => phi0Field;
            set => phi0Field = value;
        }

        [XmlAttribute]
        public double zoneWidth
        {
            get => zoneWidthField;
            set => zoneWidthField = value;
        }

        [XmlAttribute]
        public double scale0
        {
            get => scale0Field;
            set => scale0Field = value;
        }
    }
}
