using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V16;

[GeneratedCode("System.Xml", "4.0.30319.18408")]
[DesignerCategory("code")]
[XmlType(Namespace = "http://xml.hexagon.com/schema/HeXML-1.6", AnonymousType = true)]
[Serializable]
public class HexagonLandXMLApplicationResultsApplicationRoadRunnerTunnel : RoadRunnerCommon
{
	private string rRTunnelJobNameField;

	private double tunnelCrossSectionShiftField;

	private bool tunnelCrossSectionShiftFieldSpecified;

	private double tunnelShiftAppliedField;

	private bool tunnelShiftAppliedFieldSpecified;

	private double tunnelShiftField;

	private bool tunnelShiftFieldSpecified;

	private double tunnelHzShiftEndField;

	private bool tunnelHzShiftEndFieldSpecified;

	private double tunnelChainageBeginShiftField;

	private bool tunnelChainageBeginShiftFieldSpecified;

	private double tunnelChainageEndShiftField;

	private bool tunnelChainageEndShiftFieldSpecified;

	private string tunnelInputMethodField;

	private double tunnelAppliedReflRadiusField;

	private bool tunnelAppliedReflRadiusFieldSpecified;

	private double tunnelReflRadiusField;

	private bool tunnelReflRadiusFieldSpecified;

	private double tunnelAppliedJumboGuidField;

	private bool tunnelAppliedJumboGuidFieldSpecified;

	private double tunnelJumboLengthField;

	private bool tunnelJumboLengthFieldSpecified;

	private double tunnelJumboLengthToleranceField;

	private bool tunnelJumboLengthToleranceFieldSpecified;

	private double tunnelJumboDrillLengthField;

	private bool tunnelJumboDrillLengthFieldSpecified;

	private double tunnelCheckJumboPosField;

	private bool tunnelCheckJumboPosFieldSpecified;

	private string tunnelScanTaskField;

	private double tunnelScanIntervalField;

	private bool tunnelScanIntervalFieldSpecified;

	private string tunnelScanHandleOnField;

	private string tunnelScanHandleTField;

	private string tunnelScanModeField;

	private string tunnelSetoutTypeField;

	private string tunnelStringLineProfBackField;

	private string tunnelStringLineProfAheadField;

	private string tunnelTaskField;

	private string tunnelTaskNameField;

	private string tunnelShiftTaskField;

	private string tunnelLimitIDField;

	private double tunnelAngleStartField;

	private bool tunnelAngleStartFieldSpecified;

	private double tunnelAngleEndField;

	private bool tunnelAngleEndFieldSpecified;

	private string tunnelMeasStatusField;

	private string tunnelRefCentrelineField;

	private double tunnelAngleIncrementField;

	private bool tunnelAngleIncrementFieldSpecified;

	private double tunnelDistanceIncrementField;

	private bool tunnelDistanceIncrementFieldSpecified;

	private double tunnelMeasStartPointField;

	private bool tunnelMeasStartPointFieldSpecified;

	private double tunnelOffsetStartPointField;

	private bool tunnelOffsetStartPointFieldSpecified;

	private double tunnelHeightDiffStartPointField;

	private bool tunnelHeightDiffStartPointFieldSpecified;

	private double tunnelMeasuredEndPointField;

	private bool tunnelMeasuredEndPointFieldSpecified;

	private double tunnelOffsetEndPointField;

	private bool tunnelOffsetEndPointFieldSpecified;

	private double tunnelHeightDiffEndPointField;

	private bool tunnelHeightDiffEndPointFieldSpecified;

	private double tunnelChainageSquareVertAlignmentField;

	private bool tunnelChainageSquareVertAlignmentFieldSpecified;

	private double tunnelDistAlongProfileField;

	private bool tunnelDistAlongProfileFieldSpecified;

	private double tunnelScanChainLimitField;

	private bool tunnelScanChainLimitFieldSpecified;

	private double tunnelChainProfileField;

	private bool tunnelChainProfileFieldSpecified;

	private double tunnelJumboHzAngCorrectionField;

	private bool tunnelJumboHzAngCorrectionFieldSpecified;

	private double tunnelVertAngCorrectionField;

	private bool tunnelVertAngCorrectionFieldSpecified;

	private double tunnelProfileOffsetField;

	private bool tunnelProfileOffsetFieldSpecified;

	private double tunnelActDistProfileField;

	private bool tunnelActDistProfileFieldSpecified;

	private double tunnelActVosRotPntCtlField;

	private bool tunnelActVosRotPntCtlFieldSpecified;

