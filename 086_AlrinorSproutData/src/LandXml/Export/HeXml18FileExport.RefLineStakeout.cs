using System;

using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;

using DomCoordinateSystemKind = Alrinor.Sprout.Dom.CoordinateSystemKind;
using DomGeodeticDatumKind = Alrinor.Sprout.Dom.GeodeticDatumKind;
using DomHeightKind = Alrinor.Sprout.Dom.HeightKind;

namespace Alrinor.Sprout.Data.LandXml.Export
{

    /// <summary>
    ///     The extended HeXml version 1.8 file export implementation.
    /// </summary>
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        #region private methods

        /// <summary>
        ///     Creates an application reference line stake out.
        /// </summary>
        /// <param name="referenceLineStakeoutResult">The reference line stakeout result.</param>
        /// <param name="stakeoutApplication">The stakeout application.</param>
        /// <returns>Application reference line stake out</returns>
        private HexagonLandXMLApplicationResultsApplicationRefLineStakeout
            CreateHexagonApplicationRefLineStakeout(IReferenceLineStakeoutResult referenceLineStakeoutResult,
                IStakeoutApplication stakeoutApplication)
        {
            // A null result, a result without a technical point, or a null application yields null
            // without logging. Callers must therefore accept a null return.
            if (referenceLineStakeoutResult?.TechnicalPoint == null || stakeoutApplication == null)
            {
                return null;
            }

            var technicalPoint = referenceLineStakeoutResult.TechnicalPoint;

            // The unique id becomes the element's name attribute, so a point without one cannot be
            // exported. It is skipped with a warning instead of being written unnamed.
            if (!TryGetUniqueId(technicalPoint, out var code))
            {
                Logger
                    .Warn("The Result '{0}' does not have a technical point or the code is empty.",
                        technicalPoint);

                return null;
            }

            // The application name and version are fixed strings that identify this record type in
            // the file. Changing them changes how readers classify the entry.
            var hApplication = new HexagonLandXMLApplicationResultsApplicationRefLineStakeout
            {
                name = code,
                ApplicationName = "LandXMLhexagonApplicationResultRefLineStake-out",
                ApplicationVersionNumber = "1",
                ApplicationNumber = GetApplicationNumber(stakeoutApplication)
            };

            // DateTime.MinValue is treated as "no time recorded". While timeStampSpecified stays
            // false, XmlSerializer leaves the timeStamp element out, so no placeholder date is
            // written.
#if OTHER_DOMAIN_VERSION
            if (stakeoutApplication.TimeStamp != DateTime.MinValue)
            {
                hApplication.timeStampSpecified = true;
                hApplication.timeStamp = stakeoutApplication.TimeStamp;
            }
#endif

            // The name is assigned as is. A null name leaves the element out of the XML, because
            // XmlSerializer skips null strings.
#if OTHER_DOMAIN_VERSION
            hApplication.RefLineName = referenceLineStakeoutResult.ReferenceLineName;
#endif

            // A missing design position or CRS skips the whole coordinate system and design point
            // block. The offsets and differences below are still exported.
            var crs = referenceLineStakeoutResult.DesignPosition?.CRS;

            if (crs != null)
            {
                // An Unknown coordinate system kind, datum or height kind is never exported. Each
                // of the three is written independently of the others.
#if OTHER_DOMAIN_VERSION
                if (crs.Kind != DomCoordinateSystemKind.Unknown)
                {
                    hApplication.CoordinateSystemStateSpecified = true;
                    hApplication.CoordinateSystemState = crs.Kind.ToHeXmStructure();
                }
#endif

                if (crs.GeodeticDatum != DomGeodeticDatumKind.Unknown)
                {
                    hApplication.GeodeticDatumSpecified = true;
                    hApplication.GeodeticDatum = ToGeodeticDatumKind(crs.GeodeticDatum);
                }

                if (crs.HeightKind != DomHeightKind.Unknown)
                {
                    hApplication.RefLineHeightKindSpecified = true;
#if OTHER_DOMAIN_VERSION
                    hApplication.RefLineHeightKind = crs.HeightKind.ToHeXmStructure();
#endif
                }

                // Design grid coordinates and heights are written only for a local grid or
                // projected system. A geographic or unknown system leaves these elements unset,
                // and so does a missing design position.
#if OTHER_DOMAIN_VERSION
                if (crs.IsLocalGrid() || crs.IsProjected())
                {
                    hApplication.RefLineDesignVerticalPoint = referenceLineStakeoutResult.DesignVerticalPosition.ToHeXmStructure();
                    hApplication.RefLineDesignPointEast = referenceLineStakeoutResult.DesignPosition.X.ToDistanceInUnit(LinearUnit);
                    hApplication.RefLineDesignHorizontalPoint = referenceLineStakeoutResult.DesignHorizontalPosition.ToHeXmStructure();
                    hApplication.RefLineDesignPointNorth = referenceLineStakeoutResult.DesignPosition.Y.ToDistanceInUnit(LinearUnit);

                    // Geoid and orthometric heights exist only for an orthometric vertical
                    // position. For any other height type they are left unset rather than filled
                    // with meaningless values.
                    if (referenceLineStakeoutResult.DesignVerticalPosition.IsHeightOrthometric())
                    {
                        hApplication.RefLineDesignPointGeoidHt =
                            referenceLineStakeoutResult.DesignVerticalPosition.GeoidHeight;

                        hApplication.RefLineDesignPointOrthoHt =
                            referenceLineStakeoutResult.DesignVerticalPosition.OrthometricHeight.ToDistanceInUnit(LinearUnit);
                    }
                }
#endif
            }

            // NaN marks an unknown value here and in every check below. The matching *Specified
            // flag stays false, so the serializer omits the element rather than writing NaN. Each
            // value is converted into the export's length unit before it is stored.
            if (!double.IsNaN(referenceLineStakeoutResult.DesignOffsetAlongStart))
            {
                hApplication.StartOffsetNorthingEqualsRefLineOffsetNorthSpecified = true;
                hApplication.StartOffsetNorthingEqualsRefLineOffsetNorth = referenceLineStakeoutResult.DesignOffsetAlongStart.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(referenceLineStakeoutResult.DesignOffsetAlongEnd))
            {
                hApplication.EndOffsetNorthEqualsRefLineOffsetNorthSpecified = true;
                hApplication.EndOffsetNorthEqualsRefLineOffsetNorth = referenceLineStakeoutResult.DesignOffsetAlongEnd.ToDistanceInUnit(LinearUnit);
            }

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(referenceLineStakeoutResult.DesignHeightOffset))
            {
                hApplication.RefLineDesignHtOffsetSpecified = true;
                hApplication.RefLineDesignHtOffset = referenceLineStakeoutResult.DesignHeightOffset.ToDistanceInUnit(LinearUnit);
            }
#endif

