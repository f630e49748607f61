namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.MultiEdits;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public sealed partial class EntityContextMenuFactory
    {
        private sealed partial class IdProjection
        {
            /// <summary>
            /// Returns the metadata Id of the provider; the argument must implement
            /// IMetadataProvider or the cast throws.
            /// </summary>
            internal static object GetId(object provider)
            {
                return ((Alrinor.Sprout.Model.IMetadataProvider)provider).Id();
            }
        }

        private sealed class NewImageFilter
        {
            public System.Collections.Generic.HashSet<string> existingImages;

            /// <summary>
            /// An image counts as new when its entity Id is absent from the set; the set must be
            /// filled before filtering.
            /// </summary>
            internal bool IsNewImage(Alrinor.Sprout.Dom.Imaging.Image image)
            {
                // The Id is cast to string, so it must be a string or null to match the set's
                // element type.
                return !existingImages.Contains((string)GetEntityId(image));
            }

            internal static object GetEntityId(object entity)
            {
                return ((Alrinor.Sprout.Model.Entity)entity).Id;
            }
        }

        private sealed class NewImageInterfaceFilter
        {
            public System.Collections.Generic.HashSet<string> existingImages;

            /// <summary>
            /// Same test as NewImageFilter but for the interface, with the Id taken from metadata.
            /// </summary>
            internal bool IsNewImage(Alrinor.Sprout.Dom.Imaging.IImage image)
            {
                return !existingImages.Contains((string)GetMetadataId(image));
            }

            internal static object GetMetadataId(object provider)
            {
                return ((Alrinor.Sprout.Model.IMetadataProvider)provider).Id();
            }
        }

        private sealed class AlignmentComponentFilter
        {
            public Alrinor.Sprout.Dom.Infrastructure.IAlignment alignment;

            internal bool BelongsToAlignment(Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElementComponent component)
            {
                // Identity is decided by the metadata provider's IsIdentical, not by reference
                // equality of the feature objects.
                return AreIdentical(GetFeature(component), alignment);
            }

            internal static object GetFeature(object component)
            {
                return ((Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElementComponent)component).Feature;
            }

            internal static bool AreIdentical(object first, object second)
            {
                return ((Alrinor.Sprout.Model.IMetadataProvider)first).IsIdentical((Alrinor.Sprout.Model.IMetadataProvider)second);
            }
        }

        private sealed class AlignmentComponentMatcher
        {
            public Alrinor.Sprout.Dom.Infrastructure.IAlignment alignment;

            internal bool BelongsToAlignment(Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElementComponent component)
            {
                return AreIdentical(GetFeature(component), alignment);
            }

            internal static object GetFeature(object component)
            {
                return ((Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElementComponent)component).Feature;
            }

            internal static bool AreIdentical(object first, object second)
            {
                return ((Alrinor.Sprout.Model.IMetadataProvider)first).IsIdentical((Alrinor.Sprout.Model.IMetadataProvider)second);
            }
        }

        private sealed class AreaCodeEditor
        {
            public Alrinor.Sprout.Dom.Features.Area area;
            public EntityContextMenuFactory factory;
            public Func<Alrinor.Sprout.Dom.Features.IBoundary, bool> boundaryPredicate;

            internal bool IsBoundaryOfArea(Alrinor.Sprout.Dom.Features.IBoundary boundary)
            {
                // A boundary without a feature cannot belong to any area and yields false.
                if (GetBoundaryFeature(boundary) != null)
                {
                    // Equality uses the feature's IEquatable implementation rather than reference
                    // identity.
                    return ((IEquatable<Alrinor.Sprout.Dom.Features.IFeature>)GetBoundaryFeature(boundary)).Equals((Alrinor.Sprout.Dom.Features.IFeature)area);
                }

                return false;
            }

            internal void EditAreaCode(object parameter)
            {
                // The single area is wrapped in a one-element array so the shared bulk editor can
                // handle one item or many alike.
                MultiEditProvider.Instance.EditCode(factory.documentContext, (System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.Features.FeatureEntity>)new Alrinor.Sprout.Dom.Features.Area[] { area }, CodeViewModelProvider.Instance.AreaCodes);
            }

            internal static object GetBoundaryFeature(object boundary)
            {
                return ((Alrinor.Sprout.Dom.Features.IBoundary)boundary).Feature;
            }
        }

        private sealed class AreaCodesEditor
        {
            public EntityContextMenuFactory factory;
            public System.Collections.Generic.List<Alrinor.Sprout.Dom.Features.Area> libraryAreas;

            internal void EditAreaCodes(object parameter)
            {
                // Edits every collected library area in one bulk editor session with the area code
                // list.
                MultiEditProvider.Instance.EditCode(factory.documentContext, (System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.Features.FeatureEntity>)libraryAreas, CodeViewModelProvider.Instance.AreaCodes);
            }
        }

        private sealed class CodeMatcher
        {
            public Alrinor.Sprout.Dom.Coding.ICode code;
            public Func<Alrinor.Sprout.Dom.Coding.ICodeInstance, bool> featureCodePredicate;
            public Func<Alrinor.Sprout.Dom.Coding.ICodeInstance, bool> pointCodePredicate;
            public Func<Alrinor.Sprout.Dom.Coding.ICodeInstance, bool> lineCodePredicate;
            public Func<Alrinor.Sprout.Dom.Coding.ICodeInstance, bool> areaCodePredicate;

            internal bool FeatureHasCode(Alrinor.Sprout.Dom.Features.FeatureEntity feature)
            {
                // A feature with no code instance list counts as not having the code rather than
                // throwing.
                if (feature.CodeInstances != null)
                {
                    // The matching delegate is created on first use and stored, so each later
                    // feature reuses it instead of allocating a new one.
                    return feature.CodeInstances.Any(featureCodePredicate ?? (featureCodePredicate = MatchesFeatureCode));
                }

                return false;
            }

            internal bool MatchesFeatureCode(Alrinor.Sprout.Dom.Coding.ICodeInstance codeInstance)
            {
                return NamesEqual(GetCodeName(code), GetCodeId(codeInstance));
            }

            internal bool PointHasCode(Alrinor.Sprout.Dom.TechnicalPoint point)
            {
                // Both the abstract point and its code list may be null; either case means the
                // point does not carry the code.
                if (point.AbstractPoint != null && ((Alrinor.Sprout.Dom.IAbstractPoint)GetAbstractPoint(point)).CodeInstances != null)
                {
                    return ((Alrinor.Sprout.Dom.IAbstractPoint)GetAbstractPoint(point)).CodeInstances.Any(pointCodePredicate ?? (pointCodePredicate = MatchesPointCode));
                }

                return false;
            }

            internal bool MatchesPointCode(Alrinor.Sprout.Dom.Coding.ICodeInstance codeInstance)
            {
                return NamesEqual(GetCodeName(code), codeInstance.CodeId);
            }

            internal bool LineHasCode(Alrinor.Sprout.Dom.Features.Line line)
            {
                if (((Alrinor.Sprout.Dom.Features.FeatureEntity)line).CodeInstances != null)
                {
                    return ((Alrinor.Sprout.Dom.Features.FeatureEntity)line).CodeInstances.Any(lineCodePredicate ?? (lineCodePredicate = MatchesLineCode));
                }

                return false;
            }

            internal bool MatchesLineCode(Alrinor.Sprout.Dom.Coding.ICodeInstance codeInstance)
            {
                // Code names are compared with ordinal, case-sensitive string equality; two null
                // names count as equal.
                return string.Equals(code.Name, codeInstance.CodeId);
            }

            internal bool AreaHasCode(Alrinor.Sprout.Dom.Features.Area area)
            {
                if (((Alrinor.Sprout.Dom.Features.FeatureEntity)area).CodeInstances != null)
                {
                    return ((Alrinor.Sprout.Dom.Features.FeatureEntity)area).CodeInstances.Any(areaCodePredicate ?? (areaCodePredicate = MatchesAreaCode));
                }

                return false;
            }

            internal bool MatchesAreaCode(Alrinor.Sprout.Dom.Coding.ICodeInstance codeInstance)
            {
                return NamesEqual(code.Name, codeInstance.CodeId);
            }

            internal static object GetCodeName(object codeValue)
            {
                return ((Alrinor.Sprout.Dom.Coding.ICode)codeValue).Name;
            }

            internal static object GetCodeId(object codeInstance)
            {
                return ((Alrinor.Sprout.Dom.Coding.ICodeInstance)codeInstance).CodeId;
            }

            /// <summary>
            /// Ordinal, case-sensitive comparison; both arguments must be strings or null,
            /// otherwise the cast throws.
            /// </summary>
            internal static bool NamesEqual(object first, object second)
            {
                return string.Equals((string)first, (string)second);
            }

            internal static object GetAbstractPoint(object point)
            {
                return ((Alrinor.Sprout.Dom.TechnicalPoint)point).AbstractPoint;
            }
        }

        private sealed class ContourLevelMatcher
        {
            public Alrinor.Sprout.Dom.Features.IContour contour;

            /// <summary>
            /// Levels are compared with a tolerance, so contours whose levels differ only by
            /// rounding still count as the same level.
            /// </summary>
            internal bool IsAtSameLevel(Alrinor.Sprout.Dom.Features.IContour other)
            {
                return LevelsEqual(other.Level, GetLevel(contour));
            }

            internal bool IsAtContourLevel(Alrinor.Sprout.Dom.Features.IContour other)
            {
                return LevelsEqual(other.Level, GetLevel(contour));
            }

            internal static double GetLevel(object value)
            {
                return ((Alrinor.Sprout.Dom.Features.IContour)value).Level;
            }

            /// <summary>
            /// Exact double equality would miss contours whose levels differ by floating point
            /// noise.
            /// </summary>
            internal static bool LevelsEqual(double first, double second)
            {
                return MathPrecision.AlmostEqual(first, second);
            }
        }

        private sealed class IndexCapture
        {
            public int index;
        }

        private sealed class FollowingCrossSectionFilter
        {
            public Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSection crossSection;

            /// <summary>
            /// Only cross sections on the same alignment qualify, and only those strictly further
            /// along; the reference section itself is excluded.
            /// </summary>
            internal bool IsFollowingCrossSection(Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSection other)
            {
                // LocatedAlong is compared by reference after boxing to object, so two equal but
                // distinct instances count as different alignments.
                if (GetLocatedAlong(other) != GetLocatedAlong(crossSection))
                {
                    return false;
                }

                // Strict greater than, so a section at the same distance, for example 120.0
                // against 120.0, is not treated as following.
                return GetDistanceAlong(other) > GetDistanceAlong(crossSection);
            }

            internal static object GetLocatedAlong(object value)
            {
                return ((Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSection)value).LocatedAlong;
            }

            internal static double GetDistanceAlong(object value)
            {
                return ((Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSection)value).DistanceAlong;
            }
        }

        private sealed class OtherIndexCapture
        {
            public int index;
        }

        private sealed class FreeCodeEditor
        {
            public EntityContextMenuFactory factory;
            public Alrinor.Sprout.Dom.Coding.IFreeCode freeCode;

            internal void EditCode(object parameter)
            {
                // A one-element array lets the bulk code editor serve a single free code.
                MultiEditProvider.Instance.EditCode(factory.documentContext, (System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.Coding.IFreeCode>)new Alrinor.Sprout.Dom.Coding.IFreeCode[] { freeCode });
            }

            internal void EditTimeOffset(object parameter)
            {
                // Time offsets of the single free code are edited through the same bulk editor as
                // for many codes.
                MultiEditProvider.Instance.EditTimeOffset(factory.documentContext, new Alrinor.Sprout.Dom.Coding.IFreeCode[] { freeCode });
            }
        }

        private sealed class FreeCodesEditor
        {
            public EntityContextMenuFactory factory;
            public System.Collections.Generic.List<Alrinor.Sprout.Dom.Coding.FreeCode> freeCodes;

            internal void EditCodes(object parameter)
            {
                // All collected free codes are edited together in one code editor.
                MultiEditProvider.Instance.EditCode(factory.documentContext, (System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.Coding.IFreeCode>)freeCodes);
            }

            internal void EditTimeOffsets(object parameter)
            {
                // Applies one time offset edit to every collected free code.
                MultiEditProvider.Instance.EditTimeOffset(factory.documentContext, freeCodes);
            }
        }

        private sealed partial class AntennaCalibrationFilter
        {
            public Alrinor.Sprout.Dom.Gnss.GNSSAntennaCalibration gnssAntennaCalibration;
            public Func<Alrinor.Sprout.Dom.Gnss.IGNSSAntennaCalibration, bool> calibrationPredicate;

            internal bool HasSameCorrectionKind(Alrinor.Sprout.Dom.Gnss.IGNSSAntennaCalibration calibration)
            {
                // Compares correction kinds only; unlike IsMatchingCalibration, no source agency
                // check is applied here.
#if OTHER_DOMAIN_VERSION
                return GetCorrectionKind(calibration) == QyUcd23vKyfDfkPBWSUn(gnssAntennaCalibration);
#else
                return GetCorrectionKind(calibration) == gnssAntennaCalibration.CorrectionKind;
#endif
            }

            internal System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.Gnss.IGNSSAntennaCalibration> GetMatchingCalibrations(Alrinor.Sprout.Dom.Gnss.GNSSAntenna antenna)
            {
                return ((System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.Gnss.IGNSSAntennaCalibration>)antenna.Calibrations).Where(calibrationPredicate ?? (calibrationPredicate = IsMatchingCalibration));
            }

            internal bool IsMatchingCalibration(Alrinor.Sprout.Dom.Gnss.IGNSSAntennaCalibration calibration)
            {
                // Calibrations whose source agency passes this check are excluded before the
                // correction kind is compared.
#if OTHER_DOMAIN_VERSION
                if (GbkBdB3vu3MNIpUZKDLE(calibration.SourceAgency))
                {
                    return false;
                }
#endif

                return calibration.CorrectionKind == gnssAntennaCalibration.CorrectionKind;
            }

            internal static Alrinor.Sprout.Dom.Gnss.AntennaCorrectionKind GetCorrectionKind(object calibration)
            {
                return ((Alrinor.Sprout.Dom.Gnss.IGNSSAntennaCalibration)calibration).CorrectionKind;
            }
        }
    }
}
