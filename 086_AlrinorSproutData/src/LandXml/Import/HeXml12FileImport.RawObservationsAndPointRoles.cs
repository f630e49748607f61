using System.Linq;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Extended;
using GeodeticDatumKind = Alrinor.Sprout.Dom.GeodeticDatumKind;
using HeightKindType = Alrinor.Sprout.Data.LandXml.HeXml.V12.HeightKindType;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml12FileImport : LandXml12FileImport
    {
        private void ProcessRawObservations(TPSSetupObservation tpsSetupObservation, HexagonLandXMLSurvey hexagonSurvey)
        {
#if OTHER_DOMAIN_VERSION
            tpsSetupObservation.TargetSource = FindTechnicalPoint(hexagonSurvey.TPSCorrection.instrumentDetailsID);
#endif

            // A target already mapped with no reflector keeps none, and raw observations are not
            // searched. A target that is not mapped at all falls through and is indexed again
            // further down.
#if OTHER_DOMAIN_VERSION
            if (targetMap.ContainsKey(tpsSetupObservation.TargetSource) &&
                (targetMap[tpsSetupObservation.TargetSource].Reflector == null))
            {
                return;
            }
#endif

#if OTHER_DOMAIN_VERSION
            var reflectorDetails = FindReflectorDetails(hexagonSurvey.InstrumentSetup.RawObservation);
#endif

#if OTHER_DOMAIN_VERSION
            if (reflectorDetails == null)
            {
                return;
            }
#endif

            // This indexer needs TargetSource to be a key in targetMap. The check above does not
            // add missing targets.
#if OTHER_DOMAIN_VERSION
            targetMap[tpsSetupObservation.TargetSource].Reflector = new TPSReflector { Name = reflectorDetails.reflectorName };
#endif
        }

        private HexagonLandXMLSurveyInstrumentSetupRawObservation FindReflectorDetails(
            HexagonLandXMLSurveyInstrumentSetupRawObservation[] rawObs)
        {
            // A raw observation qualifies only if its reflector constant is flagged as specified
            // and non-zero and it has a reflector name. The first match in document order wins,
            // and null means none qualified.
            return rawObs.Where(
                rawOb => (rawOb.reflectorConstantSpecified == true) && (rawOb.reflectorConstant != 0.0) &&
                         (string.IsNullOrEmpty(rawOb.reflectorName) == false)).ToList().FirstOrDefault();
        }

#if OTHER_DOMAIN_VERSION
        private string DetermineReflectorName(ITPSReflector reflector)
        {
            // Reflectors whose name and constant count as infinite are exported under the fixed
            // name "i.R". All others keep their own name.
#if OTHER_DOMAIN_VERSION
            return AreInfiniteReflectorConstants(reflector.Name, reflector.ReflectorConstant()) ? "i.R" : reflector.Name;
#endif
        }
#endif

        /// <summary>
        /// Only the datum and the height kind are taken from the coordinates element.
        /// </summary>
        private static CoordinateReferenceSystem CreateCoordinateReferenceSystem(
            CoordinateTypeCoordinates coordinatesHeXmlType)
        {
            var hexagonGeodeticDatumKind = coordinatesHeXmlType.originalGeodeticDatumKind;
            var coordinateReferenceSystem = new CoordinateReferenceSystem
                {
                    GeodeticDatum = ToGeodeticDatumKind(hexagonGeodeticDatumKind)
                };

            // Both geoid variants give orthometric heights. Any other kind falls back to the
            // project default height kind.
            switch (coordinatesHeXmlType.originalHeightKind)
            {
                case HeightKindType.ellipsoidal:
                    coordinateReferenceSystem.HeightKind = HeightKind.Ellipsoidal;
                    break;
#if OTHER_DOMAIN_VERSION
                case HeightKindType.ellipsoidAndGeoid96:
                case HeightKindType.ellipsoidAndGeoid99:
                    coordinateReferenceSystem.HeightKind = HeightKind.Orthometric;
                    break;
#endif
                default:
                    coordinateReferenceSystem.HeightKind = HeightKind.Default;
                    break;
            }

            return coordinateReferenceSystem;
        }

        private static void ProcessAnnotations(IPointInfo pointInfo, HexagonLandXMLPointAnnotations annotations = null)
        {
            // Takes the first non-null of annotation2, annotation3 and annotation4, in that order.
            // When annotations is null, or all three are null, Annotation1 is set to null, which
            // overwrites any earlier value.
            pointInfo.Annotation1 = annotations?.annotation2 ?? annotations?.annotation3 ?? annotations?.annotation4;
        }

#if OTHER_VERSION // another version of ToPointRole(PointClassType, SubClassType); the one built is in HeXml12FileImport.PointsAndCoordinateKinds.cs
        private static PointRole ToPointRole(PointClassType hexagonPointClass, SubClassType hexagonPointSubClass)
        {
            // The class decides the role. The subclass is used only when the class gives no role,
            // which covers UndefinedPoint and any class not listed.
            var fallback = ToPointRole(hexagonPointClass);
            // For example, an UndefinedPoint with subclass HorizontalControlPoint gives
            // ControlPoint. A MeasuredPoint stays Measured whatever its subclass.
            return ((fallback == PointRole.Default) || (fallback == PointRole.NotAssigned))
                        ? ToPointRole(hexagonPointSubClass)
                        : fallback;
        }
#endif

#if OTHER_VERSION // another version of ToPointRole(PointClassType); the one built is in HeXml12FileImport.PointsAndCoordinateKinds.cs
        private static PointRole ToPointRole(PointClassType hexagonPointClass)
        {
            switch (hexagonPointClass)
            {
                case PointClassType.UndefinedPoint:
                    return PointRole.NotAssigned;
                case PointClassType.IGNSSBasePoint:
                    return PointRole.IgnssBasePoint;
                case PointClassType.MeasuredPoint:
                    return PointRole.Measured;
                case PointClassType.ReferencePoint:
                    return PointRole.ControlPoint;
                case PointClassType.InvertInstrumentalPoint:
                    return PointRole.Inverted;
                case PointClassType.CheckPoint:
                    return PointRole.CheckPoint;
                case PointClassType.ConstructedPoint:
                    return PointRole.Constructed;
                default:
                    return PointRole.Default;
            }
        }
#endif

        private static PointRole ToPointRole(SubClassType hexagonPointSubClass)
        {
            switch (hexagonPointSubClass)
            {
#if OTHER_DOMAIN_VERSION
                case SubClassType.MeasuredProximity:
                    return PointRole.Measured;
#endif
                // Raw observations and intermediate points get no role. Through the caller they
                // then end up NotAssigned whenever the class also gives nothing.
#if OTHER_DOMAIN_VERSION
                case SubClassType.RawObservation:
                case SubClassType.Intermediate:
                    return PointRole.NotAssigned;
#endif
#if OTHER_DOMAIN_VERSION
                case SubClassType.FixedPoint:
                case SubClassType.HorizontalFixedPoint:
                case SubClassType.VerticalFixedPoint:
                case SubClassType.ControlPoint:
                case SubClassType.HorizontalControlPoint:
                case SubClassType.VerticalControlPoint:
                    return PointRole.ControlPoint;
#endif
#if OTHER_DOMAIN_VERSION
                case SubClassType.ProjectionPoint:
                    return PointRole.Projection;
#endif
#if OTHER_DOMAIN_VERSION
                case SubClassType.CheckPoint:
                case SubClassType.HorizontalCheckPoint:
                case SubClassType.VerticalCheckPoint:
                    return PointRole.CheckPoint;
#endif
#if OTHER_DOMAIN_VERSION
                case SubClassType.ConstructedPoint:
                    return PointRole.Constructed;
#endif
                // An unlisted subclass gives Default.
                default:
                    return PointRole.Default;
            }
        }
    }
}
