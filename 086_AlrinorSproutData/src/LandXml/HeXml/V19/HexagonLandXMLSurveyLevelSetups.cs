using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    [DesignerCategory("code")]
    public partial class HexagonLandXMLSurveyLevelSetups
    {
        private object[] itemsField;
        private ItemsChoiceType[] itemsElementNameField;
        private string uniqueIDField;
        private string nameField;
        private DateTime timeStampField;
        private bool timeStampFieldSpecified;
        private LevelMethodType levelMethodField;
        private string staff1Field;
        private string staff2Field;
        private double dHeightTotalField;
        private bool dHeightTotalFieldSpecified;
        private double distanceBalanceField;
        private bool distanceBalanceFieldSpecified;
        private double distanceTotalField;
        private bool distanceTotalFieldSpecified;

        [XmlElement("End", typeof(PointType), Namespace = "http://www.landxml.org/schema/LandXML-1.2", Order = 0)]
        [XmlElement("Start", typeof(PointType), Namespace = "http://www.landxml.org/schema/LandXML-1.2", Order = 0)]
        [XmlElement("LevelSetup", typeof(HexagonLandXMLSurveyLevelSetupsLevelSetup), Order = 0)]
        [XmlChoiceIdentifier("ItemsElementName")]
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

        [XmlElement("ItemsElementName", Order = 1)]
        [XmlIgnore]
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

        [XmlAttribute]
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

        [XmlAttribute]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlAttribute]
        public DateTime timeStamp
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

        [XmlIgnore]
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

        [XmlAttribute]
        public LevelMethodType levelMethod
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

        [XmlAttribute]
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

        [XmlAttribute]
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

        [XmlAttribute]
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

        [XmlIgnore]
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

        [XmlAttribute]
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

        [XmlIgnore]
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

        [XmlAttribute]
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

        [XmlIgnore]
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
