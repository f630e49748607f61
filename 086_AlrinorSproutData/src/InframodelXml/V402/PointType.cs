using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V402
{
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRoot("Start", Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public class PointType
    {
        private string nameField;

        private string descField;

        private string codeField;

        private stateType stateField;

        private bool stateFieldSpecified;

        private string pntRefField;

        private string featureRefField;

        private pointGeometryType pointGeometryField;

        private bool pointGeometryFieldSpecified;

        private DTMAttributeType dTMAttributeField;

        private bool dTMAttributeFieldSpecified;

        private DateTime timeStampField;

        private bool timeStampFieldSpecified;

        private surveyRoleType roleField;

        private bool roleFieldSpecified;

        private DateTime determinedTimeStampField;

        private bool determinedTimeStampFieldSpecified;

        private double ellipsoidHeightField;

        private bool ellipsoidHeightFieldSpecified;

        private double latitudeField;

        private bool latitudeFieldSpecified;

        private double longitudeField;

        private bool longitudeFieldSpecified;

        private string zoneField;

        private double northingStdErrorField;

        private bool northingStdErrorFieldSpecified;

        private double eastingStdErrorField;

        private bool eastingStdErrorFieldSpecified;

        private double elevationStdErrorField;

        private bool elevationStdErrorFieldSpecified;

        private string textField;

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

        [XmlAttribute]
        public string code
        {
            get
            {
                return codeField;
            }
            set
            {
                codeField = value;
            }
        }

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

        [XmlAttribute]
        public string featureRef
        {
            get
            {
                return featureRefField;
            }
            set
            {
                featureRefField = value;
            }
        }

        [XmlAttribute]
        public pointGeometryType pointGeometry
        {
            get
            {
                return pointGeometryField;
            }
            set
            {
                pointGeometryField = value;
            }
        }

        [XmlIgnore]
        public bool pointGeometrySpecified
        {
            get
            {
                return pointGeometryFieldSpecified;
            }
            set
            {
                pointGeometryFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public DTMAttributeType DTMAttribute
        {
            get
            {
                return dTMAttributeField;
            }
            set
            {
                dTMAttributeField = value;
            }
        }

        [XmlIgnore]
        public bool DTMAttributeSpecified
        {
            get
            {
                return dTMAttributeFieldSpecified;
            }
            set
            {
                dTMAttributeFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public DateTime timeStamp
        {
            get
            {
                return timeStampField;
            }
            set
            {
                timeStampField = value;
            }
        }

        [XmlIgnore]
        public bool timeStampSpecified
        {
            get
            {
                return timeStampFieldSpecified;
            }
            set
            {
                timeStampFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public surveyRoleType role
        {
            get
            {
                return roleField;
            }
            set
            {
                roleField = value;
            }
        }

        [XmlIgnore]
        public bool roleSpecified
        {
            get
            {
                return roleFieldSpecified;
            }
            set
            {
                roleFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public DateTime determinedTimeStamp
        {
            get
            {
                return determinedTimeStampField;
            }
            set
            {
                determinedTimeStampField = value;
            }
        }

        [XmlIgnore]
        public bool determinedTimeStampSpecified
        {
            get
            {
                return determinedTimeStampFieldSpecified;
            }
            set
            {
                determinedTimeStampFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double ellipsoidHeight
        {
            get
            {
                return ellipsoidHeightField;
            }
            set
            {
                ellipsoidHeightField = value;
            }
        }

        [XmlIgnore]
        public bool ellipsoidHeightSpecified
        {
            get
            {
                return ellipsoidHeightFieldSpecified;
            }
            set
            {
                ellipsoidHeightFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double latitude
        {
            get
            {
                return latitudeField;
            }
            set
            {
                latitudeField = value;
            }
        }

        [XmlIgnore]
        public bool latitudeSpecified
        {
            get
            {
                return latitudeFieldSpecified;
            }
            set
            {
                latitudeFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double longitude
        {
            get
            {
                return longitudeField;
            }
            set
            {
                longitudeField = value;
            }
        }

        [XmlIgnore]
        public bool longitudeSpecified
        {
            get
            {
                return longitudeFieldSpecified;
            }
            set
            {
                longitudeFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public string zone
        {
            get
            {
                return zoneField;
            }
            set
            {
                zoneField = value;
            }
        }

        [XmlAttribute]
        public double northingStdError
        {
            get
            {
                return northingStdErrorField;
            }
            set
            {
                northingStdErrorField = value;
            }
        }

        [XmlIgnore]
        public bool northingStdErrorSpecified
        {
            get
            {
                return northingStdErrorFieldSpecified;
            }
            set
            {
                northingStdErrorFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double eastingStdError
        {
            get
            {
                return eastingStdErrorField;
            }
            set
            {
                eastingStdErrorField = value;
            }
        }

        [XmlIgnore]
        public bool eastingStdErrorSpecified
        {
            get
            {
                return eastingStdErrorFieldSpecified;
            }
            set
            {
                eastingStdErrorFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double elevationStdError
        {
            get
            {
                return elevationStdErrorField;
            }
            set
            {
                elevationStdErrorField = value;
            }
        }

        [XmlIgnore]
        public bool elevationStdErrorSpecified
        {
            get
            {
                return elevationStdErrorFieldSpecified;
            }
            set
            {
                elevationStdErrorFieldSpecified = value;
            }
        }

        [XmlText]
        public string Text
        {
            get
            {
                return textField;
            }
            set
            {
                textField = value;
            }
        }

        public bool nameSpecified
        {
            get
            {
                return !string.Equals(nameField, null);
            }
        }

        public bool descSpecified
        {
            get
            {
                return !object.Equals(descField, null);
            }
        }

        public bool codeSpecified
        {
            get
            {
                return !string.Equals(codeField, null);
            }
        }

        public bool pntRefSpecified
        {
            get
            {
                return !object.Equals(pntRefField, null);
            }
        }

        public bool featureRefSpecified
        {
            get
            {
                return !string.Equals(featureRefField, null);
            }
        }

        public bool zoneSpecified
        {
            get
            {
                return !string.Equals(zoneField, null);
            }
        }

        public bool TextSpecified
        {
            get
            {
                return !string.Equals(textField, null);
            }
        }
    }
}