            // This flag is always written, because a bool has no unknown state. A result that
            // never used a DTM is exported as false, not omitted.
            hApplication.RefLineDTMSpecified = true;
#if OTHER_DOMAIN_VERSION
            hApplication.RefLineDTM = referenceLineStakeoutResult.IsDtmUsed;
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(referenceLineStakeoutResult.Difference1D))
            {
                hApplication.RefLine1DDiffSpecified = true;
                hApplication.RefLine1DDiff = referenceLineStakeoutResult.Difference1D.ToDistanceInUnit(HeightUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(referenceLineStakeoutResult.Difference2D))
            {
                hApplication.RefLine2DDiffSpecified = true;
                hApplication.RefLine2DDiff = referenceLineStakeoutResult.Difference2D.ToDistanceInUnit(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(referenceLineStakeoutResult.Difference3D))
            {
                hApplication.RefLine3DDiffSpecified = true;
                hApplication.RefLine3DDiff = referenceLineStakeoutResult.Difference3D.ToDistanceInUnit(LinearUnit);
            }
#endif

            if (!double.IsNaN(referenceLineStakeoutResult.DeltaEasting))
            {
                hApplication.RefLineDeltaEastSpecified = true;
                hApplication.RefLineDeltaEast = referenceLineStakeoutResult.DeltaEasting.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(referenceLineStakeoutResult.DeltaNorthing))
            {
                hApplication.RefLineDeltaNorthSpecified = true;
                hApplication.RefLineDeltaNorth = referenceLineStakeoutResult.DeltaNorthing.ToDistanceInUnit(LinearUnit);
            }

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(referenceLineStakeoutResult.HeightDifference))
            {
                hApplication.RefLineHeightDiffSpecified = true;
                hApplication.RefLineHeightDiff = referenceLineStakeoutResult.HeightDifference.ToDistanceInUnit(HeightUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(referenceLineStakeoutResult.InOutDifference))
            {
                hApplication.RefLineInOutDiffSpecified = true;
                hApplication.RefLineInOutDiff = referenceLineStakeoutResult.InOutDifference.ToDistanceInUnit(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(referenceLineStakeoutResult.OffsetDifference))
            {
                hApplication.RefLineOffsetDiffSpecified = true;
                hApplication.RefLineOffsetDiff = referenceLineStakeoutResult.OffsetDifference.ToDistanceInUnit(LinearUnit);
            }
#endif

            if (!double.IsNaN(referenceLineStakeoutResult.HeightDifferenceSlope))
            {
                hApplication.RefLineDeltaHtSlopeSpecified = true;
                hApplication.RefLineDeltaHtSlope = referenceLineStakeoutResult.HeightDifferenceSlope.ToDistanceInUnit(LinearUnit);
            }

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(referenceLineStakeoutResult.DistancePerpendicular))
            {
                hApplication.RefLineDeltaPerpDistSpecified = true;
                hApplication.RefLineDeltaPerpDist = referenceLineStakeoutResult.DistancePerpendicular.ToDistanceInUnit(LinearUnit);
            }
#endif

            if (!double.IsNaN(referenceLineStakeoutResult.HeightDifferenceStart))
            {
                hApplication.RefLineDeltaHtStartSpecified = true;
                hApplication.RefLineDeltaHtStart = referenceLineStakeoutResult.HeightDifferenceStart.ToDistanceInUnit(HeightUnit);
            }

            if (!double.IsNaN(referenceLineStakeoutResult.HeightDifferencePerpendicular))
            {
                hApplication.RefLineDeltaPerpHtLineSpecified = true;
                hApplication.RefLineDeltaPerpHtLine = referenceLineStakeoutResult.HeightDifferencePerpendicular.ToDistanceInUnit(HeightUnit);
            }

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(referenceLineStakeoutResult.MeasuredOffset))
            {
                hApplication.RefLineMeasStkOffsetSpecified = true;
                hApplication.RefLineMeasStkOffset = referenceLineStakeoutResult.MeasuredOffset.ToDistanceInUnit(HeightUnit);
            }
#endif

            if (!double.IsNaN(referenceLineStakeoutResult.DesignOffsetAcross))
            {
                hApplication.RefLineDesignOffsetSpecified = true;
                hApplication.RefLineDesignOffset = referenceLineStakeoutResult.DesignOffsetAcross.ToDistanceInUnit(HeightUnit);
            }

            // The design point types are copied without an unknown check, so whatever the result
            // holds is exported.
            hApplication.RefLineDesignPointHorizontalType = referenceLineStakeoutResult.DesignPointHorizontalType;
            hApplication.RefLineDesignPointVerticalType = referenceLineStakeoutResult.DesignPointVerticalType;

            // The cast picks the overload that takes a survey result, so the fields this result
            // shares with plain reference line survey results are filled in.
            ProcessRefLineCommon((IReferenceLinmiviLorResult)referenceLineStakeoutResult, hApplication);
            // The application's stakeout parameters are applied last, after all result values.
            // Reordering these two calls changes which one runs second if both write the same
            // field.
            ProcessRefLineCommon(stakeoutApplication.Parameter, hApplication);

            return hApplication;
        }

        #endregion
    }
}
