#region Using

using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;

#endregion

namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    /// <remarks/>
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.0")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
    public class GradeModel
    {
        private object[] itemsField;

        private string descField;

        private string nameField;

        private stateType stateField;

        private bool stateFieldSpecified;

        /// <remarks/>
        [XmlElement("Feature", typeof(FeatureType), Order = 0)]
        [XmlElement("GradeSurface", typeof(GradeSurface), Order = 0)]
        public object[] Items
        {
            set
            {
                itemsField = value;
            }
            get
            {
                return itemsField;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string desc
        {
            set
            {
                descField = value;
            }
            get
            {
                return descField;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string name
        {
            set
            {
                nameField = value;
            }
            get
            {
                return nameField;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public stateType state
        {
            set
            {
                stateField = value;
            }
            get
            {
                return stateField;
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool stateSpecified
        {
            set
            {
                stateFieldSpecified = value;
            }
            get
            {
                return stateFieldSpecified;
            }
        }

        /// <remarks/>
        public bool ItemsSpecified
        {
            get
            {
                return object.Equals(itemsField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool descSpecified
        {
            get
            {
                return object.Equals(descField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool nameSpecified
        {
            get
            {
                return object.Equals(nameField, null)
                    ? false
                    : true;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.0")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
    public class GradeSurface
    {
        private object[] itemsField;

        private string alignmentRefField;

        private string stationAlignmentRefField;

        private zoneSurfaceType surfaceTypeField;

        private string surfaceRefField;

        private string[] surfaceRefsField;

        private string[] cgPointRefsField;

        private string nameField;

        private string descField;

        private stateType stateField;

        private bool stateFieldSpecified;

        /// <remarks/>
        [XmlElement("Zones", typeof(Zones), Order = 0)]
        [XmlElement("Start", typeof(PointType), Order = 0)]
        [XmlElement("Feature", typeof(FeatureType), Order = 0)]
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

        /// <remarks/>
        [XmlAttribute]
        public string alignmentRef
        {
            get
            {
                return alignmentRefField;
            }
            set
            {
                alignmentRefField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string stationAlignmentRef
        {
            get
            {
                return stationAlignmentRefField;
            }
            set
            {
                stationAlignmentRefField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public zoneSurfaceType surfaceType
        {
            get
            {
                return surfaceTypeField;
            }
            set
            {
                surfaceTypeField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string surfaceRef
        {
            get
            {
                return surfaceRefField;
            }
            set
            {
                surfaceRefField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string[] surfaceRefs
        {
            get
            {
                return surfaceRefsField;
            }
            set
            {
                surfaceRefsField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string[] cgPointRefs
        {
            get
            {
                return cgPointRefsField;
            }
            set
            {
                cgPointRefsField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string name
        {
            get
            {
                return nameField;
            }
            set
            {
                nameField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string desc
        {
            get
            {
                return descField;
            }
            set
            {
                descField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public stateType state
        {
            get
            {
                return stateField;
            }
            set
            {
                stateField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool stateSpecified
        {
            get
            {
                return stateFieldSpecified;
            }
            set
            {
                stateFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool ItemsSpecified
        {
            get
            {
                return object.Equals(itemsField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool alignmentRefSpecified
        {
            get
            {
                return object.Equals(alignmentRefField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool stationAlignmentRefSpecified
        {
            get
            {
                return object.Equals(stationAlignmentRefField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool surfaceTypeSpecified
        {
            get
            {
                return object.Equals(surfaceTypeField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool surfaceRefSpecified
        {
            get
            {
                return object.Equals(surfaceRefField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool surfaceRefsSpecified
        {
            get
            {
                return object.Equals(surfaceRefsField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool cgPointRefsSpecified
        {
            get
            {
                return object.Equals(cgPointRefsField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool nameSpecified
        {
            get
            {
                return object.Equals(nameField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool descSpecified
        {
            get
            {
                return object.Equals(descField, null)
                    ? false
                    : true;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.0")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
    public class Zones
    {
        private object[] itemsField;

        private sideofRoadType sideField;

        private string descField;

        private string nameField;

        private stateType stateField;

        private bool stateFieldSpecified;

        /// <remarks/>
        [XmlElement("ZoneHinge", typeof(ZoneHinge), Order = 0)]
        [XmlElement("Zone", typeof(Zone), Order = 0)]
        [XmlElement("Feature", typeof(FeatureType), Order = 0)]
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

        /// <remarks/>
        [XmlAttribute]
        public sideofRoadType side
        {
            get
            {
                return sideField;
            }
            set
            {
                sideField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string desc
        {
            get
            {
                return descField;
            }
            set
            {
                descField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string name
        {
            get
            {
                return nameField;
            }
            set
            {
                nameField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public stateType state
        {
            get
            {
                return stateField;
            }
            set
            {
                stateField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool stateSpecified
        {
            get
            {
                return stateFieldSpecified;
            }
            set
            {
                stateFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool ItemsSpecified
        {
            get
            {
                return object.Equals(itemsField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool sideSpecified
        {
            get
            {
                return object.Equals(sideField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool descSpecified
        {
            get
            {
                return object.Equals(descField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool nameSpecified
        {
            get
            {
                return object.Equals(nameField, null)
                    ? false
                    : true;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.0")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
    public class Zone
    {
        private object[] itemsField;

        private string descField;

        private string nameField;

        private stateType stateField;

        private bool stateFieldSpecified;

        private int priorityField;

        private zoneCategoryType categoryField;

        private double staStartField;

        private double staEndField;

        private bool staEndFieldSpecified;

        private double startWidthField;

        private double startVertValueField;

        private zoneVertType startVertTypeField;

        private double endWidthField;

        private bool endWidthFieldSpecified;

        private double endVertValueField;

        private bool endVertValueFieldSpecified;

        private zoneVertType endVertTypeField;

        private bool endVertTypeFieldSpecified;

        /// <remarks/>
        [XmlElement("ZoneCutFill", typeof(ZoneCutFill), Order = 0)]
        [XmlElement("ZoneCrossSectStructure", typeof(ZoneCrossSectStructure), Order = 0)]
        [XmlElement("Feature", typeof(FeatureType), Order = 0)]
        [XmlElement("ZoneMaterial", typeof(ZoneMaterial), Order = 0)]
        [XmlElement("ZoneSlope", typeof(ZoneSlope), Order = 0)]
        [XmlElement("ZoneWidth", typeof(ZoneWidth), Order = 0)]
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

        /// <remarks/>
        [XmlAttribute]
        public string desc
        {
            get
            {
                return descField;
            }
            set
            {
                descField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string name
        {
            get
            {
                return nameField;
            }
            set
            {
                nameField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public stateType state
        {
            get
            {
                return stateField;
            }
            set
            {
                stateField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool stateSpecified
        {
            get
            {
                return stateFieldSpecified;
            }
            set
            {
                stateFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public int priority
        {
            get
            {
                return priorityField;
            }
            set
            {
                priorityField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public zoneCategoryType category
        {
            get
            {
                return categoryField;
            }
            set
            {
                categoryField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public double staStart
        {
            get
            {
                return staStartField;
            }
            set
            {
                staStartField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public double staEnd
        {
            get
            {
                return staEndField;
            }
            set
            {
                staEndField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool staEndSpecified
        {
            get
            {
                return staEndFieldSpecified;
            }
            set
            {
                staEndFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public double startWidth
        {
            get
            {
                return startWidthField;
            }
            set
            {
                startWidthField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public double startVertValue
        {
            get
            {
                return startVertValueField;
            }
            set
            {
                startVertValueField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public zoneVertType startVertType
        {
            get
            {
                return startVertTypeField;
            }
            set
            {
                startVertTypeField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public double endWidth
        {
            get
            {
                return endWidthField;
            }
            set
            {
                endWidthField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool endWidthSpecified
        {
            get
            {
                return endWidthFieldSpecified;
            }
            set
            {
                endWidthFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public double endVertValue
        {
            get
            {
                return endVertValueField;
            }
            set
            {
                endVertValueField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool endVertValueSpecified
        {
            get
            {
                return endVertValueFieldSpecified;
            }
            set
            {
                endVertValueFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public zoneVertType endVertType
        {
            get
            {
                return endVertTypeField;
            }
            set
            {
                endVertTypeField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool endVertTypeSpecified
        {
            get
            {
                return endVertTypeFieldSpecified;
            }
            set
            {
                endVertTypeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool ItemsSpecified
        {
            get
            {
                return object.Equals(itemsField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool descSpecified
        {
            get
            {
                return object.Equals(descField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool nameSpecified
        {
            get
            {
                return object.Equals(nameField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool prioritySpecified
        {
            get
            {
                return object.Equals(priorityField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool categorySpecified
        {
            get
            {
                return object.Equals(categoryField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool staStartSpecified
        {
            get
            {
                return object.Equals(staStartField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool startWidthSpecified
        {
            get
            {
                return object.Equals(startWidthField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool startVertValueSpecified
        {
            get
            {
                return object.Equals(startVertValueField, null)
                    ? false
                    : true;
            }
        }

        /// <remarks/>
        public bool startVertTypeSpecified
        {
            get
            {
                return object.Equals(startVertTypeField, null)
                    ? false
                    : true;
            }
        }
    }
}
