#nullable enable
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml17FileExport
    {
        /// <summary>
        /// Builds one reference-line stakeout record, or returns null when the result, its point,
        /// the application or a point id is missing; callers must skip null records.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRefLineStakeout? CreateHexagonApplicationRefLineStakeout(
            IReferenceLineStakeoutResult referenceLineStakeoutResult, IStakeoutApplication? stakeoutApplication)
        {
            if (referenceLineStakeoutResult == null)
            {
                return null;
            }

            var technicalPoint = referenceLineStakeoutResult.TechnicalPoint;
            if (technicalPoint == null || stakeoutApplication == null)
            {
                return null;
            }

            // A point without a unique id cannot be referenced from the record, so the result is
            // logged at warning level and dropped rather than exported with an empty PointId.
            if (!TryGetUniqueId(referenceLineStakeoutResult.TechnicalPoint ?? technicalPoint, out string? uniqueId))
            {
                LandXmlFileExport.Logger.Warn($"Could not export application result. Reference line stakeout result has no point reference available. Points: {referenceLineStakeoutResult.TechnicalPoint}");
                return null;
            }

            // The tool version is written as "1" with the US culture so the text stays the same
            // whatever the current culture is.
            var model = new HexagonLandXMLApplicationResultsApplicationRefLineStakeout
            {
                Application = "Stakeout",
                PointId = uniqueId,
                ToolVersion = 1.ToString(CultureInfos.UsCulture),
                RefLineAppNum = GetApplicationNumber(stakeoutApplication)
            };

            // The date-time is written only together with its Specified flag; without the flag the
            // serializer leaves the value out.
            if (HasApplicationTime(stakeoutApplication))
            {
                model.RefLineApplicationDateTime = GetApplicationTime(stakeoutApplication);
                model.RefLineApplicationDateTimeSpecified = true;
            }

            // The kind attributes are set only when the design position carries a reference
            // system, and each one only when its kind is not Unknown, so unknown kinds are omitted
            // rather than exported.
#if OTHER_DOMAIN_VERSION // IPosition.CoordinateReferenceSystem stands in no part
            var coordinateReferenceSystem = referenceLineStakeoutResult.DesignPosition?.CoordinateReferenceSystem;
#endif
#if OTHER_DOMAIN_VERSION // needs coordinateReferenceSystem (guarded above)
            if (null != coordinateReferenceSystem)
            {
                if (coordinateReferenceSystem.CoordinateSystemKind != CoordinateSystemKind.Unknown)
                {
                    model.RefLineCoordSystemKindSpecified = true;
                    model.RefLineCoordSystemKind = ToCoordinateSystemKindType(coordinateReferenceSystem.CoordinateSystemKind);
                }

                if (coordinateReferenceSystem.GeodeticDatumKind != GeodeticDatumKind.Unknown)
                {
                    model.RefLineDatumKindSpecified = true;
                    model.RefLineDatumKind = ToGeodeticDatumKind(coordinateReferenceSystem.GeodeticDatumKind);
                }

                if (coordinateReferenceSystem.HeightKind != HeightKind.Unknown)
                {
                    model.RefLineHeightKindSpecified = true;
                    model.RefLineHeightKind = ToHeightKindType(coordinateReferenceSystem.HeightKind);
                }

                // Design coordinates are exported only for projected or vertical systems. North
                // takes X and East takes Y, so a swapped axis order here would transpose the
                // exported point.
                if (coordinateReferenceSystem.IsProjected() || coordinateReferenceSystem.IsVertical())
                {
                    model.RefLineDesignPointNorth = GetLinearValueInDefaultUnit(referenceLineStakeoutResult.DesignPosition!.X);
                    model.RefLineDesignPointNorthSpecified = true;

                    model.RefLineDesignPointEast = GetLinearValueInDefaultUnit(referenceLineStakeoutResult.DesignPosition.Y);
                    model.RefLineDesignPointEastSpecified = true;

                    // The height and map presence flags are always written in this branch, even
                    // when false, while the height value itself is written only when present.
#if OTHER_DOMAIN_VERSION // IPosition.HasHeight stands in no part
                    model.RefLineDesignHtPresent = referenceLineStakeoutResult.DesignPosition.HasHeight();
#endif
                    model.RefLineDesignMapPresent = referenceLineStakeoutResult.DesignPosition.HasXY();

#if OTHER_DOMAIN_VERSION // IPosition.HasHeight stands in no part
                    if (referenceLineStakeoutResult.DesignPosition.HasHeight())
                    {
                        model.RefLineDesignPointOrthoHt = GetLinearValueInDefaultUnit(referenceLineStakeoutResult.DesignPosition.Z);
                        model.RefLineDesignPointOrthoHtSpecified = true;
                    }
#endif
                }
            }
#endif

            if (null != referenceLineStakeoutResult.DesignOffsetAlongStart)
            {
                model.RefLineDesignDistStart = GetLinearValueInDefaultUnit(referenceLineStakeoutResult.DesignOffsetAlongStart!);
                model.RefLineDesignDistStartSpecified = true;
            }

            if (null != referenceLineStakeoutResult.DesignOffsetAlongEnd)
            {
                model.RefLineDesignDistEnd = GetLinearValueInDefaultUnit(referenceLineStakeoutResult.DesignOffsetAlongEnd!);
                model.RefLineDesignDistEndSpecified = true;
            }

            if (null != referenceLineStakeoutResult.DesignOffsetHeight)
            {
                model.RefLineDesignHtOffset = referenceLineStakeoutResult.DesignOffsetHeight.ToDistanceInUnit(LinearUnit);
                model.RefLineDesignHtOffsetSpecified = true;
            }

            // The out-of-DTM flag is always marked as specified, so false is exported explicitly
            // rather than omitted.
#if OTHER_DOMAIN_VERSION // IReferenceLineStakeoutResult.IsOutOfDtm stands in no part
            model.RefLineDTM = referenceLineStakeoutResult.IsOutOfDtm();
#endif
            model.RefLineDTMSpecified = true;

            // The casts select members of the base interfaces, because these values come from the
            // point stakeout and reference line survey results.
            if (null != ((IPointStakeoutResult)referenceLineStakeoutResult).DeltaHeight)
            {
                model.RefLine3DDiff = GetLinearValueInDefaultUnit(((IPointStakeoutResult)referenceLineStakeoutResult).DeltaHeight!);
                model.RefLine3DDiffSpecified = true;
            }

            if (null != ((IPointStakeoutResult)referenceLineStakeoutResult).DeltaEasting)
            {
                model.RefLineLongDiff = GetLinearValueInDefaultUnit(((IPointStakeoutResult)referenceLineStakeoutResult).DeltaEasting!);
                model.RefLineLongDiffSpecified = true;
            }

            if (null != ((IPointStakeoutResult)referenceLineStakeoutResult).DeltaNorthing)
            {
                model.RefLineLatDiff = GetLinearValueInDefaultUnit(((IPointStakeoutResult)referenceLineStakeoutResult).DeltaNorthing!);
                model.RefLineLatDiffSpecified = true;
            }

            if (null != ((IReferenceLinmiviLorResult)referenceLineStakeoutResult).HeightDifferenceStart)
            {
                model.RefLineInOutDiff = ((IReferenceLinmiviLorResult)referenceLineStakeoutResult).HeightDifferenceStart.ToDistanceInUnit(LinearUnit);
                model.RefLineInOutDiffSpecified = true;
            }

#if OTHER_DOMAIN_VERSION // IReferenceLineStakeoutResult.RightOffset stands in no part
            if (null != referenceLineStakeoutResult.RightOffset)
            {
                model.RefLineLeftRightDiff = referenceLineStakeoutResult.RightOffset.ToDistanceInUnit(LinearUnit);
                model.RefLineLeftRightDiffSpecified = true;
            }
#endif

            if (null != ((IReferenceLinmiviLorResult)referenceLineStakeoutResult).HorizontalDistancePerpendicular)
            {
                model.RefLineHorizDiff = GetLinearValueInDefaultUnit(((IReferenceLinmiviLorResult)referenceLineStakeoutResult).HorizontalDistancePerpendicular!);
                model.RefLineHorizDiffSpecified = true;
            }

            // This offset and the across distance are converted with the height unit, while the
            // other distances use the linear unit; changing the unit changes the exported numbers.
#if OTHER_DOMAIN_VERSION // IReferenceLineStakeoutResult.StakeoutOffsetHeight stands in no part
            if (null != referenceLineStakeoutResult.StakeoutOffsetHeight)
            {
                model.RefLineMeasStkOffset = referenceLineStakeoutResult.StakeoutOffsetHeight.ToDistanceInUnit(HeightUnit);
                model.RefLineMeasStkOffsetSpecified = true;
            }
#endif

            if (null != referenceLineStakeoutResult.DesignOffsetAcross)
            {
                model.RefLineDesignDistAcross = referenceLineStakeoutResult.DesignOffsetAcross.ToDistanceInUnit(HeightUnit);
                model.RefLineDesignDistAcrossSpecified = true;
            }

            // The shared line settings are copied first from the result and then from the
            // application parameters, so on any overlap the parameter values are the ones that
            // remain.
            ProcessRefLineCommon((IReferenceLinmiviLorResult)referenceLineStakeoutResult, model);

#if OTHER_DOMAIN_VERSION // IStakeoutApplication.Parameters stands in no part
            IStakeoutParameter stakeoutParameter = stakeoutApplication.Parameters;
#endif
#if OTHER_DOMAIN_VERSION // needs stakeoutParameter (guarded above)
            ProcessRefLineCommon(stakeoutParameter, model);
#endif

            return model;
        }
    }
}
