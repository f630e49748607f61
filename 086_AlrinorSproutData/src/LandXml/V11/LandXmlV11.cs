using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.V11
{
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.1", AnonymousType = true)]
    [XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    public class TrafficControl
    {
        private Feature[] itemsField;

        private double stationField;

        private bool stationFieldSpecified;

        private double signalPeriodField;

        private bool signalPeriodFieldSpecified;

        private trafficControlPosition controlPositionField;

        private bool controlPositionFieldSpecified;

        private trafficControlType controlTypeField;

        private bool controlTypeFieldSpecified;

        [XmlElement("Feature")]
        public Feature[] Items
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

        [XmlAttribute]
        public double station
        {
            get
            {
                return this.stationField;
            }
            set
            {
                this.stationField = value;
            }
        }

        [XmlIgnore]
        public bool stationSpecified
        {
            get
            {
                return this.stationFieldSpecified;
            }
            set
            {
                this.stationFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double signalPeriod
        {
            get
            {
                return this.signalPeriodField;
            }
            set
            {
                this.signalPeriodField = value;
            }
        }

        [XmlIgnore]
        public bool signalPeriodSpecified
        {
            get
            {
                return this.signalPeriodFieldSpecified;
            }
            set
            {
                this.signalPeriodFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public trafficControlPosition controlPosition
        {
            get
            {
                return this.controlPositionField;
            }
            set
            {
                this.controlPositionField = value;
            }
        }

        [XmlIgnore]
        public bool controlPositionSpecified
        {
            get
            {
                return this.controlPositionFieldSpecified;
            }
            set
            {
                this.controlPositionFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public trafficControlType controlType
        {
            get
            {
                return this.controlTypeField;
            }
            set
            {
                this.controlTypeField = value;
            }
        }

        [XmlIgnore]
        public bool controlTypeSpecified
        {
            get
            {
                return this.controlTypeFieldSpecified;
            }
            set
            {
                this.controlTypeFieldSpecified = value;
            }
        }
    }

    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.1", AnonymousType = true)]
    [XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    public class TurnRestriction
    {
        private Feature[] itemsField;

        private double stationField;

        private bool stationFieldSpecified;

        private int legNumberField;

        private bool legNumberFieldSpecified;

        private trafficTurnRestriction typeField;

        private bool typeFieldSpecified;

        [XmlElement("Feature")]
        public Feature[] Items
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

        [XmlAttribute]
        public double station
        {
            get
            {
                return this.stationField;
            }
            set
            {
                this.stationField = value;
            }
        }

        [XmlIgnore]
        public bool stationSpecified
        {
            get
            {
                return this.stationFieldSpecified;
            }
            set
            {
                this.stationFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public int legNumber
        {
            get
            {
                return this.legNumberField;
            }
            set
            {
                this.legNumberField = value;
            }
        }

        [XmlIgnore]
        public bool legNumberSpecified
        {
            get
            {
                return this.legNumberFieldSpecified;
            }
            set
            {
                this.legNumberFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public trafficTurnRestriction type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        [XmlIgnore]
        public bool typeSpecified
        {
            get
            {
                return this.typeFieldSpecified;
            }
            set
            {
                this.typeFieldSpecified = value;
            }
        }
    }

    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.1", AnonymousType = true)]
    [XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    public class Timing
    {
        private Feature[] itemsField;

        private double stationField;

        private bool stationFieldSpecified;

        private int legNumberField;

        private bool legNumberFieldSpecified;

        private double protectedTurnPercentField;

        private bool protectedTurnPercentFieldSpecified;

        private double unprotectedTurnPercentField;

        private bool unprotectedTurnPercentFieldSpecified;

        [XmlElement("Feature")]
        public Feature[] Items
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

        [XmlAttribute]
        public double station
        {
            get
            {
                return this.stationField;
            }
            set
            {
                this.stationField = value;
            }
        }

        [XmlIgnore]
        public bool stationSpecified
        {
            get
            {
                return this.stationFieldSpecified;
            }
            set
            {
                this.stationFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public int legNumber
        {
            get
            {
                return this.legNumberField;
            }
            set
            {
                this.legNumberField = value;
            }
        }

        [XmlIgnore]
        public bool legNumberSpecified
        {
            get
            {
                return this.legNumberFieldSpecified;
            }
            set
            {
                this.legNumberFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double protectedTurnPercent
        {
            get
            {
                return this.protectedTurnPercentField;
            }
            set
            {
                this.protectedTurnPercentField = value;
            }
        }

        [XmlIgnore]
        public bool protectedTurnPercentSpecified
        {
            get
            {
                return this.protectedTurnPercentFieldSpecified;
            }
            set
            {
                this.protectedTurnPercentFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double unprotectedTurnPercent
        {
            get
            {
                return this.unprotectedTurnPercentField;
            }
            set
            {
                this.unprotectedTurnPercentField = value;
            }
        }

        [XmlIgnore]
        public bool unprotectedTurnPercentSpecified
        {
            get
            {
                return this.unprotectedTurnPercentFieldSpecified;
            }
            set
            {
                this.unprotectedTurnPercentFieldSpecified = value;
            }
        }
    }

    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.1", AnonymousType = true)]
    [XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    public class Volume
    {
        private Feature[] itemsField;

        private double stationField;

        private bool stationFieldSpecified;

        private int legNumberField;

        private bool legNumberFieldSpecified;

        private double turnPercentField;

        private bool turnPercentFieldSpecified;

        private double percentTrucksField;

        private bool percentTrucksFieldSpecified;

        [XmlElement("Feature")]
        public Feature[] Items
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

        [XmlAttribute]
        public double station
        {
            get
            {
                return this.stationField;
            }
            set
            {
                this.stationField = value;
            }
        }

        [XmlIgnore]
        public bool stationSpecified
        {
            get
            {
                return this.stationFieldSpecified;
            }
            set
            {
                this.stationFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public int legNumber
        {
            get
            {
                return this.legNumberField;
            }
            set
            {
                this.legNumberField = value;
            }
        }

        [XmlIgnore]
        public bool legNumberSpecified
        {
            get
            {
                return this.legNumberFieldSpecified;
            }
            set
            {
                this.legNumberFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double turnPercent
        {
            get
            {
                return this.turnPercentField;
            }
            set
            {
                this.turnPercentField = value;
            }
        }

        [XmlIgnore]
        public bool turnPercentSpecified
        {
            get
            {
                return this.turnPercentFieldSpecified;
            }
            set
            {
                this.turnPercentFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double percentTrucks
        {
            get
            {
                return this.percentTrucksField;
            }
            set
            {
                this.percentTrucksField = value;
            }
        }

        [XmlIgnore]
        public bool percentTrucksSpecified
        {
            get
            {
                return this.percentTrucksFieldSpecified;
            }
            set
            {
                this.percentTrucksFieldSpecified = value;
            }
        }
    }

    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.1", AnonymousType = true)]
    [XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    public class TurnSpeed
    {
        private Feature[] itemsField;

        private double stationField;

        private bool stationFieldSpecified;

        private int legNumberField;

        private bool legNumberFieldSpecified;

        private double speedField;

        private bool speedFieldSpecified;

        [XmlElement("Feature")]
        public Feature[] Items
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

        [XmlAttribute]
        public double station
        {
            get
            {
                return this.stationField;
            }
            set
            {
                this.stationField = value;
            }
        }

        [XmlIgnore]
        public bool stationSpecified
        {
            get
            {
                return this.stationFieldSpecified;
            }
            set
            {
                this.stationFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public int legNumber
        {
            get
            {
                return this.legNumberField;
            }
            set
            {
                this.legNumberField = value;
            }
        }

        [XmlIgnore]
        public bool legNumberSpecified
        {
            get
            {
                return this.legNumberFieldSpecified;
            }
            set
            {
                this.legNumberFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double speed
        {
            get
            {
                return this.speedField;
            }
            set
            {
                this.speedField = value;
            }
        }

        [XmlIgnore]
        public bool speedSpecified
        {
            get
            {
                return this.speedFieldSpecified;
            }
            set
            {
                this.speedFieldSpecified = value;
            }
        }
    }
}
