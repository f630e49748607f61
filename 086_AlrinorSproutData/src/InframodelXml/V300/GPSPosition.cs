using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.0")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
    public class GPSPosition
    {
        private PointType targetPointField;

        private GPSQCInfoLevel1 gPSQCInfoLevel1Field;

        private GPSQCInfoLevel2 gPSQCInfoLevel2Field;

        private object[] itemsField;

        private string setupIDField;

        private string setIDField;

        private double wgsHeightField;

        private bool wgsHeightFieldSet;

        private double wgsLatitudeField;

        private bool wgsLatitudeFieldSet;

        private double wgsLongitudeField;

        private bool wgsLongitudeFieldSet;

        private string purposeField;

        private string[] coordGeomRefsField;

        private string pntRefField;

        public GPSPosition()
        {
            gPSQCInfoLevel2Field = null;
            gPSQCInfoLevel1Field = null;
            targetPointField = null;
        }

        [XmlElement(Order = 0)]
        public PointType TargetPoint
        {
            get
            {
                return targetPointField;
            }
            set
            {
                targetPointField = value;
            }
        }

        [XmlElement(Order = 1)]
        public GPSQCInfoLevel1 GPSQCInfoLevel1
        {
            get
            {
                return gPSQCInfoLevel1Field;
            }
            set
            {
                gPSQCInfoLevel1Field = value;
            }
        }

        [XmlElement(Order = 2)]
        public GPSQCInfoLevel2 GPSQCInfoLevel2
        {
            get
            {
                return gPSQCInfoLevel2Field;
            }
            set
            {
                gPSQCInfoLevel2Field = value;
            }
        }

        [XmlElement("Feature", typeof(FeatureType), Order = 3)]
        [XmlElement("FieldNote", typeof(FieldNote), Order = 3)]
        public object[] Items
        {
            get
            {
                return itemsField;
            }
            set
            {
                itemsField = value;
            }
        }

        [XmlAttribute(DataType = "IDREF")]
        public string setupID
        {
            get
            {
                return setupIDField;
            }
            set
            {
                setupIDField = value;
            }
        }

        [XmlAttribute]
        public string setID
        {
            get
            {
                return setIDField;
            }
            set
            {
                setIDField = value;
            }
        }

        [XmlAttribute]
        public double wgsHeight
        {
            get
            {
                return wgsHeightField;
            }
            set
            {
                wgsHeightField = value;
                wgsHeightFieldSet = true;
            }
        }

        [XmlAttribute]
        public double wgsLatitude
        {
            get
            {
                return wgsLatitudeField;
            }
            set
            {
                wgsLatitudeField = value;
                wgsLatitudeFieldSet = true;
            }
        }

        [XmlAttribute]
        public double wgsLongitude
        {
            get
            {
                return wgsLongitudeField;
            }
            set
            {
                wgsLongitudeField = value;
                wgsLongitudeFieldSet = true;
            }
        }

        [XmlAttribute]
        public string purpose
        {
            get
            {
                return purposeField;
            }
            set
            {
                purposeField = value;
            }
        }

        [XmlAttribute]
        public string[] coordGeomRefs
        {
            get
            {
                return coordGeomRefsField;
            }
            set
            {
                coordGeomRefsField = value;
            }
        }

        [XmlAttribute]
        public string pntRef
        {
            get
            {
                return pntRefField;
            }
            set
            {
                pntRefField = value;
            }
        }

        public bool TargetPointSpecified => !Equals(targetPointField, null);

        public bool GPSQCInfoLevel1Specified => !Equals(gPSQCInfoLevel1Field, null);

        public bool GPSQCInfoLevel2Specified => !Equals(gPSQCInfoLevel2Field, null);

        public bool ItemsSpecified => !Equals(itemsField, null);

        public bool setupIDSpecified => !Equals(setupIDField, null);

        public bool setIDSpecified => !Equals(setIDField, null);

        public bool wgsHeightSpecified => wgsHeightFieldSet;

        public bool wgsLatitudeSpecified => wgsLatitudeFieldSet;

        public bool wgsLongitudeSpecified => wgsLongitudeFieldSet;

        public bool purposeSpecified => !Equals(purposeField, null);

        public bool coordGeomRefsSpecified => !Equals(coordGeomRefsField, null);

        public bool pntRefSpecified => !Equals(pntRefField, null);
    }
}
