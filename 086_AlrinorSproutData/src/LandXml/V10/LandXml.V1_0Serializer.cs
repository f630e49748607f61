using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.V10;

#pragma warning disable SA1300 // Element should begin with upper-case letter

// ReSharper disable once InconsistentNaming
[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.0")]
[GeneratedCode("System.Xml", "4.0.30319.233")]
[XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.0", IsNullable = false)]
[DesignerCategory("code")]
public class GPSPosition
{
    private PointType targetPointField;
    private GPSQCInfoLevel1 gPSQCInfoLevel1Field;
    private GPSQCInfoLevel2 gPSQCInfoLevel2Field;
    private object[] itemsField;
    private string setupIDField;
    private string setIDField;
    private double wgsHeightField;
    private double wgsLatitudeField;
    private double wgsLongitudeField;
    private string purposeField;
    private string[] coordGeomRefsField;
    private string pntRefField;

    /// <remarks/>
    [XmlElement()]
    public PointType TargetPoint
    {
        get => this.targetPointField;
        set => this.targetPointField = value;
    }

    /// <remarks/>
    [XmlElement()]
    public GPSQCInfoLevel1 GPSQCInfoLevel1
    {
        get => this.gPSQCInfoLevel1Field;
        set => this.gPSQCInfoLevel1Field = value;
    }

    /// <remarks/>
    [XmlElement()]
    public GPSQCInfoLevel2 GPSQCInfoLevel2
    {
        get => this.gPSQCInfoLevel2Field;
        set => this.gPSQCInfoLevel2Field = value;
    }

    /// <remarks/>
    [XmlElement("FieldNote", typeof(FieldNote))]
    [XmlElement("Feature", typeof(Feature))]
    public object[] Items
    {
        get => this.itemsField;
        set => this.itemsField = value;
    }

    /// <remarks/>
    [XmlAttribute(DataType = "IDREF")]
    public string setupID
    {
        get => this.setupIDField;
        set => this.setupIDField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public string setID
    {
        get => this.setIDField;
        set => this.setIDField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public double wgsHeight
    {
        get => this.wgsHeightField;
        set => this.wgsHeightField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public double wgsLatitude
    {
        get => this.wgsLatitudeField;
        set => this.wgsLatitudeField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public double wgsLongitude
    {
        get => this.wgsLongitudeField;
        set => this.wgsLongitudeField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public string purpose
    {
        get => this.purposeField;
        set => this.purposeField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public string[] coordGeomRefs
    {
        get => this.coordGeomRefsField;
        set => this.coordGeomRefsField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public string pntRef
    {
        get => this.pntRefField;
        set => this.pntRefField = value;
    }
}

// ReSharper disable once InconsistentNaming
[Serializable]
[DesignerCategory("code")]
[XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.0", IsNullable = false)]
[GeneratedCode("System.Xml", "4.0.30319.233")]
[XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.0")]
public class GPSQCInfoLevel1
{
    private GPSSolutionTypeEnum gPSSolnTypeField;
    private bool gPSSolnTypeFieldSpecified;
    private GPSSolutionFrequencyEnum gPSSolnFreqField;
    private bool gPSSolnFreqFieldSpecified;
    private string nbrSatellitesField;
    private double rDOPField;
    private bool rDOPFieldSpecified;

    /// <remarks/>
    [XmlAttribute]
    public GPSSolutionTypeEnum GPSSolnType
    {
        get => this.gPSSolnTypeField;
        set => this.gPSSolnTypeField = value;
    }

    /// <remarks/>
    [XmlIgnore]
    public bool GPSSolnTypeSpecified
    {
        get => this.gPSSolnTypeFieldSpecified;
        set => this.gPSSolnTypeFieldSpecified = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public GPSSolutionFrequencyEnum GPSSolnFreq
    {
        get => this.gPSSolnFreqField;
        set => this.gPSSolnFreqField = value;
    }

    /// <remarks/>
    [XmlIgnore]
    public bool GPSSolnFreqSpecified
    {
        get => this.gPSSolnFreqFieldSpecified;
        set => this.gPSSolnFreqFieldSpecified = value;
    }

    /// <remarks/>
    [XmlAttribute(DataType = "integer")]
    public string nbrSatellites
    {
        get => this.nbrSatellitesField;
        set => this.nbrSatellitesField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public double RDOP
    {
        get => this.rDOPField;
        set => this.rDOPField = value;
    }

    /// <remarks/>
    [XmlIgnore]
    public bool RDOPSpecified
    {
        get => this.rDOPFieldSpecified;
        set => this.rDOPFieldSpecified = value;
    }
}

// ReSharper disable once InconsistentNaming
[Serializable]
[GeneratedCode("System.Xml", "4.0.30319.233")]
[XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.0", IsNullable = false)]
[XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.0")]
[DesignerCategory("code")]
public class GPSQCInfoLevel2
{
    private double covarianceXXField;
    private bool covarianceXXFieldSpecified;
    private double covarianceXYField;
    private bool covarianceXYFieldSpecified;
    private double covarianceXZField;
    private bool covarianceXZFieldSpecified;
    private double covarianceYYField;
    private bool covarianceYYFieldSpecified;
    private double covarianceYZField;
    private bool covarianceYZFieldSpecified;
    private double covarianceZZField;
    private bool covarianceZZFieldSpecified;
    private GPSSolutionTypeEnum gPSSolnTypeField;
    private bool gPSSolnTypeFieldSpecified;
    private GPSSolutionFrequencyEnum gPSSolnFreqField;
    private bool gPSSolnFreqFieldSpecified;
    private double rMSField;
    private bool rMSFieldSpecified;
    private double ratioField;
    private bool ratioFieldSpecified;
    private double referenceVarianceField;
    private bool referenceVarianceFieldSpecified;
    private string nbrSatellitesField;
    private double startTimeField;
    private bool startTimeFieldSpecified;
    private double stopTimeField;
    private bool stopTimeFieldSpecified;

    /// <remarks/>
    [XmlAttribute]
    public double covarianceXX
    {
        get => this.covarianceXXField;
        set => this.covarianceXXField = value;
    }

    /// <remarks/>
    [XmlIgnore]
    public bool covarianceXXSpecified
    {
        get => this.covarianceXXFieldSpecified;
        set => this.covarianceXXFieldSpecified = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public double covarianceXY
    {
        get => this.covarianceXYField;
        set => this.covarianceXYField = value;
    }

    /// <remarks/>
    [XmlIgnore]
    public bool covarianceXYSpecified
    {
        get => this.covarianceXYFieldSpecified;
        set => this.covarianceXYFieldSpecified = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public double covarianceXZ
    {
        get => this.covarianceXZField;
        set => this.covarianceXZField = value;
    }

    /// <remarks/>
    [XmlIgnore]
    public bool covarianceXZSpecified
    {
        get => this.covarianceXZFieldSpecified;
        set => this.covarianceXZFieldSpecified = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public double covarianceYY
    {
        get => this.covarianceYYField;
        set => this.covarianceYYField = value;
    }

    /// <remarks/>
    [XmlIgnore]
    public bool covarianceYYSpecified
    {
        get => this.covarianceYYFieldSpecified;
        set => this.covarianceYYFieldSpecified = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public double covarianceYZ
    {
        get => this.covarianceYZField;
        set => this.covarianceYZField = value;
    }

    /// <remarks/>
    [XmlIgnore]
    public bool covarianceYZSpecified
    {
        get => this.covarianceYZFieldSpecified;
        set => this.covarianceYZFieldSpecified = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public double covarianceZZ
    {
        get => this.covarianceZZField;
        set => this.covarianceZZField = value;
    }

    /// <remarks/>
    [XmlIgnore]
    public bool covarianceZZSpecified
    {
        get => this.covarianceZZFieldSpecified;
        set => this.covarianceZZFieldSpecified = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public GPSSolutionTypeEnum GPSSolnType
    {
        get => this.gPSSolnTypeField;
        set => this.gPSSolnTypeField = value;
    }

    /// <remarks/>
    [XmlIgnore]
    public bool GPSSolnTypeSpecified
    {
        get => this.gPSSolnTypeFieldSpecified;
        set => this.gPSSolnTypeFieldSpecified = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public GPSSolutionFrequencyEnum GPSSolnFreq
    {
        get => this.gPSSolnFreqField;
        set => this.gPSSolnFreqField = value;
    }

    /// <remarks/>
    [XmlIgnore]
    public bool GPSSolnFreqSpecified
    {
        get => this.gPSSolnFreqFieldSpecified;
        set => this.gPSSolnFreqFieldSpecified = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public double RMS
    {
        get => this.rMSField;
        set => this.rMSField = value;
    }

    /// <remarks/>
    [XmlIgnore]
    public bool RMSSpecified
    {
        get => this.rMSFieldSpecified;
        set => this.rMSFieldSpecified = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public double ratio
    {
        get => this.ratioField;
        set => this.ratioField = value;
    }

    /// <remarks/>
    [XmlIgnore]
    public bool ratioSpecified
    {
        get => this.ratioFieldSpecified;
        set => this.ratioFieldSpecified = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public double referenceVariance
    {
        get => this.referenceVarianceField;
        set => this.referenceVarianceField = value;
    }

    /// <remarks/>
    [XmlIgnore]
    public bool referenceVarianceSpecified
    {
        get => this.referenceVarianceFieldSpecified;
        set => this.referenceVarianceFieldSpecified = value;
    }

    /// <remarks/>
    [XmlAttribute(DataType = "integer")]
    public string nbrSatellites
    {
        get => this.nbrSatellitesField;
        set => this.nbrSatellitesField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public double startTime
    {
        get => this.startTimeField;
        set => this.startTimeField = value;
    }

    /// <remarks/>
    [XmlIgnore]
    public bool startTimeSpecified
    {
        get => this.startTimeFieldSpecified;
        set => this.startTimeFieldSpecified = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public double stopTime
    {
        get => this.stopTimeField;
        set => this.stopTimeField = value;
    }

    /// <remarks/>
    [XmlIgnore]
    public bool stopTimeSpecified
    {
        get => this.stopTimeFieldSpecified;
        set => this.stopTimeFieldSpecified = value;
    }

        private bool seaLevelAccuracySpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool seaLevelAccuracySpecified {
            get {
                return this.seaLevelAccuracySpecifiedField;
            }
            set {
                this.seaLevelAccuracySpecifiedField = value;
            }
        }

        private double seaLevelAccuracyField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double seaLevelAccuracy {
            get {
                return this.seaLevelAccuracyField;
            }
            set {
                this.seaLevelAccuracyField = value;
            }
        }
    }

#pragma warning restore SA1300 // Element should begin with upper-case letter
