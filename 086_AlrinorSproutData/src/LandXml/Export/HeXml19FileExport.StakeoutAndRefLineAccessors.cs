using System.Collections.Generic;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Every helper here takes the target as object and casts it to one concrete type, so
        /// passing any other type throws InvalidCastException at run time; the compiler cannot
        /// catch a mismatch.
        /// </summary>
        internal static void mIy8IPMcIV4V86Q80UV9(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffMidStringlineSpecified = value;
        }

        /// <summary>
        /// Setting a value does not by itself get it written: XmlSerializer emits an optional
        /// value-type element only when its matching Specified flag is true, so each value setter
        /// here is paired with a Specified setter.
        /// </summary>
        internal static void SKjkR8Mc6A8Tk56wq4kG(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffMidStringline = value;
        }

        internal static void RY9f1OMcX3N7oMJgcfXd(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadLeftCrossSlopeHeightDiffSpecified = value;
        }

        internal static double T2NRMhMcGA4VqkCbkuUu(object a)
        {
            // Reads the left-surface grade height difference; the caller decides whether it is
            // written, through the Specified flag on the road element.
            return ((IRoadCrownSurveyResult)a).DeltaHeightLeftSurfaceGrade;
        }

        internal static void u1EBeTMcCctvdxQMEFMx(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadLeftCrossSlopeHeightDiff = value;
        }

        /// <summary>
        /// Reads the right-surface grade height difference from a road crown result. The cast
        /// requires an IRoadCrownSurveyResult, not any road result.
        /// </summary>
        internal static double j1UJ9WMc97guQ43MAace(object a)
        {
            return ((IRoadCrownSurveyResult)a).DeltaHeightRightSurfaceGrade;
        }

        /// <summary>
        /// Flag for the right cross-slope height difference; leaving it false keeps the element out
        /// of the output even when a value was set.
        /// </summary>
        internal static void dqdCOMMcjv1hqSnXhyHU(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadRightCrossSlopeHeightDiffSpecified =
                value;
        }

        internal static void JCVdABMchadmWMYM9vvw(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadRightCrossSlopeHeightDiff = value;
        }

        /// <summary>
        /// Left, right and middle stringline offsets are read separately, so each side can be
        /// exported or left out on its own.
        /// </summary>
        internal static double Vyg7AtMcyg9tMaq4M0CX(object a)
        {
            return ((IRoadCrownSurveyResult)a).OffsetLeftStringline;
        }

        internal static double jrEZIJMcg66FB7a2Zx5r(object a)
        {
            return ((IRoadCrownSurveyResult)a).OffsetRightStringline;
        }

        internal static double ATIxS9McZW8a4cR4EK3J(object a)
        {
            return ((IRoadCrownSurveyResult)a).OffsetMiddleStringline;
        }

        /// <summary>
        /// Without this flag set to true, RoadOffsetMidStringline stays out of the file even when
        /// its value has been assigned.
        /// </summary>
        internal static void oEOSbeMcBk2h0Spl0O1f(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadOffsetMidStringlineSpecified = value;
        }

        internal static void xJFCHlMcmwhkmZCa9ZYE(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadOffsetMidStringline = value;
        }

        /// <summary>
        /// The left cross-slope ratio is written only when this flag is true; a ratio of zero is
        /// still a real value and needs the flag to appear.
        /// </summary>
        internal static void ODPB7FMcE5Kxx4Xu5yZL(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadLeftCrossSlopeRatioSpecified = value;
        }

        /// <summary>
        /// Grade ratio of the left surface, as reported by the crown result; it is passed on
        /// unchanged to RoadLeftCrossSlopeRatio.
        /// </summary>
        internal static double W8D3wvMcUTjAHUDpnnfO(object a)
        {
            return ((IRoadCrownSurveyResult)a).LeftSurfaceGradeRatio;
        }

        internal static void FYEUx5Mcps3ub1UiGbjV(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadLeftCrossSlopeRatio = value;
        }

        internal static double Ied4f5Mcr2rsU9W5bhNr(object a)
        {
            return ((IRoadCrownSurveyResult)a).RightSurfaceGradeRatio;
        }

        internal static void TcJE9UMc7WJ1XmXH2B2X(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadRightCrossSlopeRatioSpecified = value;
        }

        internal static void Lu25HYMcOaQosr3jnVuG(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadRightCrossSlopeRatio = value;
        }

        /// <summary>
        /// Only the right surface grade width is read here; the left width has no matching reader
        /// among these helpers.
        /// </summary>
        internal static double OfhVlLMcQmbJfvRVkvMk(object a)
        {
            return ((IRoadCrownSurveyResult)a).RightSurfaceGradeWidth;
        }

        internal static void kLj64BMcbejbmSlBA3yd(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadRightCrossSlopeWidthSpecified = value;
        }

        internal static void Vc7tE5Mc58VjcfHIdjEG(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadRightCrossSlopeWidth = value;
        }

        /// <summary>
        /// Crown height difference; it goes with the RoadHeightDiffCrown pair of setters below.
        /// </summary>
        internal static double Kghj29McAdPlxRIBxBAB(object a)
        {
            return ((IRoadCrownSurveyResult)a).DeltaHeightCrown;
        }

        internal static void Q6r5kTMcz20YTGB3QvBH(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffCrownSpecified = value;
        }

        internal static void E3FbUqMaYeq2dhYqeZXg(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffCrown = value;
        }

        /// <summary>
        /// Stringline names are returned as object and cast back to string by the setter that
        /// receives them, so a non-string value fails at that cast.
        /// </summary>
        internal static object RphJCfMa3LmtOJreXP3i(object a)
        {
            return ((IStakeoutRoadCrownParameter)a).LeftStringlineName;
        }

        internal static object qxHaaCMaKTte67Rrp9o2(object a)
        {
            return ((IStakeoutRoadCrownParameter)a).RightStringlineName;
        }

        internal static object gxuGWFMadIjrxALfseDC(object a)
        {
            return ((IStakeoutRoadCrownParameter)a).MiddleStringlineName;
        }

        /// <summary>
        /// A null name assigned here is simply left out by XmlSerializer for a reference-type
        /// member, so no Specified flag is needed.
        /// </summary>
        internal static void rGReFJMaN4pCgwUevJdO(object a, object b)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadMidStringlineName = (string)b;
        }

        /// <summary>
        /// DTM readers cast to IRoadDTMSurveyResult, while the height difference below uses the
        /// wider IRoadSurveyResult, so it can be read from any road result.
        /// </summary>
        internal static double Sh8BKWMalQbepbqHn73j(object a)
        {
            return ((IRoadDTMSurveyResult)a).DTMHeight;
        }

        internal static double aFAssFMairQXjGHjbE6j(object a)
        {
            return ((IRoadDTMSurveyResult)a).DeltaHeightDTM;
        }

        /// <summary>
        /// The DTM flags sit on RoadRunnerCommon rather than on the road element, so they must be
        /// set on the shared common object.
        /// </summary>
        internal static void LiUFeMMaW7O9ctMPgrQ1(object a, bool value)
        {
            ((RoadRunnerCommon)a).RRDTMDeltaHeightSpecified = value;
        }

        internal static void AUcSdiMaMxXs3VndP8De(object a, bool value)
        {
            ((RoadRunnerCommon)a).RRDTMHeightDiffSpecified = value;
        }

        /// <summary>
        /// HeightDifference comes from the general road result, not the DTM-specific one, but it is
        /// written into RRDTMHeightDiff.
        /// </summary>
        internal static double UqWnHFMavp8vwgFSDZP6(object a)
        {
            return ((IRoadSurveyResult)a).HeightDifference;
        }

        internal static void qHIJedMacley1guSF1jX(object a, double value)
        {
            ((RoadRunnerCommon)a).RRDTMHeightDiff = value;
        }

        /// <summary>
        /// Flow direction and flow ratio are both read here, but only the triangle flow ratio flag
        /// has a setter among these helpers.
        /// </summary>
        internal static double QJpQNfMaaKJFbe54w5Et(object a)
        {
            return ((IRoadDTMSurveyResult)a).FlowDirection;
        }

        internal static double gFwZkQMafi8Yy9mO2KeT(object a)
        {
            return ((IRoadDTMSurveyResult)a).FlowRatio;
        }

        internal static void iJH6vyMaqH7XJ57bteg9(object a, bool value)
        {
            ((RoadRunnerCommon)a).RRDTMTriangleFlowRatioSpecified = value;
        }

        /// <summary>
        /// The job name is cast to string; passing a non-string value throws.
        /// </summary>
        internal static void yKqNQmMaL8SJs4XtSk9B(object a, object b)
        {
            ((RoadRunnerCommon)a).RRDTMJobName = (string)b;
        }

        internal static void WtBOWVMaFQlwfM7ngTDM(object a, object b)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).DesignPointID = (string)b;
        }

        /// <summary>
        /// StakeoutCoordinateSystemKind is an enum value type, so it reaches the output only
        /// together with this flag.
        /// </summary>
        internal static void XtOYhyMaTcsGf2pfVM38(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutCoordinateSystemKindSpecified = value;
        }

        internal static void q6xHO6MaVwM642BwglY1(object a, CoordinateKindType value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutCoordinateSystemKind = value;
        }

        /// <summary>
        /// Only the Specified flag for the datum kind is set here; no value setter for it appears
        /// among these helpers.
        /// </summary>
        internal static void OYlakhMaP0MhtTGaCyA0(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutDatumKindSpecified = value;
        }

        internal static void pUR5IdMaxaDuefWWBLEU(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutHeightKindSpecified = value;
        }

        internal static void DyT8n9Ma1IJKKeESaNNm(object a, HeightKindType value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutHeightKind = value;
        }

        internal static void jq4b7DMakwDoYswqNxaa(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).DesignPointEasting = value;
        }

        internal static void vmPumeMaSPZHty36UiZo(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).DesignPointNorthing = value;
        }

        /// <summary>
        /// The orthometric and ellipsoidal checks decide which design height field is filled,
        /// DesignPointOrthoHeight or DesignPointEllHeight.
        /// </summary>
        internal static bool oPXMlVMa0jTsN8gJN4oo(object a)
        {
            return ((ICoordinateReferenceSystem)a).IsHeightOrthometric();
        }

        internal static void wfajZMMaDqVJP0RRfPcq(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).DesignPointOrthoHeight = value;
        }

        internal static bool NlboQAMa8mPtPj1534N0(object a)
        {
            return ((ICoordinateReferenceSystem)a).IsHeightEllipsoidal();
        }

        internal static void pYHWIlMaoBV9VFn1HJgn(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).DesignPointEllHeight = value;
        }

        /// <summary>
        /// Azimuth of the staked point; the caller pairs it with StakedPointAzimuthSpecified so
        /// that the element gets emitted.
        /// </summary>
        internal static double YKyIeLMaRQApN5sIdJmP(object a)
        {
            return ((IPointStakeoutResult)a).Azimuth;
        }

        internal static void Mtk0caMasuJwjPjc5HBq(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakedPointAzimuthSpecified = value;
        }

        internal static void VwgQnVMat2g7WIpHXBoC(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakedPointAzimuth = value;
        }

        internal static double krIJuxMa4Ho2huu7ojEt(object a)
        {
            return ((IPointStakeoutResult)a).HeightOffset;
        }

        internal static void n4oVPWMawJNcQDc2d8Pu(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).DesignPointHeightOffset = value;
        }

        internal static void HNw2xaMa2xjjRoDUaNhn(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutDTMHeightSpecified = value;
        }

        /// <summary>
        /// StakeoutDTMHeight is a bool element, and it too needs its own Specified flag before
        /// XmlSerializer writes it.
        /// </summary>
        internal static void UNCZeAMauMIUYBkHm3Vs(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutDTMHeight = value;
        }

        internal static void HPZAnZMaJNn7QnmI0c0q(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).Stakeout1DCoordDiffSpecified = value;
        }

        internal static void z1S3shMaeep7vyV2Gg7Q(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).Stakeout1DCoordDiff = value;
        }

        /// <summary>
        /// Only the 1D and 3D differences have Specified setters here; the 2D difference is
        /// assigned directly.
        /// </summary>
        internal static void qDRUfXMan89nJMwY1W2T(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).Stakeout2DCoordDiff = value;
        }

        internal static void dRv0XiMaHquUQDq3wo4d(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).Stakeout3DCoordDiffSpecified = value;
        }

        internal static void SrDd4yMaIoykcNNY9QHm(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).Stakeout3DCoordDiff = value;
        }

        /// <summary>
        /// The easting flag and the northing value are set by separate helpers; each element needs
        /// both its flag and its value before it appears.
        /// </summary>
        internal static void IuUKKiMa6mvsDYCFqE7u(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutEastingDiffSpecified = value;
        }

        internal static void mft0y1MaXTS3h2EjmAld(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutNorthingDiff = value;
        }

        internal static void QAhUmiMaGMwehfLvAKT7(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutHeightDiffSpecified = value;
        }

        internal static void GkqLHMMaCTb4ZDbOxSAA(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutHeightDiff = value;
        }

        /// <summary>
        /// Counts are read through object, so the argument must be exactly a
        /// List&lt;TechnicalPoint&gt;, or a list of that type; any other collection type throws.
        /// </summary>
        internal static int ldW95dMa9Q4kafLN4AP6(object a)
        {
            return ((List<TechnicalPoint>)a).Count;
        }

        /// <summary>
        /// The StakeoutApplication count is taken through ICollection, so any collection type
        /// implementing that interface works here.
        /// </summary>
        internal static int NZwRKtMajCTU966NLpOb(object a)
        {
            return ((ICollection<StakeoutApplication>)a).Count;
        }

        /// <summary>
        /// Each result group is assigned as a whole array, replacing what was there before. Passing
        /// null leaves that group out of the serialized results.
        /// </summary>
        internal static void UZMh0wMah4j3oG6COVys(object a, object b)
        {
            ((HexagonLandXMLApplicationResults)a).ApplicationStakeout =
                (HexagonLandXMLApplicationResultsApplicationStakeout[])b;
        }

        /// <summary>
        /// The number of reference-line measures gives the array size before the items are copied
        /// into ApplicationRefLineStakeout.
        /// </summary>
        internal static int DjlMscMayY82OhDjEnNq(object a)
        {
            return ((List<HexagonLandXMLApplicationResultsApplicationReflineMeasure>)a).Count;
        }

        internal static void Q3VCOXMagYEi87SxVAdR(object a, object b)
        {
            ((HexagonLandXMLApplicationResults)a).ApplicationRefLineStakeout =
                (HexagonLandXMLApplicationResultsApplicationRefLineStakeout[])b;
        }

        internal static void TlU3RiMaZBdRSM25VufT(object a, object b)
        {
            ((HexagonLandXMLApplicationResults)a).ApplicationRoadRunnerRoad =
                (HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad[])b;
        }

        /// <summary>
        /// Base-point coordinates on RefLineCommon follow the same rule: each double element needs
        /// its Specified flag, or it is dropped.
        /// </summary>
        internal static void aOjS6dMaBRRXfapfNmBC(object a, bool value)
        {
            ((RefLineCommon)a).RefLineBasePointEastSpecified = value;
        }

        internal static void C020dTMam4I3DQHLGWiT(object a, double value)
        {
            ((RefLineCommon)a).RefLineBasePointEast = value;
        }

        internal static void ySXfwyMaEW4halmYetmO(object a, bool value)
        {
            ((RefLineCommon)a).RefLineBasePointNorthSpecified = value;
        }

        internal static void pa7cSEMaUyVGyeT8JYCm(object a, double value)
        {
            ((RefLineCommon)a).RefLineBasePointNorth = value;
        }

        internal static void SitijSMap0vbYo2P9GiG(object a, bool value)
        {
            ((RefLineCommon)a).RefLineMeasHDHingeSpecified = value;
        }

        internal static void pL0SZSMarJwT1H8BpZ5l(object a, double value)
        {
            ((RefLineCommon)a).RefLineMeasHDHinge = value;
        }

        internal static void ILt8doMa7RbyTrBGeNFJ(object a, bool value)
        {
            ((RefLineCommon)a).RefLineMeasSDHingeSpecified = value;
        }

        /// <summary>
        /// The StkOffset and SDHinge flags are set here without matching value setters among these
        /// helpers; the values are assigned elsewhere.
        /// </summary>
        internal static void T86VGtMaOA2pKU2QkZhk(object a, bool value)
        {
            ((RefLineCommon)a).RefLineMeasStkOffsetSpecified = value;
        }

        /// <summary>
        /// The design hinge values are written without any Specified flag, so they are always
        /// present in the output.
        /// </summary>
        internal static void a4N0m6MaQfFHuZvxdo8F(object a, double value)
        {
            ((RefLineCommon)a).RefLineDesignHingeHor = value;
        }

        /// <summary>
        /// The vertical hinge offset is read from the reference-line result and goes into
        /// RefLineDesignHingeVert.
        /// </summary>
        internal static double vEnHEuMab6u2hYivVC8t(object a)
        {
            return ((IReferenceLinmiviLorResult)a).VerticalOffsetHinge;
        }

        internal static void L3mBQ5Ma5H3aJDAu0FAt(object a, double value)
        {
            ((RefLineCommon)a).RefLineDesignHingeVert = value;
        }

        internal static double ormguPMaARSyYtjNMdZ1(object a)
        {
            return ((IReferenceLinmiviLorResult)a).HorizontalDistanceStartPoint;
        }

        /// <summary>
        /// The delta chainage is written into RefLineMeasStkDesignChainage, together with
        /// RefLineMeasStkChainageSpecified.
        /// </summary>
        internal static double a2IDlmMazgqf89rXRbaL(object a)
        {
            return ((IReferenceLinmiviLorResult)a).DeltaChainage;
        }

        internal static void lEPwDlMfYZM4k77cCqeG(object a, bool value)
        {
            ((RefLineCommon)a).RefLineMeasStkChainageSpecified = value;
        }

        internal static void l5ubwlMf35UBfVRo1Mpp(object a, double value)
        {
            ((RefLineCommon)a).RefLineMeasStkDesignChainage = value;
        }

        internal static double rLnUeuMfKlqwoM9UVYPg(object a)
        {
            return ((IReferenceLinmiviLorResult)a).HorizontalDistanceEndPoint;
        }

        internal static void OFsq2jMfdjeJTqrQ1qwO(object a, bool value)
        {
            ((RefLineCommon)a).RefLineMeasStkDistEndSpecified = value;
        }

        internal static void h0gkiYMfNdFTGJEd8FU5(object a, double value)
        {
            ((RefLineCommon)a).RefLineMeasStkDistEnd = value;
        }

        /// <summary>
        /// The design slope ratio needs RefLineDesignSlopeRatioSpecified before it is written.
        /// </summary>
        internal static double vU4BmqMflNyXCkv2EThl(object a)
        {
            return ((IReferenceLinmiviLorResult)a).SlopeRatioDesign;
        }

        internal static void fmkWsuMfiSUyCXIgqPG7(object a, bool value)
        {
            ((RefLineCommon)a).RefLineDesignSlopeRatioSpecified = value;
        }

        internal static void oUd8GYMfWEfeZbwPZcxg(object a, double value)
        {
            ((RefLineCommon)a).RefLineDesignSlopeRatio = value;
        }

        internal static void DxGguwMfMEXUBGABJvee(object a, object b)
        {
            ((RefLineCommon)a).RefLineType = (string)b;
        }

        /// <summary>
        /// Line-segment and arc parameters each have their own readers for FeatureId and
        /// StartPosition, because the two interfaces are cast separately.
        /// </summary>
        internal static object GrElypMfvO39OP3u2jAw(object a)
        {
            return ((IStakeoutLineSegmentParameter)a).FeatureId;
        }

        internal static void KvTtYSMfcRyHJsDoUWVM(object a, object b)
        {
            ((RefLineCommon)a).RefLine_ID = (string)b;
        }

        /// <summary>
        /// Positions are returned as object; the caller takes the easting, northing and height from
        /// them.
        /// </summary>
        internal static object lIlhdSMfa5rXkKESrgn5(object a)
        {
            return ((IStakeoutLineSegmentParameter)a).StartPosition;
        }

        internal static object Io99jnMffdrZt37D6gDW(object a)
        {
            return ((IStakeoutLineSegmentParameter)a).EndPosition;
        }

        /// <summary>
        /// The datum kind is assigned directly with no Specified flag, so it is always written.
        /// </summary>
        internal static void iCcfg5Mfqg0HkAJ3NE1K(object a, Alrinor.Sprout.Data.LandXml.HeXml.V19.GeodeticDatumKind value)
        {
            ((RefLineCommon)a).RefLineDatumKind = value;
        }

        internal static object Jv6SNaMfLditJyjWUqvl(object a)
        {
            return ((IStakeoutLineSegmentParameter)a).StartPointId;
        }

        internal static void UQwoUnMfFJZIiMbDVvoX(object a, object b)
        {
            ((RefLineCommon)a).RefLineStartPointID = (string)b;
        }

        internal static void Fo0xY2MfT99HusyNtD0M(object a, bool value)
        {
            ((RefLineCommon)a).RefLineStartPointEastSpecified = value;
        }

        internal static void iVkKgQMfVRMevfuW3w4q(object a, double value)
        {
            ((RefLineCommon)a).RefLineStartPointEast = value;
        }

        internal static void a82FC7MfPImFJJth56ej(object a, bool value)
        {
            ((RefLineCommon)a).RefLineStartPointNorthSpecified = value;
        }

        /// <summary>
        /// The start point orthometric height is written only when this flag is set; for
        /// ellipsoidal heights it is left unset.
        /// </summary>
        internal static void E9InSXMfx7U2bNyJZBPG(object a, bool value)
        {
            ((RefLineCommon)a).RefLineStartPointOrthoHeightSpecified = value;
        }

        internal static void QNdDYyMf1oBUywd7ZeJH(object a, double value)
        {
            ((RefLineCommon)a).RefLineStartPointOrthoHeight = value;
        }

        internal static object YEo8JvMfkoC7h6AY0OA1(object a)
        {
            return ((IStakeoutLineSegmentParameter)a).EndPointId;
        }

        internal static void pZioIGMfSTRItf2X4fpB(object a, object b)
        {
            ((RefLineCommon)a).RefLineEndPointID = (string)b;
        }

        internal static void Jxf2piMf04qgLXOX81Kw(object a, double value)
        {
            ((RefLineCommon)a).RefLineEndPointEast = value;
        }

        internal static void CLkSyxMfDNIvd5jIMXCp(object a, bool value)
        {
            ((RefLineCommon)a).RefLineEndPointNorthSpecified = value;
        }

        internal static void rVpgu1Mf8079WFf2ODG3(object a, double value)
        {
            ((RefLineCommon)a).RefLineEndPointNorth = value;
        }

        internal static void lxAcoVMfobZZSeLYJ5l0(object a, bool value)
        {
            ((RefLineCommon)a).RefLineEndPointOrthoHtSpecified = value;
        }

        internal static void QhbNBaMfRPO3VrYb6nrf(object a, double value)
        {
            ((RefLineCommon)a).RefLineEndPointOrthoHt = value;
        }

        /// <summary>
        /// Segment length, azimuth and grade each pair with their own Specified flag on
        /// RefLineCommon.
        /// </summary>
        internal static double gNut9OMfsbyAN6OaiPah(object a)
        {
            return ((IStakeoutLineSegmentParameter)a).Length;
        }

        internal static void LM724CMft7dFc9P24hnB(object a, bool value)
        {
            ((RefLineCommon)a).RefLineLengthSpecified = value;
        }

        internal static void S5bYmwMf4KYWffKn85fd(object a, double value)
        {
            ((RefLineCommon)a).RefLineLength = value;
        }

        internal static double Q5UBpDMfwK1SqRiEH5JD(object a)
        {
            return ((IStakeoutLineSegmentParameter)a).Azimuth;
        }

        internal static void KRciTSMf29PPtuAU71jS(object a, bool value)
        {
            ((RefLineCommon)a).RefLineAzimuthSpecified = value;
        }

        internal static double cMXB8DMfuChCY0VVVBEq(object a)
        {
            return ((IStakeoutLineSegmentParameter)a).Grade;
        }

        internal static void SYMOBcMfJar7QKRNktIG(object a, bool value)
        {
            ((RefLineCommon)a).RefLineGradeSpecified = value;
        }

        internal static void Fs5PTrMfeVpKNdoHmbBt(object a, double value)
        {
            ((RefLineCommon)a).RefLineGrade = value;
        }

        internal static object sXb6INMfnOob11kpH4ba(object a)
        {
            return ((IStakeoutArcParameter)a).FeatureId;
        }

        internal static object MkohcXMfHOvEwHFal8UU(object a)
        {
            return ((IStakeoutArcParameter)a).StartPosition;
        }

        internal static void MruyVdMfI1QAuxVAtsPA(object a, bool value)
        {
            ((RefLineCommon)a).RefLineArcStartPointEastingSpecified = value;
        }

        /// <summary>
        /// The arc start northing value setter is paired with an easting Specified flag; the
        /// northing flag and easting value are set elsewhere.
        /// </summary>
        internal static void uS8DKTMf6cRTSKGkOfkg(object a, double value)
        {
            ((RefLineCommon)a).RefLineArcStartPointNorthing = value;
        }

        internal static void DcysmUMfXttlqPSc3B0A(object a, bool value)
        {
            ((RefLineCommon)a).RefLineArcStartPointOrthoHtSpecified = value;
        }

        internal static void ny7L8LMfGjNYfv7LWoyJ(object a, double value)
        {
            ((RefLineCommon)a).RefLineArcStartPointOrthoHt = value;
        }

        /// <summary>
        /// The arc's middle point supplies RefLineArc2ndPointID and its easting and northing
        /// fields.
        /// </summary>
        internal static object qS7m98MfCiF2xlLtweCg(object a)
        {
            return ((IStakeoutArcParameter)a).MidPointId;
        }

        internal static void PYe9ZJMf9CrQmEnI2mDQ(object a, object b)
        {
            ((RefLineCommon)a).RefLineArc2ndPointID = (string)b;
        }

        internal static object kLJew5MfjInPDVe6mkLM(object a)
        {
            return ((IStakeoutArcParameter)a).MidPosition;
        }

        internal static void Kjl3MDMfh07wE2Ii7UL7(object a, double value)
        {
            ((RefLineCommon)a).RefLineArc2ndPointEasting = value;
        }

        internal static void gmmYtnMfyT4RLqYICR3c(object a, bool value)
        {
            ((RefLineCommon)a).RefLineArc2ndPointNorthingSpecified = value;
        }
    }
}
