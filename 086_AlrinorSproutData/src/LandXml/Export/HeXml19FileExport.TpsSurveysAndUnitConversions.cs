namespace Alrinor.Sprout.Data.LandXml.Export {
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Data.LandXml;
    using Alrinor.Sprout.Data.LandXml.HeXml.V19;
    using Alrinor.Sprout.Data.LandXml.V12;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geomatics.Infrastructure;
    using Alrinor.Sprout.Geomatics.Level;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Collections;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Security;
    using System.Xml.Serialization;

    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        private V12.Survey CreatmiviLor(string key, IDataSource dataSource, ITPSInstrumentInfo tpsInstrumentInfo, IList<TPSInstrumentSetup> tpsInstrumentSetups)
        {
            // The data source name, followed by the separator, is the prefix when it is non-empty;
            // otherwise defaultNammiviLor is used. The entity ID below always uses
            // defaultNammiviLor.
#if OTHER_DOMAIN_VERSION // defaultNammiviLor guarded above, separator guarded above
            string surveyHeaderName = GetSurveyHeaderName((dataSource?.Name is string dataSourceName && !string.IsNullOrEmpty(dataSourceName) ? dataSourceName + separator : defaultNammiviLor) + key);
#endif
#if OTHER_DOMAIN_VERSION // defaultNammiviLor guarded above
            string tpsEntityId = defaultNammiviLor + key;
#endif
            V12.Survey survey = new V12.Survey()
            {
                SurveyHeader = new V12.SurveyHeader()
                {
#if OTHER_DOMAIN_VERSION // surveyHeaderName guarded above
                    name = surveyHeaderName
#endif
                }
            };
            HexagonLandXMLSurvey surveyHeader = new HexagonLandXMLSurvey()
            {
#if OTHER_DOMAIN_VERSION // surveyHeaderName guarded above
                name = surveyHeaderName
#endif
            };

            // The creator and description fields are set only when the data source supplies them.
#if OTHER_DOMAIN_VERSION // LandXmlFileExport.TryGetSurveyHeaderComponents stands nowhere built
            if (TryGetSurveyHeaderComponents(dataSource, out string creator, out string description1, out string description2))
            {
                surveyHeader.Creator = creator;
                surveyHeader.Description1 = description1;
                surveyHeader.Description2 = description2;
            }
#endif

            var tpsMeasurements = new List<TPSMeasurement>();

            foreach (var tpsInstrumentSetup in tpsInstrumentSetups)
            {
                // Face 2 non-moving targets are left out of the measurements used to build the
                // equipment.
#if OTHER_DOMAIN_VERSION // TPSFace2NonMovingTarget missing
                tpsMeasurements.AddRange(QueryCache.SetupToMeasurement[tpsInstrumentSetup].OfType<TPSMeasurement>().Where(m => m is not TPSFace2NonMovingTarget));
#endif
            }

#if OTHER_DOMAIN_VERSION // tpsEntityId guarded above
            var tpsEquipment = CreateTpsEquipment(tpsEntityId, tpsMeasurements, tpsInstrumentInfo, surveyHeader);
#endif
            var tpsInstrumentSetupList = new List<object>();
#if OTHER_DOMAIN_VERSION // tpsEntityId guarded above
            tpsInstrumentSetupList.AddRange(CreateInstrumentSetups(tpsEntityId, tpsInstrumentSetups, surveyHeader));
#endif
#if OTHER_DOMAIN_VERSION // tpsEquipment guarded above
            survey.Equipment = tpsEquipment;
#endif
            survey.Items = tpsInstrumentSetupList.ToArray();

            // Every survey gets the same calibration block whenever any interior orientation, chip
            // window or camera calibration exists, whatever its instrument.
            if (interiorOrientations.Any() || chipWindows.Any() || cameraCalibrations.Any())
            {
#if OTHER_DOMAIN_VERSION // tpsEntityId guarded above
                HexagonLandXMLSurveyTPSCalibration[] tpsCalibrations = new HexagonLandXMLSurveyTPSCalibration[] { CreateTpsCalibration(tpsEntityId) };
#endif
#if OTHER_DOMAIN_VERSION // tpsCalibrations guarded above
                surveyHeader.TPSCalibration = tpsCalibrations;
#endif
            }

            // The Hexagon header is collected separately, in the same order as the returned
            // surveys.
            hexagonXmlSurveys.Add(surveyHeader);

            return survey;
        }

        private IEnumerable<V12.Survey> CreateTpsSurveys(ICatalogOperationUnit workUnit)
        {
            // Sorting by the instrument timestamp before grouping matters because GroupBy keeps
            // the order in which each key first appears. Surveys, and the keys taken from
            // IndexSurvey, therefore follow the earliest setup of each instrument.
#if OTHER_DOMAIN_VERSION // ITPSInstrumentInfo.Timestamp
            var queryableTpsInstrumentSetups = DataContext.GetFiltered(workUnit.Get<TPSInstrumentSetup>())
                .OrderBy(x => x.InstrumentInfo.Timestamp)
                .GroupBy(x => x.InstrumentInfo, EntityIdComparer<ITPSInstrumentInfo>.Instance);
#endif
            List<V12.Survey> surveys = new List<V12.Survey>();

#if OTHER_DOMAIN_VERSION // queryableTpsInstrumentSetups guarded above
            foreach (var queryableTpsInstrument in queryableTpsInstrumentSetups)
            {
                // Each instrument and data source pair becomes its own survey. Entities are
                // matched by ID, not by reference.
                foreach (var queryableDataSource in queryableTpsInstrument.GroupBy(x => x.DataSource, EntityIdComparer<IDataSource>.Instance))
                {
                    // IndexSurvey is a member and keeps counting across calls, so keys stay unique
                    // within this export. The invariant culture keeps the digits
                    // culture-independent.
                    string key = (IndexSurvey++).ToString(CultureInfo.InvariantCulture);
                    surveys.Add(CreatmiviLor(key, queryableDataSource.Key, queryableTpsInstrument.Key, queryableDataSource.ToList()));
                }
            }
#endif

            return surveys;
        }

#if OTHER_DOMAIN_VERSION // geometry guarded above, rotationValue guarded above, sample guarded above
        private IEnumerable<HexagonLandXMLFreeCode> CreateHexagonFreeCode(FreeCode fc) => fc.CodeInstances.Select(ci =>
        {
#if OTHER_DOMAIN_VERSION // Angle.FromRadian
            var sample = 360m / Angle.FromRadian(1).ToDegreeInUnit(AngularUnit);
#endif

#if OTHER_DOMAIN_VERSION // ICodeInstance.Rotation
            var rotationValue = ci.Rotation;
#endif
            // Wrapping is applied only when sample differs from 360; otherwise the rotation is
            // written unchanged.
            if (rotationValue != null && !double.IsNaN((double)rotationValue) && sample != 360m)
            {
                // Wrap the rotation into about ±180 by taking off whole turns. Decimal Math.Round
                // rounds halves to even, so 370 gives r = 1 and 10, and 540 gives r = round(1.5) =
                // 2 and -180.
                var r = Math.Round((decimal)rotationValue / 360m);

                rotationValue = (double)((decimal)rotationValue - (r * 360));
            };
            // Each attribute is written as the first entry's key, the attribute name and the first
            // entry's value, run together. The entries are joined with commas.
            string[] attributes = ci.Attributes != null ? ci.Attributes.Select(a => $"{a.First().Key}{a.Key.Name}{a.First().Value}").ToArray() : new string[] { };
            // Only the first geometry is used below. If it is not a line string, an empty line
            // string is written.
#if OTHER_DOMAIN_VERSION // ICodeInstance.Geometry
            IEnumerable<WktGeometry> geometry = ci.Geometry.FirstOrDefault() != null ? ci.Geometry.Select(x => new WktGeometry(FeatureGeometryTransformer.Transform(x, PositionUnitTransformation))) : new WktGeometry[] { };
#endif

            return new HexagonLandXMLFreeCode()
            {
#if OTHER_DOMAIN_VERSION // ICodeInstance.AnnotationHeight
                annotationHeight = ci.AnnotationHeight != double.NaN ? ci.AnnotationHeight is double annHeight ? ToStringRoundTrip(CoordinateUnitConversion(annHeight)) : null : null,
#endif
                attributeList = attributes.Length > 0 ? string.Join(",", attributes) : null,
#if OTHER_DOMAIN_VERSION // ICodeInstance.Text
                codeText = ci.Text ?? null,
#endif
                Wkt = new WktLineString(geometry.FirstOrDefault() is WktLineString lineString ? lineString.Points : new List<WktPoint>())
            };
        });
#endif

#if OTHER_DOMAIN_VERSION // NumericalTranslation missing
        private double CoordinateUnitConversion(double o) => NumericalTranslation.ConversionLinearToFeet(o, LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION // AngularTranslation missing
        private double DirectionUnitConversion(double o) => AngularTranslation.ConversionAngularToDegree(o, AngularUnit);
#endif

#if OTHER_DOMAIN_VERSION // CoordinateUnitConversion guarded
        private double CoordinateUnitTransformation(double o) => CoordinateUnitConversion(o);
#endif

        private double DirectionUnitTransformation(double o) => o.ToRawAngleInUnit(AngularUnit);

        /// <summary>
        /// Returns true while the alignment has not been processed yet.
        /// </summary>
        private bool HandleSkipTPSMeasurements(IAlignment alignment) => !processedHexagonAlignments.Contains(alignment);

        /// <summary>
        /// Returns true when no correction with this ID has been recorded.
        /// </summary>
#if OTHER_DOMAIN_VERSION // ITPSCorrection.GetID
        private bool HandleSkipTPSCorrection(ITPSCorrection tpsCorrection) => !TPSCorrections.ContainsKey(tpsCorrection.GetID().ToString());
#endif
    }
}