	private double tunnelActHosRotPointCtlField;

	private bool tunnelActHosRotPointCtlFieldSpecified;

	private double tunnelIntervalBetweenPointsField;

	private bool tunnelIntervalBetweenPointsFieldSpecified;

	private double tunnelBackDistanceField;

	private bool tunnelBackDistanceFieldSpecified;

	private double tunnelBackIntervalField;

	private bool tunnelBackIntervalFieldSpecified;

	private double tunnelForwardDistanceField;

	private bool tunnelForwardDistanceFieldSpecified;

	private double tunnelForwardIntervalField;

	private bool tunnelForwardIntervalFieldSpecified;

	private double tunnelBailoutChainageField;

	private bool tunnelBailoutChainageFieldSpecified;

	private double tunnelDeltaSurfaceField;

	private bool tunnelDeltaSurfaceFieldSpecified;

	private double tunnelReflectorRadField;

	private bool tunnelReflectorRadFieldSpecified;

	private double tunnelStkFacePntActField;

	private bool tunnelStkFacePntActFieldSpecified;

	[XmlAttribute]
	public string RRTunnelJobName
	{
		get
		{
			return rRTunnelJobNameField;
		}
		set
		{
			rRTunnelJobNameField = value;
		}
	}

	[XmlAttribute]
	public double TunnelCrossSectionShift
	{
		get
		{
			return tunnelCrossSectionShiftField;
		}
		set
		{
			tunnelCrossSectionShiftField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelCrossSectionShiftSpecified
	{
		get
		{
			return tunnelCrossSectionShiftFieldSpecified;
		}
		set
		{
			tunnelCrossSectionShiftFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelShiftApplied
	{
		get
		{
			return tunnelShiftAppliedField;
		}
		set
		{
			tunnelShiftAppliedField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelShiftAppliedSpecified
	{
		get
		{
			return tunnelShiftAppliedFieldSpecified;
		}
		set
		{
			tunnelShiftAppliedFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelShift
	{
		get
		{
			return tunnelShiftField;
		}
		set
		{
			tunnelShiftField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelShiftSpecified
	{
		get
		{
			return tunnelShiftFieldSpecified;
		}
		set
		{
			tunnelShiftFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelHzShiftEnd
	{
		get
		{
			return tunnelHzShiftEndField;
		}
		set
		{
			tunnelHzShiftEndField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelHzShiftEndSpecified
	{
		get
		{
			return tunnelHzShiftEndFieldSpecified;
		}
		set
		{
			tunnelHzShiftEndFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelChainageBeginShift
	{
		get
		{
			return tunnelChainageBeginShiftField;
		}
		set
		{
			tunnelChainageBeginShiftField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelChainageBeginShiftSpecified
	{
		get
		{
			return tunnelChainageBeginShiftFieldSpecified;
		}
		set
		{
			tunnelChainageBeginShiftFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelChainageEndShift
	{
		get
		{
			return tunnelChainageEndShiftField;
		}
		set
		{
			tunnelChainageEndShiftField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelChainageEndShiftSpecified
	{
		get
		{
			return tunnelChainageEndShiftFieldSpecified;
		}
		set
		{
			tunnelChainageEndShiftFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public string TunnelInputMethod
	{
		get
		{
			return tunnelInputMethodField;
		}
		set
		{
			tunnelInputMethodField = value;
		}
	}

	[XmlAttribute]
	public double TunnelAppliedReflRadius
	{
		get
		{
			return tunnelAppliedReflRadiusField;
		}
		set
		{
			tunnelAppliedReflRadiusField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelAppliedReflRadiusSpecified
	{
		get
		{
			return tunnelAppliedReflRadiusFieldSpecified;
		}
		set
		{
			tunnelAppliedReflRadiusFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelReflRadius
	{
		get
		{
			return tunnelReflRadiusField;
		}
		set
		{
			tunnelReflRadiusField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelReflRadiusSpecified
	{
		get
		{
			return tunnelReflRadiusFieldSpecified;
		}
		set
		{
			tunnelReflRadiusFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelAppliedJumboGuid
	{
		get
		{
			return tunnelAppliedJumboGuidField;
		}
		set
		{
			tunnelAppliedJumboGuidField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelAppliedJumboGuidSpecified
	{
		get
		{
			return tunnelAppliedJumboGuidFieldSpecified;
		}
		set
		{
			tunnelAppliedJumboGuidFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelJumboLength
	{
		get
		{
			return tunnelJumboLengthField;
		}
		set
		{
			tunnelJumboLengthField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelJumboLengthSpecified
	{
		get
		{
			return tunnelJumboLengthFieldSpecified;
		}
		set
		{
			tunnelJumboLengthFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelJumboLengthTolerance
	{
		get
		{
			return tunnelJumboLengthToleranceField;
		}
		set
		{
			tunnelJumboLengthToleranceField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelJumboLengthToleranceSpecified
	{
		get
		{
			return tunnelJumboLengthToleranceFieldSpecified;
		}
		set
		{
			tunnelJumboLengthToleranceFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelJumboDrillLength
	{
		get
		{
			return tunnelJumboDrillLengthField;
		}
		set
		{
			tunnelJumboDrillLengthField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelJumboDrillLengthSpecified
	{
		get
		{
			return tunnelJumboDrillLengthFieldSpecified;
		}
		set
		{
			tunnelJumboDrillLengthFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelCheckJumboPos
	{
		get
		{
			return tunnelCheckJumboPosField;
		}
		set
		{
			tunnelCheckJumboPosField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelCheckJumboPosSpecified
	{
		get
		{
			return tunnelCheckJumboPosFieldSpecified;
		}
		set
		{
			tunnelCheckJumboPosFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public string TunnelScanTask
	{
		get
		{
			return tunnelScanTaskField;
		}
		set
		{
			tunnelScanTaskField = value;
		}
	}

	[XmlAttribute]
	public double TunnelScanInterval
	{
		get
		{
			return tunnelScanIntervalField;
		}
		set
		{
			tunnelScanIntervalField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelScanIntervalSpecified
	{
		get
		{
			return tunnelScanIntervalFieldSpecified;
		}
		set
		{
			tunnelScanIntervalFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public string TunnelScanHandleOn
	{
		get
		{
			return tunnelScanHandleOnField;
		}
		set
		{
			tunnelScanHandleOnField = value;
		}
	}

	[XmlAttribute]
	public string TunnelScanHandleT
	{
		get
		{
			return tunnelScanHandleTField;
		}
		set
		{
			tunnelScanHandleTField = value;
		}
	}

	[XmlAttribute]
	public string TunnelScanMode
	{
		get
		{
			return tunnelScanModeField;
		}
		set
		{
			tunnelScanModeField = value;
		}
	}

	[XmlAttribute]
	public string TunnelSetoutType
	{
		get
		{
			return tunnelSetoutTypeField;
		}
		set
		{
			tunnelSetoutTypeField = value;
		}
	}

	[XmlAttribute]
	public string TunnelStringLineProfBack
	{
		get
		{
			return tunnelStringLineProfBackField;
		}
		set
		{
			tunnelStringLineProfBackField = value;
		}
	}

	[XmlAttribute]
	public string TunnelStringLineProfAhead
	{
		get
		{
			return tunnelStringLineProfAheadField;
		}
		set
		{
			tunnelStringLineProfAheadField = value;
		}
	}

	[XmlAttribute]
	public string TunnelTask
	{
		get
		{
			return tunnelTaskField;
		}
		set
		{
			tunnelTaskField = value;
		}
	}

	[XmlAttribute]
	public string TunnelTaskName
	{
		get
		{
			return tunnelTaskNameField;
		}
		set
		{
			tunnelTaskNameField = value;
		}
	}

	[XmlAttribute]
	public string TunnelShiftTask
	{
		get
		{
			return tunnelShiftTaskField;
		}
		set
		{
			tunnelShiftTaskField = value;
		}
	}

	[XmlAttribute]
	public string TunnelLimitID
	{
		get
		{
			return tunnelLimitIDField;
		}
		set
		{
			tunnelLimitIDField = value;
		}
	}

	[XmlAttribute]
	public double TunnelAngleStart
	{
		get
		{
			return tunnelAngleStartField;
		}
		set
		{
			tunnelAngleStartField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelAngleStartSpecified
	{
		get
		{
			return tunnelAngleStartFieldSpecified;
		}
		set
		{
			tunnelAngleStartFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelAngleEnd
	{
		get
		{
			return tunnelAngleEndField;
		}
		set
		{
			tunnelAngleEndField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelAngleEndSpecified
	{
		get
		{
			return tunnelAngleEndFieldSpecified;
		}
		set
		{
			tunnelAngleEndFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public string TunnelMeasStatus
	{
		get
		{
			return tunnelMeasStatusField;
		}
		set
		{
			tunnelMeasStatusField = value;
		}
	}

	[XmlAttribute]
	public string TunnelRefCentreline
	{
		get
		{
			return tunnelRefCentrelineField;
		}
		set
		{
			tunnelRefCentrelineField = value;
		}
	}

	[XmlAttribute]
	public double TunnelAngleIncrement
	{
		get
		{
			return tunnelAngleIncrementField;
		}
		set
		{
			tunnelAngleIncrementField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelAngleIncrementSpecified
	{
		get
		{
			return tunnelAngleIncrementFieldSpecified;
		}
		set
		{
			tunnelAngleIncrementFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelDistanceIncrement
	{
		get
		{
			return tunnelDistanceIncrementField;
		}
		set
		{
			tunnelDistanceIncrementField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelDistanceIncrementSpecified
	{
		get
		{
			return tunnelDistanceIncrementFieldSpecified;
		}
		set
		{
			tunnelDistanceIncrementFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelMeasStartPoint
	{
		get
		{
			return tunnelMeasStartPointField;
		}
		set
		{
			tunnelMeasStartPointField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelMeasStartPointSpecified
	{
		get
		{
			return tunnelMeasStartPointFieldSpecified;
		}
		set
		{
			tunnelMeasStartPointFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelOffsetStartPoint
	{
		get
		{
			return tunnelOffsetStartPointField;
		}
		set
		{
			tunnelOffsetStartPointField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelOffsetStartPointSpecified
	{
		get
		{
			return tunnelOffsetStartPointFieldSpecified;
		}
		set
		{
			tunnelOffsetStartPointFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelHeightDiffStartPoint
	{
		get
		{
			return tunnelHeightDiffStartPointField;
		}
		set
		{
			tunnelHeightDiffStartPointField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelHeightDiffStartPointSpecified
	{
		get
		{
			return tunnelHeightDiffStartPointFieldSpecified;
		}
		set
		{
			tunnelHeightDiffStartPointFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelMeasuredEndPoint
	{
		get
		{
			return tunnelMeasuredEndPointField;
		}
		set
		{
			tunnelMeasuredEndPointField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelMeasuredEndPointSpecified
	{
		get
		{
			return tunnelMeasuredEndPointFieldSpecified;
		}
		set
		{
			tunnelMeasuredEndPointFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelOffsetEndPoint
	{
		get
		{
			return tunnelOffsetEndPointField;
		}
		set
		{
			tunnelOffsetEndPointField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelOffsetEndPointSpecified
	{
		get
		{
			return tunnelOffsetEndPointFieldSpecified;
		}
		set
		{
			tunnelOffsetEndPointFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelHeightDiffEndPoint
	{
		get
		{
			return tunnelHeightDiffEndPointField;
		}
		set
		{
			tunnelHeightDiffEndPointField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelHeightDiffEndPointSpecified
	{
		get
		{
			return tunnelHeightDiffEndPointFieldSpecified;
		}
		set
		{
			tunnelHeightDiffEndPointFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelChainageSquareVertAlignment
	{
		get
		{
			return tunnelChainageSquareVertAlignmentField;
		}
		set
		{
			tunnelChainageSquareVertAlignmentField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelChainageSquareVertAlignmentSpecified
	{
		get
		{
			return tunnelChainageSquareVertAlignmentFieldSpecified;
		}
		set
		{
			tunnelChainageSquareVertAlignmentFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelDistAlongProfile
	{
		get
		{
			return tunnelDistAlongProfileField;
		}
		set
		{
			tunnelDistAlongProfileField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelDistAlongProfileSpecified
	{
		get
		{
			return tunnelDistAlongProfileFieldSpecified;
		}
		set
		{
			tunnelDistAlongProfileFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelScanChainLimit
	{
		get
		{
			return tunnelScanChainLimitField;
		}
		set
		{
			tunnelScanChainLimitField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelScanChainLimitSpecified
	{
		get
		{
			return tunnelScanChainLimitFieldSpecified;
		}
		set
		{
			tunnelScanChainLimitFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelChainProfile
	{
		get
		{
			return tunnelChainProfileField;
		}
		set
		{
			tunnelChainProfileField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelChainProfileSpecified
	{
		get
		{
			return tunnelChainProfileFieldSpecified;
		}
		set
		{
			tunnelChainProfileFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelJumboHzAngCorrection
	{
		get
		{
			return tunnelJumboHzAngCorrectionField;
		}
		set
		{
			tunnelJumboHzAngCorrectionField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelJumboHzAngCorrectionSpecified
	{
		get
		{
			return tunnelJumboHzAngCorrectionFieldSpecified;
		}
		set
		{
			tunnelJumboHzAngCorrectionFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelVertAngCorrection
	{
		get
		{
			return tunnelVertAngCorrectionField;
		}
		set
		{
			tunnelVertAngCorrectionField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelVertAngCorrectionSpecified
	{
		get
		{
			return tunnelVertAngCorrectionFieldSpecified;
		}
		set
		{
			tunnelVertAngCorrectionFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelProfileOffset
	{
		get
		{
			return tunnelProfileOffsetField;
		}
		set
		{
			tunnelProfileOffsetField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelProfileOffsetSpecified
	{
		get
		{
			return tunnelProfileOffsetFieldSpecified;
		}
		set
		{
			tunnelProfileOffsetFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelActDistProfile
	{
		get
		{
			return tunnelActDistProfileField;
		}
		set
		{
			tunnelActDistProfileField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelActDistProfileSpecified
	{
		get
		{
			return tunnelActDistProfileFieldSpecified;
		}
		set
		{
			tunnelActDistProfileFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelActVosRotPntCtl
	{
		get
		{
			return tunnelActVosRotPntCtlField;
		}
		set
		{
			tunnelActVosRotPntCtlField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelActVosRotPntCtlSpecified
	{
		get
		{
			return tunnelActVosRotPntCtlFieldSpecified;
		}
		set
		{
			tunnelActVosRotPntCtlFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelActHosRotPointCtl
	{
		get
		{
			return tunnelActHosRotPointCtlField;
		}
		set
		{
			tunnelActHosRotPointCtlField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelActHosRotPointCtlSpecified
	{
		get
		{
			return tunnelActHosRotPointCtlFieldSpecified;
		}
		set
		{
			tunnelActHosRotPointCtlFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelIntervalBetweenPoints
	{
		get
		{
			return tunnelIntervalBetweenPointsField;
		}
		set
		{
			tunnelIntervalBetweenPointsField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelIntervalBetweenPointsSpecified
	{
		get
		{
			return tunnelIntervalBetweenPointsFieldSpecified;
		}
		set
		{
			tunnelIntervalBetweenPointsFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelBackDistance
	{
		get
		{
			return tunnelBackDistanceField;
		}
		set
		{
			tunnelBackDistanceField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelBackDistanceSpecified
	{
		get
		{
			return tunnelBackDistanceFieldSpecified;
		}
		set
		{
			tunnelBackDistanceFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelBackInterval
	{
		get
		{
			return tunnelBackIntervalField;
		}
		set
		{
			tunnelBackIntervalField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelBackIntervalSpecified
	{
		get
		{
			return tunnelBackIntervalFieldSpecified;
		}
		set
		{
			tunnelBackIntervalFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelForwardDistance
	{
		get
		{
			return tunnelForwardDistanceField;
		}
		set
		{
			tunnelForwardDistanceField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelForwardDistanceSpecified
	{
		get
		{
			return tunnelForwardDistanceFieldSpecified;
		}
		set
		{
			tunnelForwardDistanceFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelForwardInterval
	{
		get
		{
			return tunnelForwardIntervalField;
		}
		set
		{
			tunnelForwardIntervalField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelForwardIntervalSpecified
	{
		get
		{
			return tunnelForwardIntervalFieldSpecified;
		}
		set
		{
			tunnelForwardIntervalFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelBailoutChainage
	{
		get
		{
			return tunnelBailoutChainageField;
		}
		set
		{
			tunnelBailoutChainageField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelBailoutChainageSpecified
	{
		get
		{
			return tunnelBailoutChainageFieldSpecified;
		}
		set
		{
			tunnelBailoutChainageFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelDeltaSurface
	{
		get
		{
			return tunnelDeltaSurfaceField;
		}
		set
		{
			tunnelDeltaSurfaceField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelDeltaSurfaceSpecified
	{
		get
		{
			return tunnelDeltaSurfaceFieldSpecified;
		}
		set
		{
			tunnelDeltaSurfaceFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelReflectorRad
	{
		get
		{
			return tunnelReflectorRadField;
		}
		set
		{
			tunnelReflectorRadField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelReflectorRadSpecified
	{
		get
		{
			return tunnelReflectorRadFieldSpecified;
		}
		set
		{
			tunnelReflectorRadFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double TunnelStkFacePntAct
	{
		get
		{
			return tunnelStkFacePntActField;
		}
		set
		{
			tunnelStkFacePntActField = value;
		}
	}

	[XmlIgnore]
	public bool TunnelStkFacePntActSpecified
	{
		get
		{
			return tunnelStkFacePntActFieldSpecified;
		}
		set
		{
			tunnelStkFacePntActFieldSpecified = value;
		}
	}
}
