using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V11 {
  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum ATRMode {
    /// <remarks/>
    [XmlEnumAttribute("ATR on")]
    ATRon,

    /// <remarks/>
    [XmlEnumAttribute("ATR off")]
    ATRoff,

    /// <remarks/>
    [XmlEnumAttribute("ATR lock")]
    ATRlock,

    /// <remarks/>
    unknown,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum AngleChoiceType {
    /// <remarks/>
    gamma,

    /// <remarks/>
    alpha,
    azimuthGrid,
    azimuthNorth,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum CodeLineworkType {

    /// <remarks/>
    none,

    /// <remarks/>
    [XmlEnumAttribute("open line")]
    openline,

    /// <remarks/>
    [XmlEnumAttribute("open area")]
    openarea,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum CoordinateKindType {
    /// <remarks/>
    undefined,

    /// <remarks/>
    cartesian,

    /// <remarks/>
    ellipsoidal,

    /// <remarks/>
    grid,

    /// <remarks/>
    vertical,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum CoordinateSystemType {
    /// <remarks/>
    [XmlEnumAttribute("1step")]
    Item1step,

    /// <remarks/>
    [XmlEnumAttribute("2step")]
    Item2step,

    /// <remarks/>
    classic,
    localCartesian,
    projection,
    projectionAndSite,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum CoordSysKind {
    /// <remarks/>
    Cartesian,

    /// <remarks/>
    Ellipsoidal,

    /// <remarks/>
    Grid,

    /// <remarks/>
    Vertical,
    Unknown,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum CscsModelKindType {
    /// <remarks/>
    cartesian,

    /// <remarks/>
    geodetic,

    /// <remarks/>
    grid,

    /// <remarks/>
    ellipsoidal,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum CustomizedProjectionKind {
    /// <remarks/>
    Swiss,

    /// <remarks/>
    [XmlEnumAttribute("New Zealand")]
    NewZealand,

    /// <remarks/>
    [XmlEnumAttribute("Malayan RSO")]
    MalayanRSO,

    /// <remarks/>
    Hungarian,

    /// <remarks/>
    Dutch,

    /// <remarks/>
    [XmlEnumAttribute("Finish KKJ")]
    FinishKKJ,

    /// <remarks/>
    [XmlEnumAttribute("Swiss 95")]
    Swiss95,

    /// <remarks/>
    [XmlEnumAttribute("DK Bornholm")]
    DKBornholm,

    /// <remarks/>
    [XmlEnumAttribute("DK Jylland")]
    DKJylland,

    /// <remarks/>
    [XmlEnumAttribute("DK Sjelland")]
    DKSjelland,

    /// <remarks/>
    [XmlEnumAttribute("SK Krovak")]
    SKKrovak,

    /// <remarks/>
    [XmlEnumAttribute("Romania ST70")]
    RomaniaST70,

    /// <remarks/>
    [XmlEnumAttribute("DK S34 Bornholm")]
    DKS34Bornholm,

    /// <remarks/>
    [XmlEnumAttribute("DK S34 Jylland")]
    DKS34Jylland,

    /// <remarks/>
    [XmlEnumAttribute("DK S34 Sjelland")]
    DKS34Sjelland,

    /// <remarks/>
    [XmlEnumAttribute("Czech S-JTSK")]
    CzechSJTSK,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum EDMMode {
    /// <remarks/>
    standard,

    /// <remarks/>
    fast,

    /// <remarks/>
    tracking,

    /// <remarks/>
    [XmlEnumAttribute("rapid tracking")]
    rapidtracking,

    /// <remarks/>
    averaging,

    /// <remarks/>
    syncrotrack,

    /// <remarks/>
    precise,

    /// <remarks/>
    unknown,

    /// <remarks/>
    none,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum EDMType {
    /// <remarks/>
    reflector,

    /// <remarks/>
    reflectorless,

    /// <remarks/>
    longRange,

    /// <remarks/>
    unknown,

    /// <remarks/>
    none,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum GNSSInsideNetwork {
    /// <remarks/>
    Inside,

    /// <remarks/>
    Outside,

    /// <remarks/>
    Unknown,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum GNSSNetworkType {
    /// <remarks/>
    None,

    /// <remarks/>
    VRS,

    /// <remarks/>
    FKP,

    /// <remarks/>
    [XmlEnumAttribute("i-MAX")]
    iMAX,

    /// <remarks/>
    MAC,
    NotSet,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum GNSSRTKFormat {
    /// <remarks/>
    None,

    /// <remarks/>
    Alrinor4G,

    /// <remarks/>
    Alrinor,

    /// <remarks/>
    [XmlEnumAttribute("RTCM v3")]
    RTCMv3,

    /// <remarks/>
    [XmlEnumAttribute("CMR - CMR+")]
    CMRCMR,

    /// <remarks/>
    [XmlEnumAttribute("RTCM v2 1,2")]
    RTCMv212,

    /// <remarks/>
    [XmlEnumAttribute("RTCM v2 9,2")]
    RTCMv292,

    /// <remarks/>
    [XmlEnumAttribute("RTCM v2 18,19")]
    RTCMv21819,

    /// <remarks/>
    [XmlEnumAttribute("RTCM v2 20,21")]
    RTCMv22021,

    /// <remarks/>
    SBAS,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum GeodeticDatumKind {
    /// <remarks/>
    WGS84,

    /// <remarks/>
    Local,
    Global,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum GeodeticDatumKindType {
    /// <remarks/>
    WGS84,

    /// <remarks/>
    Local,
    Global,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum HeightKindType {
    /// <remarks/>
    undefined,

    /// <remarks/>
    ellipsoidal,

    /// <remarks/>
    orthometric,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum HemisphereType {
    /// <remarks/>
    north,

    /// <remarks/>
    south,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod {
    /// <remarks/>
    EqualWeight,

    /// <remarks/>
    [XmlEnumAttribute("1/Distance")]
    Item1Distance,

    /// <remarks/>
    [XmlEnumAttribute("1/Distance^2")]
    Item1Distance2,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum LineStyleType {
    /// <remarks/>
    Solid,

    /// <remarks/>
    Dash,

    /// <remarks/>
    Dot,

    /// <remarks/>
    DashDot,

    /// <remarks/>
    DashDotDot,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum PointClassType {
    /// <remarks/>
    control,

    /// <remarks/>
    adjusted,

    /// <remarks/>
    reference,

    /// <remarks/>
    averaged,

    /// <remarks/>
    measured,

    /// <remarks/>
    navigated,

    /// <remarks/>
    estimated,

    /// <remarks/>
    indefinite,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum ResectionType {
    /// <remarks/>
    LeastSqare,

    /// <remarks/>
    Robust,

    /// <remarks/>
    Helmert,

    /// <remarks/>
    none,
    Standard,
  }

  /// <remarks/>
  [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
  [System.SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
  [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
  public enum ResidualDistrKindType {
    /// <remarks/>
    [XmlEnumAttribute("no distribution")]
    nodistribution,

    /// <remarks/>
    [XmlEnumAttribute("distribution with 1/distance")]
    distributionwith1distance,

    /// <remarks/>
    [XmlEnumAttribute("distribution with 1/distance^2")]
    distributionwith1distance2,

    /// <remarks/>
    [XmlEnumAttribute("distribution with 1/distance^(3/2)")]
    distributionwith1distance32,

    /// <remarks/>
    [XmlEnumAttribute("multi quadratic distribution")]
    multiquadraticdistribution,
  }
}
