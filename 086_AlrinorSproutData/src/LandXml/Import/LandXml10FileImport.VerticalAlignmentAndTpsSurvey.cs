using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class LandXml10FileImport
        : LandXmlFileImport
    {
#if OTHER_DOMAIN_VERSION
        private Alrinor.Sprout.Dom.Infrastructure.IVerticalAlignment CreateVerticalAlignment(Alrinor.Sprout.Data.LandXml.V10.ProfAlign profAlign)
        {
            // A null profile, or one with no elements, yields no alignment at all, not an empty
            // one.
            if (profAlign == null || profAlign.Items == null || profAlign.Items.Length == 0)
            {
                return null;
            }

            List<Alrinor.Sprout.Dom.Infrastructure.IVerticalCurveSegment> verticalSegments = new List<Alrinor.Sprout.Dom.Infrastructure.IVerticalCurveSegment>();
            // Both grades start as NaN, meaning no grade is known yet. The segment builders update
            // them through ref as each element is processed, so the order of the elements matters.
            double previousGrade = double.NaN;
            double anticipatedGrade = double.NaN;

            for (int i = 0; i < profAlign.Items.Length; i++)
            {
                object currentElement = profAlign.Items[i];
                // The element that follows is passed to the curve builders; it is null for the
                // last element.
                object nextElement = profAlign.Items.Length > i + 1 ? profAlign.Items[i + 1] : null;
                double pviX;
                double pviY;

                Alrinor.Sprout.Data.LandXml.V10.PVI pvi = currentElement as Alrinor.Sprout.Data.LandXml.V10.PVI;
                if (pvi != null)
                {
                    AddVerticalLineSegment(pvi.Text, verticalSegments, ref previousGrade, ref anticipatedGrade);
                    continue;
                }

                Alrinor.Sprout.Data.LandXml.V10.CircCurve circCurve = currentElement as Alrinor.Sprout.Data.LandXml.V10.CircCurve;
                // A curve whose PVI text fails to parse is skipped and adds no segment. The grade
                // state is left as it was by the element before it.
#if OTHER_DOMAIN_VERSION
                if (circCurve != null && TryParsePointOfVerticalIntersectionValue(circCurve.PVI, out pviX, out pviY))
                {
                    AddVerticalArcSegment(
                        Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(circCurve.length, LinearUnit),
                        Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(circCurve.station, LinearUnit),
                        pviX,
                        pviY,
                        nextElement,
                        verticalSegments,
                        ref previousGrade,
                        ref anticipatedGrade);
                    continue;
                }
#endif

                Alrinor.Sprout.Data.LandXml.V10.ParaCurve paraCurve = currentElement as Alrinor.Sprout.Data.LandXml.V10.ParaCurve;
#if OTHER_DOMAIN_VERSION
                if (paraCurve != null && TryParsePointOfVerticalIntersectionValue(paraCurve.PVI, out pviX, out pviY))
                {
                    AddVerticalParabolicArcSegment(
                        Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(paraCurve.length, LinearUnit),
                        pviX,
                        pviY,
                        nextElement,
                        verticalSegments,
                        ref previousGrade,
                        ref anticipatedGrade);
                    continue;
                }
#endif

                Alrinor.Sprout.Data.LandXml.V10.UnsymParaCurve unsymParaCurve = currentElement as Alrinor.Sprout.Data.LandXml.V10.UnsymParaCurve;
                // An unsymmetrical curve passes separate incoming and outgoing lengths. A
                // symmetrical parabolic curve passes one total length, and only a circular curve
                // passes a station.
#if OTHER_DOMAIN_VERSION
                if (unsymParaCurve != null && TryParsePointOfVerticalIntersectionValue(unsymParaCurve.PVI, out pviX, out pviY))
                {
                    AddVerticalParabolicArcSegment(
                        Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(unsymParaCurve.lengthIn, LinearUnit),
                        Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(unsymParaCurve.lengthOut, LinearUnit),
                        pviX,
                        pviY,
                        nextElement,
                        verticalSegments,
                        ref previousGrade,
                        ref anticipatedGrade);
                }
#endif
            }

            // The id comes from the profile element itself; the description is used as the display
            // name.
#if OTHER_DOMAIN_VERSION
            string id = (string)Alrinor.Sprout.Data.LandXml.LandXmlFileExtensions.ToIdString(profAlign);
#endif
            string name = profAlign.desc;
            Alrinor.Sprout.Dom.Infrastructure.AlignmentState state;
            // If the file has no inUse attribute, the state is the enum's default value rather
            // than a converted one.
            if (!profAlign.inUseSpecified)
            {
                state = default(Alrinor.Sprout.Dom.Infrastructure.AlignmentState);
            }
            else
            {
#if OTHER_DOMAIN_VERSION
                state = profAlign.inUse.ToAlignmentState();
#endif
            }

            return LandXmlFileImport.CreateVerticalAlignment(id, name, state, verticalSegments);
        }
#endif

        private void CreateTPSSurvey()
        {
#if OTHER_DOMAIN_VERSION
            IEnumerable<Alrinor.Sprout.Data.LandXml.V10.Survey> surveys = rawLandXml.Items
                .OfType<Alrinor.Sprout.Data.LandXml.V10.Survey>()
                .Where(IsTPSSurvey);
#endif

#if OTHER_DOMAIN_VERSION
            foreach (Alrinor.Sprout.Data.LandXml.V10.Survey survey in surveys)
            {
                // Setups and instrument details must be registered before the observation groups
                // below look them up by instrument origin.
                ProcessTPSInstrumentSetups(survey, GetOrCreateTPSInstrumentDetails(survey));

#if OTHER_DOMAIN_VERSION
                IEnumerable<Alrinor.Sprout.Data.LandXml.V10.ObservationGroup> observationGroups = survey.Items
                    .OfType<Alrinor.Sprout.Data.LandXml.V10.ObservationGroup>()
                    .Where(IsTPSObservationGroup);
#endif

                foreach (Alrinor.Sprout.Data.LandXml.V10.ObservationGroup observationGroup in observationGroups)
                {
                    // A group with no instrumentOrigin cannot be matched to a setup, so it is
                    // skipped.
                    string instrumentOrigin = (string)observationGroup.instrumentOrigin;
                    if (string.IsNullOrEmpty(instrumentOrigin))
                    {
                        continue;
                    }

                    // A group is processed only if both a setup and instrument details exist for
                    // its origin. If either lookup fails, the group is dropped.
                    if (!TPSInstrumentSetups.TryGetValue(instrumentOrigin, out var tpsInstrumentSetup))
                    {
                        continue;
                    }

                    if (!TPSInstrumentDetails.TryGetValue(instrumentOrigin, out var tpsInstrumentDetails))
                    {
                        continue;
                    }

                    ProcessObservationGroup(observationGroup, tpsInstrumentSetup, tpsInstrumentDetails);
                    // The delta angle right is recomputed after each group, so it reflects every
                    // observation added so far.
                    Alrinor.Sprout.Geomatics.Tps.TPSSetupNumerics.SetDeltaAngleRight(tpsInstrumentSetup);
                }

#if OTHER_DOMAIN_VERSION
                List<Alrinor.Sprout.Data.LandXml.V10.Feature> rawTPSTraverseFeatures = survey.Items
                    .OfType<Alrinor.Sprout.Data.LandXml.V10.Feature>()
                    .Where(IsTPSTraverseFeature)
                    .ToList();
#endif

                // Features whose stations fail to process turn into null here. How null is handled
                // is left to AddRangeChecked.
#if OTHER_DOMAIN_VERSION
                Alrinor.Sprout.Model.DomainObjectExtensions.AddRangeChecked(TPSTraverseApplications, rawTPSTraverseFeatures.Select(CreateTPSTraverseApplication));
#endif
            }
#endif
        }

        private Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication CreateTPSTraverseApplication(Alrinor.Sprout.Data.LandXml.V10.Feature featureTraverse)
        {
            if (featureTraverse == null)
            {
                return null;
            }

            Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication tpsTraverseApplication = new Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication();
            // Codes are read twice, first from the feature's own attributes and then from its
            // codes element. The second pass is applied after the first.
            ProcessTPSTraverseCodes(tpsTraverseApplication, LandXmlFileExtensions.ToDictionary(featureTraverse));

            // Each child element is the first match in its container. It is null when absent, and
            // the processing calls then get a null element.
#if OTHER_DOMAIN_VERSION
            XmlElement codesElement = featureTraverse.Items
                .Where(IsCodesContainer)
                .FirstOrDefault(IsCodesElement);
#endif
#if OTHER_DOMAIN_VERSION
            XmlElement controlPointsElement = featureTraverse.Items
                .Where(IsControlPointsContainer)
                .FirstOrDefault(IsControlPointsElement);
#endif
#if OTHER_DOMAIN_VERSION
            XmlElement stationsElement = featureTraverse.Items
                .Where(IsStationsContainer)
                .FirstOrDefault(IsStationsElement);
#endif

#if OTHER_DOMAIN_VERSION
            ProcessTPSTraverseCodes(tpsTraverseApplication, LandXmlFileExtensions.ToDictionary(codesElement));
#endif
#if OTHER_DOMAIN_VERSION
            Dictionary<string, Alrinor.Sprout.Dom.TechnicalPoint> traversePoints = GetTPSTraverseControlPoints(controlPointsElement);
#endif

            // A traverse whose stations cannot be processed is discarded completely, even if codes
            // were already applied.
#if OTHER_DOMAIN_VERSION
            if (!ProcessTPSTraverseStations(tpsTraverseApplication, stationsElement, traversePoints))
            {
                return null;
            }
#endif

            return tpsTraverseApplication;
        }
    }
}
