using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds one V12 survey for the setups sharing an instrument and a data source, and
        /// records its Hexagon extension in hexagonXmlSurveys as a side effect. The caller passes a
        /// fresh key for each call.
        /// </summary>
        private V12.Survey CreatmiviLor(
            string key,
            IDataSource dataSource,
            ITPSInstrumentInfo tpsInstrumentInfo,
            IList<TPSInstrumentSetup> tpsInstrumentSetups)
        {
            // The survey name uses the data source name plus a space when that name is non-empty,
            // and "Instrument_" otherwise. With key "3", that gives "Site A 3" or "Instrument_3"
            // before GetSurveyHeaderName is applied.
            string surveyId = GetSurveyHeaderName(
                (!string.IsNullOrEmpty(dataSource?.Name)
                    ? dataSource.Name + " "
                    : "Instrument_") +
                key);
            // Equipment, setups and calibration are keyed by "Instrument_" plus the key, whatever
            // the data source name. This keeps their header names independent of the survey's
            // display name.
            string headerName = "Instrument_" + key;

            V12.Survey instrumentSetupCollectionV12 = new V12.Survey
                                                            {
                                                                SurveyHeader = new V12.SurveyHeader
                                                                                   {
                                                                                       name = surveyId
                                                                                   }
                                                            };

            HexagonLandXMLSurvey hexagonXmlSurvey = new HexagonLandXMLSurvey
                                                        {
                                                            name = surveyId
                                                        };

            string creator;
            string description1;
            string description2;

            // The creator and description fields are set only when the components can be read.
            // Otherwise they keep their defaults.
#if OTHER_DOMAIN_VERSION // TryGetSurveyHeaderComponents (guarded above)
            if (TryGetSurveyHeaderComponents(dataSource, out creator, out description1, out description2)) {
                hexagonXmlSurvey.Creator = creator;
                hexagonXmlSurvey.Description1 = description1;
                hexagonXmlSurvey.Description2 = description2;
            }
#endif

            List<TPSMeasurement> tpsMeasurements = new List<TPSMeasurement>();

            foreach (TPSInstrumentSetup tpsInstrumentSetup in tpsInstrumentSetups) {
                // Only used measurements go into the equipment. Every setup must be present in
                // SetupToMeasurement, or the indexer lookup fails.
#if OTHER_DOMAIN_VERSION // TPSMeasurement.IsUsed
                tpsMeasurements.AddRange(
                    QueryCache.SetupToMeasurement[tpsInstrumentSetup].OfType<TPSMeasurement>().Where(measurement => measurement.IsUsed));
#endif
            }

            instrumentSetupCollectionV12.Equipment = CreateTpsEquipment(headerName, tpsMeasurements, tpsInstrumentInfo, hexagonXmlSurvey);

            List<object> items = new List<object>();
            items.AddRange(CreateInstrumentSetups(headerName, tpsInstrumentSetups, hexagonXmlSurvey));
            instrumentSetupCollectionV12.Items = items.ToArray();

            // The calibration block is written only when at least one interior orientation, chip
            // window or camera calibration has been collected. These collections are shared across
            // surveys, so the test does not depend on this survey's setups.
            if (interiorOrientations.Any() || chipWindows.Any() || cameraCalibrations.Any()) {
                HexagonLandXMLSurveyTPSCalibration tpsCalibration = CreateTpsCalibration(headerName);
                hexagonXmlSurvey.TPSCalibration = new[] { tpsCalibration };
            }

            hexagonXmlSurveys.Add(hexagonXmlSurvey);

            return instrumentSetupCollectionV12;
        }

        /// <summary>
        /// Builds one survey per distinct instrument and data source pair. Both groupings compare
        /// by entity id rather than by reference.
        /// </summary>
        private IEnumerable<V12.Survey> CreateTpsSurveys(ICatalogOperationUnit workUnit)
        {
#if OTHER_DOMAIN_VERSION // TPSInstrumentSetup.TimeStamp
            IEnumerable<IGrouping<ITPSInstrumentInfo, TPSInstrumentSetup>> instrumentSetupsGroupedByTpsInstrumentInfo =
                DataContext
                    .GetFiltered(workUnit.Get<TPSInstrumentSetup>())
                    .OrderBy(setup => setup.TimeStamp)
                    .GroupBy(
                        setup => setup.TpsInstrumentInfo,
                        EntityIdComparer<ITPSInstrumentInfo>.Instance);
#endif

            List<V12.Survey> surveys = new List<V12.Survey>();

#if OTHER_DOMAIN_VERSION // instrumentSetupsGroupedByTpsInstrumentInfo (guarded above)
            foreach (IGrouping<ITPSInstrumentInfo, TPSInstrumentSetup> tpsInstrumentSetupGroup in instrumentSetupsGroupedByTpsInstrumentInfo)
            {
                IEnumerable<IGrouping<IDataSource, TPSInstrumentSetup>> instrumentSetupsGroupedByDataSource =
                    tpsInstrumentSetupGroup.GroupBy(
                        setup => setup.DataSource,
                        EntityIdComparer<IDataSource>.Instance);

                foreach (IGrouping<IDataSource, TPSInstrumentSetup> instrumentSetups in instrumentSetupsGroupedByDataSource)
                {
                    surveys.Add(
                        CreatmiviLor(
                            (IndexSurvey++).ToString(CultureInfo.InvariantCulture),
                            instrumentSetups.Key,
                            tpsInstrumentSetupGroup.Key,
                            instrumentSetups.ToList()));
                }
            }
#endif

            return surveys;
        }

