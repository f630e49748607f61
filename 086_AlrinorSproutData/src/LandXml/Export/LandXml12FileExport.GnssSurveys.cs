using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    using V12;

    internal partial class LandXml12FileExport : LandXmlFileExport
    {
        protected int IndexSurvey { get; set; }

        /// <summary>
        /// Builds one equipment-only survey per GNSS setup, then one grouped survey per setup that
        /// has epoch baselines. The grouped surveys always come after all equipment surveys, and
        /// both share the IndexSurvey counter, so header numbers run on across both groups.
        /// </summary>
        protected IEnumerable<Survey> CreateGnssSurveys()
        {
            var surveys = new List<Survey>();
            var groupedSurveys = new List<Survey>();
            var setups = DataContext.GetFiltered(QueryCache.GNSSInstrumentSetups).OrderBy(o => o.DateTime).ToList();
            var gnssReiverIndex = 0;
            foreach (var setup in setups)
            {
#if OTHER_DOMAIN_VERSION
                var item = new GPSReceiverDetails { id = "rd" + gnssReiverIndex++ };
#endif
                var gnssInstrumentInfo = setup.Interval?.Track?.InstrumentInfo;
                if (gnssInstrumentInfo != null)
                {
#if OTHER_DOMAIN_VERSION
                    item.model = gnssInstrumentInfo.IGSName;
#endif
#if OTHER_DOMAIN_VERSION
                    item.serialNumber = gnssInstrumentInfo.SerialNumber;
#endif
                }
                var dataSource = setup.DataSource;
                var name = !string.IsNullOrEmpty(dataSource?.Name) ? dataSource.Name + " - " : "Survey - ";
                var header = GetSurveyHeaderName(name + (IndexSurvey++).ToString(CultureInfo.InvariantCulture));
                // Receiver detail ids must be recorded before any CreateGPSSetup call, because
                // CreateGPSSetup looks them up to link a setup to its receiver. Add throws if the
                // same setup id appears twice.
#if OTHER_DOMAIN_VERSION
                GnssReceiverDetailsIds.Add(setup.Id, item.id);
#endif
                surveys.Add(new Survey { SurveyHeader = new SurveyHeader { name = header }, Equipment = new Equipment { Item = item } });
            }
            var sourceIndex = DataContext.QueryCache.SetupToGNSSBaseline;
            foreach (var setup in setups)
            {
                if (!sourceIndex.TryGetValue(setup, out var baselines)) continue;
#if OTHER_DOMAIN_VERSION
                var validBaselines = baselines.Where(o => o.ObservationType == ObservationType.Epoch).ToList();
#endif
#if OTHER_DOMAIN_VERSION
                if (validBaselines.Count == 0) continue;
#endif
                var items = new List<object>();
                // A setup that has already been written, even as the target of an earlier
                // baseline, is not written again. Its gs name is reused through GnssSetupIds.
                if (!GnssSetupIds.ContainsKey(Alrinor.Sprout.Model.MetadataProviderExtensions.Id(setup)))
                    items.AddIfNotNull(CreateGPSSetup(setup, setup.TechnicalPoint, SetupId++));
#if OTHER_DOMAIN_VERSION
                foreach (var baseline in validBaselines.OrderBy(o => o.StartTime))
                {
                    var setup1 = baseline.TargetGNSSInstrumentSetup();
                    if (setup1 != null)
                    {
                        // When the target setup has no id of its own, its technical point id is
                        // used instead. This must be the same key CreateGPSSetup stores, or the
                        // target would be exported twice.
                        if (!GnssSetupIds.ContainsKey(setup1.IdNoThrow() ?? setup1.TechnicalPoint.Id()))
                            items.AddIfNotNull(CreateGPSSetup(setup1, baseline.TargetTechnicalPoint(), SetupId++));
                    }
                    // This must run after the target setup has been created. CreateGPSVector drops
                    // a baseline whose source or target setup has no gs name yet.
                    items.AddIfNotNull(CreateGPSVector(baseline));
                }
#endif
                var dataSource = setup.DataSource;
                var name = !string.IsNullOrEmpty(dataSource?.Name) ? dataSource.Name + " - " : "Survey - ";
                var header = GetSurveyHeaderName(name + (IndexSurvey++).ToString(CultureInfo.InvariantCulture));
                // Add throws if a setup id repeats. The header is kept so other parts of the
                // export can refer to this survey by name.
                GnssSurveyNames.Add(setup.Id, header);
                groupedSurveys.Add(new Survey { SurveyHeader = new SurveyHeader { name = header }, Items = items.ToArray() });
            }

            if (groupedSurveys.Count > 0)
                surveys.AddRange(groupedSurveys);
            return surveys;
        }

        private GPSPosition CreateGPSPosition(ITechnicalPoint technicalPoint)
        {
            // Returns null when no unique point id is available or the position cannot be
            // resolved. The caller then skips the whole setup.
            if (!TryGetUniqueId(ref technicalPoint, out var uniqueId))
                return null;
#if OTHER_DOMAIN_VERSION
            IPosition position = new ExtendedPosition(technicalPoint, (OrdinateProvider)DataContext, (ITransformationSetProvider)DataContext);
#endif
#if OTHER_DOMAIN_VERSION
            if (!position.IsValid)
                return null;
#endif
            var res = new GPSPosition();
            res.pntRef = uniqueId;
#if OTHER_DOMAIN_VERSION
            res.wgsLatitude = position.Latitude.ToLatitudeInUnit(LatLongAngularUnit);
#endif
#if OTHER_DOMAIN_VERSION
            res.wgsLongitude = position.Longitude.ToLongitudeInUnit(LatLongAngularUnit);
#endif
#if OTHER_DOMAIN_VERSION
            res.elevation = position.Height.ToDistanceInUnit(LinearUnit);
#endif
            res.pntType = CreatePointType(technicalPoint);
#if OTHER_DOMAIN_VERSION
            res.GPSQCInfoLevel2 = CreateGPSQCInfoLevel2(technicalPoint.Quality);
#endif
            return res;
        }

        private GPSQCInfoLevel2 CreateGPSQCInfoLevel2(IQuality quality)
        {
            if (quality == null) return null;

            var gpsQCInfoLevel2 = new GPSQCInfoLevel2
            {
                calculated = true
            };

            // When no mean error is known, hrms falls back to 1 rather than being left out. This
            // means an unknown error is written as a real value, not as a missing one.
            if (!double.IsNaN(quality.MeanError))
                gpsQCInfoLevel2.hrms = quality.MeanError.ToDistanceInUnit(LinearUnit);
            else
                gpsQCInfoLevel2.hrms = 1;

            // Each covariance term is written only when it is known. The Specified flag is what
            // makes the serializer emit the optional element.
            if (!double.IsNaN(quality.Q11))
            {
                gpsQCInfoLevel2.covarianceXX = quality.Q11;
                gpsQCInfoLevel2.covarianceXXSpecified = true;
            }

            if (!double.IsNaN(quality.Q12))
            {
                gpsQCInfoLevel2.covarianceXY = quality.Q12;
                gpsQCInfoLevel2.covarianceXYSpecified = true;
            }

            if (!double.IsNaN(quality.Q13))
            {
                gpsQCInfoLevel2.covarianceXZ = quality.Q13;
                gpsQCInfoLevel2.covarianceXZSpecified = true;
            }

            if (!double.IsNaN(quality.Q22))
            {
                gpsQCInfoLevel2.covarianceYY = quality.Q22;
                gpsQCInfoLevel2.covarianceYYSpecified = true;
            }

            if (!double.IsNaN(quality.Q23))
            {
                gpsQCInfoLevel2.covarianceYZ = quality.Q23;
                gpsQCInfoLevel2.covarianceYZSpecified = true;
            }

            if (!double.IsNaN(quality.Q33))
            {
                gpsQCInfoLevel2.covarianceZZ = quality.Q33;
                gpsQCInfoLevel2.covarianceZZSpecified = true;
            }
            return gpsQCInfoLevel2;
        }

        private GPSSetup CreateGPSSetup(IGNSSInstrumentSetup gnssInstrumentSetup, ITechnicalPoint technicalPoint, int index)
        {
            if (gnssInstrumentSetup == null)
                return null;
            // An explicit technical point takes priority. For a baseline target this is the
            // baseline's own target point, which may differ from the setup's point.
            var position = CreateGPSPosition(technicalPoint ?? gnssInstrumentSetup.TechnicalPoint);
            if (position == null)
                return null;
#if OTHER_DOMAIN_VERSION
            var instrumentHeight = gnssInstrumentSetup.InstrumentHeight(double.NaN);
#endif
#if OTHER_DOMAIN_VERSION
            var instrumentHeightFixed = gnssInstrumentSetup.IsInstrumentHeightFixed();
#endif
            var interval = gnssInstrumentSetup.Interval;
            var startTime = double.NaN;
            var endTime = double.NaN;
            // An interval at GPSTime.MinValue means there is no time, so both times stay NaN and
            // no time elements are written.
#if OTHER_DOMAIN_VERSION
            if (interval != null && interval.StartTime > GPSTime.MinValue)
            {
                startTime = interval.StartTime.ToGPSSeconds();
                endTime = interval.EndTime.ToGPSSeconds();
            }
#endif
            var res = new GPSSetup();
            res.name = "gs" + index;
            // An unknown antenna height is written as 0 so that the element is always present.
#if OTHER_DOMAIN_VERSION
            res.heightAntenna = double.IsNaN(instrumentHeight) ? 0.0 : instrumentHeight.ToDistanceInUnit(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
            res.instHeightMethod = instrumentHeightFixed ? GPSSetupInstHeightMethod.taped : GPSSetupInstHeightMethod.unspecified;
#endif
            res.Items = new object[] { position };
            var gpsQCInfoLevel2 = position.GPSQCInfoLevel2;
            if (!double.IsNaN(startTime))
            {
                res.startTime = startTime;
                res.startTimeSpecified = true;
                // A position without quality info still gets a QC block here, just to carry the
                // event time.
                if (gpsQCInfoLevel2 == null)
                    gpsQCInfoLevel2 = position.GPSQCInfoLevel2 = new GPSQCInfoLevel2();
                gpsQCInfoLevel2.eventTime = startTime;
                gpsQCInfoLevel2.eventTimeSpecified = true;
            }
            if (!double.IsNaN(endTime))
            {
                res.stopTime = endTime;
                res.stopTimeSpecified = true;
                if (gpsQCInfoLevel2 == null)
                    gpsQCInfoLevel2 = position.GPSQCInfoLevel2 = new GPSQCInfoLevel2();
                // eventLength is given the difference between start and end in GPS seconds.
                gpsQCInfoLevel2.eventLength = endTime - startTime;
                gpsQCInfoLevel2.eventLengthSpecified = true;
            }
            var setupId = gnssInstrumentSetup.IdNoThrow() ?? gnssInstrumentSetup.TechnicalPoint.Id();
            if (GnssReceiverDetailsIds.TryGetValue(setupId, out var receiverDetailsId))
                res.GPSReceiverDetails = receiverDetailsId;
            // Add throws if this setup id was already registered. Callers check GnssSetupIds
            // before calling, which keeps the keys unique.
            GnssSetupIds.Add(setupId, res.name);
            return res;
        }

        private GPSVector CreateGPSVector(IGNSSMeasurement gnssBaseline)
        {
            //Preventing an error that can occur due to a broken baseline in raw data.
            if (gnssBaseline == null) return null;
            var source = gnssBaseline.SourceGNSSInstrumentSetup();
            if (source == null)
                return null;
            // The source setup is looked up by Id() with no fallback to the technical point id. A
            // source that was registered under its point id is therefore not found, and the vector
            // is dropped.
            if (!GnssSetupIds.TryGetValue(source.Id(), out var ss)) return null;
            var target = gnssBaseline.TargetGNSSInstrumentSetup();
            if (target == null)
                return null;
            //Preventing an error that can occur due to a broken baseline in raw data.
            if (!GnssSetupIds.TryGetValue(target.IdNoThrow() ?? target.TechnicalPoint.Id(), out var ts)) return null;
            var res = new GPSVector();
            res.GPSSetupStartRef = ss;
            res.GPSSetupEndRef = ts;
#if OTHER_DOMAIN_VERSION
            res.vxIAU = gnssBaseline.Easting.ToDistanceInUnit(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
            res.vyIAU = gnssBaseline.Northing.ToDistanceInUnit(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
            res.vzIAU = gnssBaseline.Height.ToDistanceInUnit(LinearUnit);
#endif
            res.pntType = CreatePointType(gnssBaseline.TargetTechnicalPoint());
            res.GPSQCInfoLevel2 = CreateGPSQCInfoLevel2(gnssBaseline.Quality);
            var time = target.DateTime;
            // DateTime.MinValue marks a missing time. The vector's time span is the target setup's
            // start time plus the target setup's duration.
            if (time > DateTime.MinValue)
            {
                res.startTime = time;
                res.startTimeSpecified = true;
#if OTHER_DOMAIN_VERSION
                res.endTime = time.Add(target.Duration());
#endif
                res.endTimeSpecified = true;
            }
            return res;
        }
    }
}
