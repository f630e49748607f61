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
    public class HexagonLandXMLSurveyLevelSetups
    {

        private object[] itemsField;

        private ItemsChoiceType[] itemsElementNameField;

        private string uniqueIDField;

        private System.DateTime timeStampField;

        private bool timeStampFieldSpecified;

        private Alrinor.Sprout.Data.LandXml.V12.purposeType purposeField;

        private bool purposeFieldSpecified;

        private string levelMethodField;

        private string staff1Field;

        private string staff2Field;

        private double dHeightTotalField;

        private bool dHeightTotalFieldSpecified;

        private double distanceBalanceField;

        private bool distanceBalanceFieldSpecified;

        private double distanceTotalField;

        private bool distanceTotalFieldSpecified;

        /// <remarks />
        [System.Xml.Serialization.XmlElementAttribute("End", typeof(Alrinor.Sprout.Data.LandXml.V12.PointType), Namespace = "http://www.landxml.org/schema/LandXML-1.2", Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("LevelSetup", typeof(HexagonLandXMLSurveyLevelSetupsLevelSetup), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("Start", typeof(Alrinor.Sprout.Data.LandXml.V12.PointType), Namespace = "http://www.landxml.org/schema/LandXML-1.2", Order = 0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", Order = 1)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType[] ItemsElementName
        {
            get
            {
                return this.itemsElementNameField;
            }
            set
            {
                this.itemsElementNameField = value;
            }
        }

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
        public System.DateTime timeStamp
        {
            get
            {
                return this.timeStampField;
            }
            set
            {
                this.timeStampField = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeStampSpecified
        {
            get
            {
                return this.timeStampFieldSpecified;
            }
            set
            {
                this.timeStampFieldSpecified = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Alrinor.Sprout.Data.LandXml.V12.purposeType purpose
        {
            get
            {
                return this.purposeField;
            }
            set
            {
                this.purposeField = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool purposeSpecified
        {
            get
            {
                return this.purposeFieldSpecified;
            }
            set
            {
                this.purposeFieldSpecified = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string levelMethod
        {
            get
            {
                return this.levelMethodField;
            }
            set
            {
                this.levelMethodField = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string staff1
        {
            get
            {
                return this.staff1Field;
            }
            set
            {
                this.staff1Field = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string staff2
        {
            get
            {
                return this.staff2Field;
            }
            set
            {
                this.staff2Field = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dHeightTotal
        {
            get
            {
                return this.dHeightTotalField;
            }
            set
            {
                this.dHeightTotalField = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dHeightTotalSpecified
        {
            get
            {
                return this.dHeightTotalFieldSpecified;
            }
            set
            {
                this.dHeightTotalFieldSpecified = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distanceBalance
        {
            get
            {
                return this.distanceBalanceField;
            }
            set
            {
                this.distanceBalanceField = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceBalanceSpecified
        {
            get
            {
                return this.distanceBalanceFieldSpecified;
            }
            set
            {
                this.distanceBalanceFieldSpecified = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distanceTotal
        {
            get
            {
                return this.distanceTotalField;
            }
            set
            {
                this.distanceTotalField = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceTotalSpecified
        {
            get
            {
                return this.distanceTotalFieldSpecified;
            }
            set
            {
                this.distanceTotalFieldSpecified = value;
            }
        }
    }
}
