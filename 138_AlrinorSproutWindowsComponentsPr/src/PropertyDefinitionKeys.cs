/*
 * Holds the string keys that name property definitions for road check, road stakeout result,
 * staked, DTM survey result and LinmiviLor result values. Each key is a public const, so
 * referencing assemblies embed the literal at compile time, and changing a value takes effect
 * there only after they are rebuilt. The values do not follow one naming pattern: most start with
 * "pd", some stakeout keys do not, and some spellings differ from their constant names. Always
 * match against the constant itself, never against a string rebuilt from the constant's name.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
	public static partial class PropertyDefinitionKeys
	{
		/// <summary>
		/// Road check keys in this first block use the value "pd" plus the rest of the constant
		/// name, with no separator.
		/// </summary>
		public const string CheckRoadRoadJob = "pdCheckRoadRoadJob";

		public const string CheckRoadMethod = "pdCheckRoadMethod";

		public const string CheckRoadDelta2D = "pdCheckRoadDelta2D";

		public const string CheckRoadDelta3D = "pdCheckRoadDelta3D";

		public const string CheckRoadCutFill = "pdCheckRoadCutFill";

		public const string CheckRoadChainage = "pdCheckRoadChainage";

		public const string CheckRoadLeftName = "pdCheckRoadLeftName";

		/// <summary>
		/// The value writes "CL" in upper case while the name has "Cl". Ordinal, case-sensitive
		/// comparisons only match the exact constant value.
		/// </summary>
		public const string CheckRoadClHeight = "pdCheckRoadCLHeight";

		public const string CheckRoadClHgtDiff = "pdCheckRoadCLHgtDiff";

		public const string CheckRoadClOffset = "pdCheckRoadCLOffset";

		public const string CheckRoadOffset = "pdCheckRoadOffset";

		public const string CheckRoadHgtOffset = "pdCheckRoadHgtOffset";

		public const string CheckRoadLineName = "pdCheckRoadLineName";

		public const string CheckRoadLineHgtDiff = "pdCheckRoadLineHgtDiff";

		public const string CheckRoadLineOffset = "pdCheckRoadLineOffset";

		public const string CheckRoadOffsetDiff = "pdCheckRoadOffsetDiff";

		public const string CheckRoadHeightDiff = "pdCheckRoadHeightDiff";

		public const string CheckRoadRightName = "pdCheckRoadRightName";

		public const string CheckRoadRefHgtDiff = "pdCheckRoadRefHgtDiff";

		public const string CheckRoadRefLine = "pdCheckRoadRefLine";

		public const string CheckRoadRefOffset = "pdCheckRoadRefOffset";

		public const string CheckRoadSurfGrdHgtDiff = "pdCheckRoadSurfGrdHgtDiff";

		/// <summary>
		/// The value ends in "Ration", as the name does, while the stakeout counterpart uses
		/// "SurfGradeRatio". The two keys cannot be derived from each other by swapping the prefix.
		/// </summary>
		public const string CheckRoadSurfGrdRation = "pdCheckRoadSurfGrdRation";

		public const string CheckRoadDeltaEasting = "pdCheckRoadDeltaEasting";

		public const string CheckRoadDeltaNorthing = "pdCheckRoadDeltaNorthing";

		public const string CheckRoadDeltaOffset = "pdCheckRoadDeltaOffset";

		/// <summary>
		/// Road stakeout result keys in this block use "pdRoadStakeoutResult_" with an underscore
		/// before the field part. That differs from the road check keys, which have no underscore.
		/// </summary>
		public const string RoadStakeoutResultRoadJob = "pdRoadStakeoutResult_RoadJob";

		public const string RoadStakeoutResultMethod = "pdRoadStakeoutResult_Method";

		public const string RoadStakeoutResultDelta2D = "pdRoadStakeoutResult_Delta2D";

		public const string RoadStakeoutResultDelta3D = "pdRoadStakeoutResult_Delta3D";

		public const string RoadStakeoutResultDeltaEasting = "pdRoadStakeoutResult_DeltaEasting";

		public const string RoadStakeoutResultDeltaNorthing = "pdRoadStakeoutResult_DeltaNorthing";

		public const string RoadStakeoutResultDeltaHeight = "pdRoadStakeoutResult_DeltaHeight";

		public const string RoadStakeoutResultHgtDiff = "pdRoadStakeoutResult_HgtDiff";

		public const string RoadStakeoutResultCutFill = "pdRoadStakeoutResult_CutFill";

		public const string RoadStakeoutResultChainage = "pdRoadStakeoutResult_Chainage";

		public const string RoadStakeoutResultStakeChainage = "pdRoadStakeoutResult_StakeChainage";

		public const string RoadStakeoutResultDeltaChainage = "pdRoadStakeoutResult_DeltaChainage";

		public const string RoadStakeoutResultDeltaOffset = "pdRoadStakeoutResult_DeltaOffset";

		public const string RoadStakeoutResultClHeight = "pdRoadStakeoutResult_CLHeight";

		public const string RoadStakeoutResultClHgtDiff = "pdRoadStakeoutResult_CLHgtDiff";

		public const string RoadStakeoutResultClOffset = "pdRoadStakeoutResult_CLOffset";

		public const string RoadStakeoutResultOffset = "pdRoadStakeoutResult_Offset";

		public const string RoadStakeoutResultHgtOffset = "pdRoadStakeoutResult_HgtOffset";

		public const string RoadStakeoutResultLineName = "pdRoadStakeoutResult_LineName";

		public const string RoadStakeoutResultLineHgtDiff = "pdRoadStakeoutResult_LineHgtDiff";

		public const string RoadStakeoutResultLineOffset = "pdRoadStakeoutResult_LineOffset";

		/// <summary>
		/// From this key through RoadStakeoutResultLayerHgtDiff the values have no "pd" prefix. A
		/// filter that selects stakeout keys by the "pdRoadStakeoutResult_" prefix skips these.
		/// </summary>
		public const string RoadStakeoutResultLeftName = "RoadStakeoutResult_LeftName";

		public const string RoadStakeoutResultRightName = "RoadStakeoutResult_RightName";

		public const string RoadStakeoutResultRefHgtDiff = "RoadStakeoutResult_RefHgtDiff";

		public const string RoadStakeoutResultRefLine = "RoadStakeoutResult_RefLine";

		public const string RoadStakeoutResultRefOffset = "RoadStakeoutResult_RefOffset";

		public const string RoadStakeoutResultSurfGrdHgtDiff = "RoadStakeoutResult_SurfGrdHgtDiff";

		public const string RoadStakeoutResultSurfGradeRatio = "RoadStakeoutResult_SurfGradeRatio";

		public const string RoadStakeoutResultHingeName = "RoadStakeoutResult_HingeName";

		public const string RoadStakeoutResultHingeDeltaHeight = "RoadStakeoutResult_HingeDeltaHeight";

		public const string RoadStakeoutResultHingeOffset = "RoadStakeoutResult_HingeOffset";

		public const string RoadStakeoutResultSlopeDesRatio = "RoadStakeoutResult_SlopeDesRatio";

		public const string RoadStakeoutResultSlopeDistHinge = "RoadStakeoutResult_SlopeDistHinge";

		public const string RoadStakeoutResultSlopeOffset = "RoadStakeoutResult_SlopeOffset";

		public const string RoadStakeoutResultSquareOffset = "RoadStakeoutResult_SquareOffset";

		public const string RoadStakeoutResultLSurfHgtDiff = "RoadStakeoutResult_LSurfHgtDiff";

		public const string RoadStakeoutResultRSurfHgtDiff = "RoadStakeoutResult_RSurfHgtDiff";

		public const string RoadStakeoutResultMidName = "RoadStakeoutResult_MidName";

		public const string RoadStakeoutResultActiveSurfGrade = "RoadStakeoutResult_ActiveSurfGrade";

		public const string RoadStakeoutResultActSurfGrdRatio = "RoadStakeoutResult_ActSurfGrdRatio";

		public const string RoadStakeoutResultCrownHgtDiff = "RoadStakeoutResult_CrownHgtDiff";

		public const string RoadStakeoutResultLSurfGrdHgtDiff = "RoadStakeoutResult_LSurfGrdHgtDiff";

		public const string RoadStakeoutResultLeftHgtDiff = "RoadStakeoutResult_LeftHgtDiff";

		public const string RoadStakeoutResultRightHgtDiff = "RoadStakeoutResult_RightHgtDiff";

		public const string RoadStakeoutResultRSurfGrdHgtDiff = "RoadStakeoutResult_RSurfGrdHgtDiff";

		public const string RoadStakeoutResultLayerName = "RoadStakeoutResult_LayerName";

		public const string RoadStakeoutResultLayerHgtDiff = "RoadStakeoutResult_LayerHgtDiff";

		/// <summary>
		/// Staked keys return to the "pd" plus name pattern with no separator.
		/// </summary>
		public const string StakedReferenceObject = "pdStakedReferenceObject";

		public const string StakedDeltaEasting = "pdStakedDeltaEasting";

		public const string StakedDeltaNorthing = "pdStakedDeltaNorthing";

		public const string StakedCutFill = "pdStakedCutFill";

		public const string StakedToPoint = "pdStakedToPoint";

		public const string StakedToLine = "pdStakedToLine";

		public const string StakedToLineWithSlope = "pdStakedToLineWithSlope";

		/// <summary>
		/// Second block of road check keys. They follow the same "pdCheckRoad" pattern as the first
		/// block.
		/// </summary>
		public const string CheckRoadHingeName = "pdCheckRoadHingeName";

		public const string CheckRoadHingeHgtDiff = "pdCheckRoadHingeHgtDiff";

		public const string CheckRoadSlopeDesRatio = "pdCheckRoadSlopeDesRatio";

		public const string CheckRoadHingeOffset = "pdCheckRoadHingeOffset";

		public const string CheckRoadSlopeDistHinge = "pdCheckRoadSlopeDistHinge";

		public const string CheckRoadSlopeOffset = "pdCheckRoadSlopeOffset";

		public const string CheckRoadSquareOffset = "pdCheckRoadSquareOffset";

		public const string CheckRoadLSurfHgtDiff = "pdCheckRoadLSurfHgtDiff";

		public const string CheckRoadRSurfHgtDiff = "pdCheckRoadRSurfHgtDiff";

		/// <summary>
		/// The value spells "Acive", which differs from the constant name. The same spelling
		/// appears in CheckRoadActiveSurfGrdRatio below.
		/// </summary>
		public const string CheckRoadActiveSurfGrade = "pdCheckRoadAciveSurfGrade";

		public const string CheckRoadActiveSurfGrdRatio = "pdCheckRoadAciveSurfGrdRatio";

		public const string CheckRoadCrownHgtDiff = "pdCheckRoadCrownHgtDiff";

		public const string CheckRoadLSurfGrdHgtDiff = "pdCheckRoadLSurfGrdHgtDiff";

		/// <summary>
		/// This key and CheckRoadLeftHgtDiff have different values, so they are two separate keys.
		/// The same holds for CheckRoadRightHeightDiff and CheckRoadRightHgtDiff.
		/// </summary>
		public const string CheckRoadLeftHeightDiff = "pdCheckRoadLeftHeightDiff";

		public const string CheckRoadRightHeightDiff = "pdCheckRoadRightHeightDiff";

		public const string CheckRoadRSurfGrdHgtDiff = "pdCheckRoadRSurfGrdHgtDiff";

		public const string CheckRoadMidName = "pdCheckRoadMidName";

		public const string CheckRoadRightHgtDiff = "pdCheckRoadRightHgtDiff";

		public const string CheckRoadLeftHgtDiff = "pdCheckRoadLeftHgtDiff";

		public const string CheckRoadLayerHgtDiff = "pdCheckRoadLayerHgtDiff";

		public const string CheckRoadLayerName = "pdCheckRoadLayerName";

		public const string CheckRoadDtmName = "pdCheckRoadDtmName";

		public const string CheckRoadDtmHeight = "pdCheckRoadDtmHeight";

		/// <summary>
		/// The value ends in "Heigth", which differs from the constant name's "Height".
		/// </summary>
		public const string CheckRoadDtmDeltaHeight = "pdCheckRoadDtmDeltaHeigth";

		public const string CheckRoadDtmHgtDiff = "pdCheckRoadDtmHgtDiff";

		public const string CheckRoadFlowDirection = "pdCheckRoadFlowDirection";

		public const string CheckRoadFlowRatio = "pdCheckRoadFlowRatio";

		/// <summary>
		/// DTM survey result keys use "pdDTMSurveyResult" plus the field name, with no separator.
		/// </summary>
		public const string DTMSurveyResultId = "pdDTMSurveyResultId";

		public const string DTMSurveyResultHeight = "pdDTMSurveyResultHeight";

		public const string DTMSurveyResultHeightDiff = "pdDTMSurveyResultHeightDiff";

		public const string DTMSurveyResultFlowDirection = "pdDTMSurveyResultFlowDirection";

		public const string DTMSurveyResultFlowRatio = "pdDTMSurveyResultFlowRatio";

		/// <summary>
		/// LinmiviLor result keys use "pdLinmiviLorResult" plus the field name, with no separator.
		/// </summary>
		public const string LinmiviLorResultId = "pdLinmiviLorResultId";

		public const string LinmiviLorResultChainage = "pdLinmiviLorResultChainage";

		public const string LinmiviLorResultHorizontalOffset = "pdLinmiviLorResultHorizontalOffset";

		public const string LinmiviLorResultHeightDiff = "pdLinmiviLorResultHeightDiff";

		public const string LinmiviLorResultCrossOffset = "pdLinmiviLorResultCrossOffset";

		public const string LinmiviLorResultHeightOffset = "pdLinmiviLorResultHeightOffset";
	}
}
