using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311
{
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    [XmlRoot("Cone", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [Serializable]
    public class ConeType : AbstractGriddedSurfaceType
    {

        private CurveInterpolationType horizontalCurveTypeField;

        private bool horizontalCurveTypeFieldSpecified;

        private CurveInterpolationType verticalCurveTypeField;

        private bool verticalCurveTypeFieldSpecified;

        public ConeType()
        {
            this.horizontalCurveTypeField = CurveInterpolationType.circularArc3Points;
            this.verticalCurveTypeField = CurveInterpolationType.linear;
        }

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