#if OTHER_DOMAIN_VERSION // CS0161
        private HexagonLandXMLAlignments CreateAlignments()
        {
            // Only alignments that implement IChainage are exported as standalone alignments.
            return CreateHexagonAlignments(GetFilteredAlignments().Where(a => a is IChainage));
        }
#endif

        private HexagonLandXMLAlignmentsAlignment CreateHexagonAlignment(IAlignment feature)
        {
            // Every alignment written is recorded in processedHexagonAlignments, whether it comes
            // from a road or stands alone.
            processedHexagonAlignments.Add(feature);

            HexagonLandXMLAlignmentsAlignment alignment = new HexagonLandXMLAlignmentsAlignment
                                                              {
#if OTHER_DOMAIN_VERSION // GetOrAddAlignmentName (guarded above)
                                                                  name = GetOrAddAlignmentName(feature),
#endif
                                                                  DisplayAttributes = CreateHexagonDisplayAttributes(feature)
                                                              };

            return alignment;
        }

        private HexagonLandXMLAlignments CreateHexagonAlignments(IEnumerable<IAlignment> alignments)
        {
            if (alignments == null || !alignments.Any())
                return null;

            // The standalone collection is named after the project. A number is appended if the
            // name clashes with an exported road name, so collection names stay distinct.
            HashSet<string> roadNames = RoadNames.Values.ToHashSet();

            return new HexagonLandXMLAlignments
                       {
#if OTHER_DOMAIN_VERSION // GetProjectName (guarded above)
                           name = NumberedNameBuilder.AppendNumberIfNameExits(
                                      GetProjectName(DataContext.Catalog),
                                      roadNames),
#endif
                           Alignment = alignments.Select(
                                           CreateHexagonAlignment)
                                       .ToArray()
                       };
        }

        private HexagonLandXMLAlignments CreateHexagonAlignments(IRoad road)
        {
            if (road == null)
                return null;

            // Returns null when the road has no exportable alignments. In that case no string line
            // layers are written for its elements.
            GetExportableObjects(road, out EntitySet<IAlignment> alignments, out List<IRoadElement> roadElements);

            if (alignments.Count == 0)
                return null;

            HexagonLandXMLAlignments alignment = new HexagonLandXMLAlignments
                                                     {
                                                         name = GetOrAddRoadName(road),
                                                         Alignment = alignments.Select(CreateHexagonAlignment).ToArray()
                                                     };
            
            List<HexagonLandXMLAlignmentsRRStringLineLayer> stringLineLayers = new List<HexagonLandXMLAlignmentsRRStringLineLayer>();

            foreach (IRoadElement element in roadElements)
            {
                stringLineLayers.AddIfNotNull(CreateHexagonRoadRunnerStringlineLayer(element));
            }

            // StylingCutOff is set only when at least one layer was built, so an empty array is
            // never written.
            if (stringLineLayers.Count > 0)
                alignment.StylingCutOff = stringLineLayers.ToArray();

            return alignment;
        }

        private HexagonLandXMLAlignmentsAlignmentDisplayAttributes CreateHexagonDisplayAttributes(IFeature feature)
        {
            // Returns null for a missing feature or a feature with no style, so the alignment is
            // written without display attributes.
            if (feature == null)
                return null;

#if OTHER_DOMAIN_VERSION // GetFeatureStyle (guarded above)
            FeatureStyle style = GetFeatureStyle(feature);
#endif

#if OTHER_DOMAIN_VERSION // style (guarded above)
            if (style == null)
                return null;
#endif

            HexagonLandXMLAlignmentsAlignmentDisplayAttributes displayAttributes =
                new HexagonLandXMLAlignmentsAlignmentDisplayAttributes
                    {
#if OTHER_DOMAIN_VERSION // IFeature.Name
                        lineName = feature.Name
#endif
                    };

#if OTHER_DOMAIN_VERSION // FeatureStyle.Color, ObjectColorConverter (guarded above)
            displayAttributes.lineColor = ObjectColorConverter.ToHexString(style.Color);
#endif
            // The priority level goes through the same hex conversion as the colour, while the
            // width is written as a decimal using invariant culture.
#if OTHER_DOMAIN_VERSION // FeatureStyle.GraphicsPriorityLevel, ObjectColorConverter (guarded above)
            displayAttributes.graphicsPriorityLevel = ObjectColorConverter.ToHexString(style.GraphicsPriorityLevel);
#endif

#if OTHER_DOMAIN_VERSION // FeatureStyle.LineWidth
            int lineWidth = style.LineWidth;
#endif
#if OTHER_DOMAIN_VERSION // lineWidth (guarded above)
            displayAttributes.lineWidth = lineWidth.ToString(CultureInfo.InvariantCulture);
#endif

            return displayAttributes;
        }

        private HexagonLandXMLAlignmentsRRStringLineLayer CreateHexagonRoadRunnerStringlineLayer(IRoadElement roadElement)
        {
            if (roadElement == null)
                return null;

            var stringLineLayer =
                new HexagonLandXMLAlignmentsRRStringLineLayer
                    {
                        name = string.IsNullOrEmpty(roadElement.Name) ? GetUniqueId() : roadElement.Name
                    };

            List<string> alignmentNames = new List<string>();
            List<string> alignmentExcludeNames = new List<string>();

            if (roadElement.LocatedBy != null)
            {
#if OTHER_DOMAIN_VERSION // GetOrAddAlignmentName (guarded above)
                string alignmentElementName = GetOrAddAlignmentName(roadElement.LocatedBy);
#endif

#if OTHER_DOMAIN_VERSION // alignmentElementName (guarded above)
                alignmentNames.Add(alignmentElementName);
#endif
            }

            foreach (IRoadElementComponent component in roadElement.Components)
            {
#if OTHER_DOMAIN_VERSION // GetOrAddAlignmentName (guarded above), IRoadElementComponent.LocatedBy
                string alignmentComponentName = GetOrAddAlignmentName(component.LocatedBy);
#endif

#if OTHER_DOMAIN_VERSION // alignmentComponentName (guarded above)
                alignmentNames.Add(alignmentComponentName);
#endif

                // Connection components are listed in both the included and the excluded name
                // lists.
#if OTHER_DOMAIN_VERSION // IRoadConnection
                if (component is IRoadConnection)
                    alignmentExcludeNames.Add(alignmentComponentName);
#endif
            }

            // Names are joined with commas and no spaces. With no components and no LocatedBy,
            // both attributes are empty strings.
            stringLineLayer.inclStringlines = string.Join(",", alignmentNames);
            stringLineLayer.excluded = string.Join(",", alignmentExcludeNames);

            return stringLineLayer;
        }

        private List<HexagonLandXMLAlignments> CreateHexagonXmlAlignments()
        {
            List<HexagonLandXMLAlignments> alignments = new List<HexagonLandXMLAlignments>();

            if (Options.IncludeInfrastructures)
            {
                IEnumerable<HexagonLandXMLAlignments> roads = CreateRoads();

                if (roads != null)
                    alignments.AddRange(roads.Where(road => road.Alignment.Length > 0));
            }

            if (Options.IncludeAlignments)
            {
#if OTHER_DOMAIN_VERSION // CS7036
                HexagonLandXMLAlignments hexagonXmlAlignments = CreateAlignments();
#endif

#if OTHER_DOMAIN_VERSION // hexagonXmlAlignments (guarded above)
                if (hexagonXmlAlignments != null && hexagonXmlAlignments.Alignment.Length > 0)
                    alignments.Add(hexagonXmlAlignments);
#endif
            }

            return alignments;
        }

        private IEnumerable<HexagonLandXMLAlignments> CreateRoads()
        {
            IEnumerable<Road> roads = DataContext.GetFiltered(DataContext.QueryCache.Roads);
            var hexagonXmlRoadAlignments = new List<HexagonLandXMLAlignments>();

            foreach (Road road in roads)
            {
                hexagonXmlRoadAlignments.AddIfNotNull(CreateHexagonAlignments(road));
            }

            return hexagonXmlRoadAlignments;
        }
    }
}
