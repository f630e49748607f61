using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    internal sealed partial class GNSSTrackPresenter : EntityPresenter<IGNSSTrack>,
        Caliburn.Micro.IHandle<Interactivity.ModelChangedEventArgs>
    {
        /// <summary>
        /// Picks the highest quality setup among setups of non-measurement points, excluding the
        /// given setup itself; returns null when none qualify.
        /// </summary>
        private GNSSInstrumentSetupEntity FindMostAccurateSatelliteSetup(IGNSSInstrumentSetup originalGNSSInstrumentSetupEntity,
                                                                        IQueryCache queryCache)
        {
            bool IsRelevant(IGNSSInstrumentSetup s)
            {
                if (s.IsIdentical(originalGNSSInstrumentSetupEntity))
                    return false;

                return IsRelevant2(s);
            }

            IEnumerable<GNSSInstrumentSetupEntity> GetSetupsForMeasurementPoint(ITechnicalPoint tp)
            {
                return queryCache.TechnicalPointToGNSSInstrumentSetup[tp];
            }

            // A setup qualifies only if it belongs to a GNSS track interval whose track has
            // exactly one interval and whose point role ranks below the role of the current view
            // model's point.
            bool IsRelevant2(IGNSSInstrumentSetup gnssInstrumentSetup)
            {
                if (gnssInstrumentSetup?.Interval?.Track == null)
                {
                    return false;
                }

                if (gnssInstrumentSetup.Interval.OccupationKind != OccupationKind.GnssTrack)
                {
                    return false;
                }

                // Tracks split into several intervals are rejected, so only single-interval tracks
                // can supply the setup.
                if (queryCache.GNSSTrackToGNSSIntervals[gnssInstrumentSetup.Interval.Track].Count > 1)
                {
                    return false;
                }

                if (gnssInstrumentSetup.TechnicalPoint.PointRole.IsLessThan(
                        gnssInstrumentSetupEntityViewModel.TechnicalPoint.PointRole))
                    return true;

                return false;
            }

            var relevantGNSSInstrumentSetups = queryCache.TechnicalPointToGNSSInstrumentSetup.Keys.Where(tp =>
                                                                                                             tp.PointRole
                                                                                                             != PointRole
                                                                                                         .Measurement)
                                                         .SelectMany(GetSetupsForMeasurementPoint)
                                                         .Where(IsRelevant);

            // OrderByDescending keeps equal quality figures in source order, so ties go to the
            // first setup found.
#if OTHER_DOMAIN_VERSION
            return relevantGNSSInstrumentSetups.OrderByDescending(GetQualityFigure).FirstOrDefault();
#else
            return relevantGNSSInstrumentSetups.FirstOrDefault();
#endif
        }

        private IEnumerable<TechnicalPoint> FindRelevantMeasurementPoint(IQueryCache queryCache,
            ITechnicalPointService technicalPointService, IDocumentContext documentContext)
        {
            // A point passes if it already has a WGS84 position or can be converted to WGS84 in
            // the document's perspective; points without a position are always dropped.
            bool Filter(ITechnicalPoint tp)
            {
                if (tp.Position is null)
                {
                    return false;
                }

                if (tp.Position.IsWGS84())
                {
                    return true;
                }

                return new ExtendedPosition(tp, DocumentContext.Perspective).IsConvertibleToWGS84;
            }

            // Keeps points whose position is WGS84 or convertible to WGS84, matching Filter.
            bool ExcludeMeasurementPoints(ITechnicalPoint tp)
            {
                return Filter(tp);
            }

            var result = queryCache.TechnicalPointToGNSSInstrumentSetup.Keys
                                   .Where(tp => tp.PointRole == PointRole.Measurement)
                                   .Where(Filter)
                                   .Where(ExcludeMeasurementPoints)
                                   .ToList();
            return result.Cast<TechnicalPoint>();
        }

        /// <summary>
        /// Accepts a change only for one of the two keys and only when the old value is non-null
        /// and differs from the new one; a null old value never triggers an update.
        /// </summary>
        private bool AcceptUpdateForGNSSTrackDisplay(string displayKey, string qualityKey, Interactivity.ModelChangedEventArgs args)
        {
#if OTHER_DOMAIN_VERSION
            return (string.Equals(args.Key, displayKey) && args.OldValue?.Equals(args.NewValue) == false) ||
                   (string.Equals(args.Key, qualityKey) && args.OldValue?.Equals(args.NewValue) == false);
#else
            return false;
#endif
        }

        private void FillPositionSourceProperty(Dictionary<string, PropertyDefinition> viewModelMap)
        {
#if OTHER_DOMAIN_VERSION
            var positionSource =
                new PositionSourceExpandablePropertyDefinition(
                    Resources.PropertyDefinitionName_PositionSource,
                    measurementProvider,
                    this.GetDocumentContextFromPresenter().Perspective);
            viewModelMap[Resources.PropertyDefinitionName_PositionSource] = positionSource;
#endif
        }

        public void Handle(Interactivity.ModelChangedEventArgs message)
        {
            // Without a matching enum entry for the current quality display kind, the change is
            // ignored.
#if OTHER_DOMAIN_VERSION
            var qualityDisplayKind = documentContext.Get<QualityDisplayKind>();
            var qualityDisplay =
                qualityDisplayKind.EnumValues.FirstOrDefault(q => object.Equals(q.Value, qualityDisplayKind.Value));
            if (qualityDisplay == null)
            {
                return;
            }

            if (AcceptUpdateForGNSSTrackDisplay(KeyOfQualityDisplayKind, KeyOfGNSSTrackQualityDisplay, message))
            {
                UpdateGNSSTrackViewModel();
            }
#endif
        }

        protected override void Handle(IEnumerable<Interactivity.ModelChangedEventArgs> messages)
        {
#if OTHER_DOMAIN_VERSION
            var entity = GetEntity();
            var changedMeasurements = new List<IMeasurement>();
            var measurementElevationMaskChanged = false;
            foreach (var message in messages)
            {
                switch (message.Key)
                {
                    case IMeasurementAttributes.DirectionKey:
                    {
                        // Only direction changes on elements that are both measurements and
                        // direction-set directions are collected.
                        if (!(message.ElementModel is IMeasurement measurement) ||
                            message.ElementModel is not IDirectionSetDirection)
                        {
                            continue;
                        }

                        // Single throws if the entity has no identical measurement or has more
                        // than one.
                        var changedMeasurement = entity.GetMeasurements().Single(m => m.IsIdentical(measurement));
                        if (!changedMeasurements.Contains(changedMeasurement))
                        {
                            changedMeasurements.Add(changedMeasurement);
                        }

                        break;
                    }
                    case GNSSTrackAttributes.TrackPointElevationMask:
                    {
                        if (message.ElementModel is not GNSSInterval interval)
                        {
                            continue;
                        }

                        // The last elevation mask message decides the flag, but the loop stops as
                        // soon as it is true, so one matching interval is enough.
                        measurementElevationMaskChanged = entity.GnssIntervals.Contains(interval);
                        break;
                    }
                }

                if (measurementElevationMaskChanged)
                {
                    break;
                }
            }

            // An elevation mask change recomputes the whole track and skips the per-measurement
            // update, which the full run already covers.
            if (measurementElevationMaskChanged)
            {
                GnssService.UpdateComputation(entity, this.ContainerScope());
            }
            else if (changedMeasurements.Any())
            {
                GnssService.UpdateComputation(changedMeasurements, this.ContainerScope());
            }
#endif
        }
    }
}
