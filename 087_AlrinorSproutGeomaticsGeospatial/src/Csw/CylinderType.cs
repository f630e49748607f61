using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    [DesignerCategory("code")]
    [Serializable]
    public class CylinderType : AbstractGriddedSurfaceType
    {
        private CurveInterpolationType horizontalCurveTypeField;

        private bool horizontalCurveTypeFieldSpecified;

        private CurveInterpolationType verticalCurveTypeField;

        private bool verticalCurveTypeFieldSpecified;

        [XmlAttribute]
        public CurveInterpolationType horizontalCurveType
        {
            get
            {
                return this.horizontalCurveTypeField;
            }
            set
            {
                this.horizontalCurveTypeField = value;
            }
        }

        [XmlIgnore]
        public bool horizontalCurveTypeSpecified
        {
            get
            {
                return this.horizontalCurveTypeFieldSpecified;
            }
            set
            {
                this.horizontalCurveTypeFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public CurveInterpolationType verticalCurveType
        {
            get
            {
                return this.verticalCurveTypeField;
            }
            set
            {
                this.verticalCurveTypeField = value;
            }
        }

        [XmlIgnore]
        public bool verticalCurveTypeSpecified
        {
            get
            {
                return this.verticalCurveTypeFieldSpecified;
            }
            set
            {
                this.verticalCurveTypeFieldSpecified = value;
            }
        }
    }
}
