using Alrinor.Sprout.Data.LandXml.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    using LandXml = Alrinor.Sprout.Data.LandXml.V12;
    internal partial class LandXml12FileExport : LandXmlFileExport
    {
        private LandXml.Profile CreateProfile(IVerticalAlignment verticalAlignment)
        {
            if (verticalAlignment == null)
            {
                return null;
            }

            LandXml.ProfAlign profAlign = new LandXml.ProfAlign
            {
                name = verticalAlignment.Name,
                desc = verticalAlignment.Description
            };

            List<object> items = new List<object>();

            // Calculated segments are excluded before building curves, so only user-defined
            // geometry is exported.
#if OTHER_DOMAIN_VERSION
            List<IVerticalAlignmentSegment> segments =
                verticalAlignment.Segments.Where(segment => !segment.IsCalculated).ToList();
#endif

#if OTHER_DOMAIN_VERSION
            List<ICurve> curves = ShapeBuilder.CreateCurves(segments).ToList();
#endif

            // NaN marks that no curve end has been seen yet; it stays NaN if every curve is null.
            Vector2D vector2D = Vector2D.NaN;
            // Segments and curves are paired by index, so a mismatch in count means at least one
            // segment produced no curve entry and the pairing would be wrong; the whole profile is
            // then dropped and logged.
#if OTHER_DOMAIN_VERSION
            if (segments.Count == curves.Count)
            {
                for (int i = 0; i < segments.Count; ++i)
                {
                    IVerticalAlignmentSegment segment = segments[i];
                    ICurve curve = curves[i];
                    if (curve == null)
                    {
                        continue;
                    }

#if OTHER_DOMAIN_VERSION
                    Vector2D start = new Vector2D(segment.Geometry.StartStation, segment.Geometry.StartElevation);
#endif
                    // Each segment after the first emits a PVI at the end point of the previous
                    // curve, so consecutive segments share one intersection point rather than
                    // emitting both ends.
                    if (!vector2D.IsNaN)
                    {
                        CollectionExtensions.AddIfNotNull(items, CreatePointOfVerticalIntersection(vector2D.X, vector2D.Y));
                    }

                    // When the previous segment's end does not meet this segment's start within
                    // 0.001, a PVI is emitted from the segment geometry itself; this cast assumes
                    // such a segment is a vertical curve segment and throws otherwise.
                    if (!vector2D.AlmostEqual(ref start, 0.001))
                    {
                        CollectionExtensions.AddIfNotNull(items, CreatePointOfVerticalIntersection((IVerticalCurveSegment)segment.Geometry));
                    }

                    // The curve end's Y is taken as the elevation, so the curve is expected to lie
                    // in the station-elevation plane.
#if OTHER_DOMAIN_VERSION
                    IPoint3 point3 = (IPoint3)curve.EndPoint;
#endif
                    vector2D = new Vector2D(point3.GetX(), point3.GetY());

                    if (segment.Geometry is IVerticalLineSegment)
                    {
                        continue;
                    }

                    IVerticalArcSegment verticalArcSegment = segment.Geometry as IVerticalArcSegment;
                    if (verticalArcSegment != null)
                    {
                        CollectionExtensions.AddIfNotNull(items, CreateCircCurve(verticalArcSegment, curve));
                        continue;
                    }

                    IVerticalParabolicArcSegment verticalParabolicArcSegment = segment.Geometry as IVerticalParabolicArcSegment;
                    if (verticalParabolicArcSegment != null)
                    {
                        CollectionExtensions.AddIfNotNull(items, CreateParaCurve(verticalParabolicArcSegment));
                    }
                }
            }
            else
            {
                LandXmlFileExport.Logger.Error("ProfAlign element generation cancelled - invalid geometry detected");
                return null;
            }
#endif

            // Closes the profile with a PVI at the last curve's end point.
            if (!vector2D.IsNaN)
            {
                CollectionExtensions.AddIfNotNull(items, CreatePointOfVerticalIntersection(vector2D.X, vector2D.Y));
            }

            // A profile with no PVIs or curves is not written at all.
            if (items.Count == 0)
            {
                return null;
            }

            // A state of zero is treated as unset and is left out of the XML.
            profAlign.stateSpecified = verticalAlignment.State != 0;
            if (profAlign.stateSpecified)
            {
                profAlign.state = ToStateType(verticalAlignment.State);
            }

            profAlign.Items = items.ToArray();

            LandXml.Profile profile = new LandXml.Profile();
            profile.Items = new object[] { profAlign };
            // The wrapping Profile repeats the alignment's state.
            profile.stateSpecified = profAlign.stateSpecified;
            profile.state = profAlign.state;

            return profile;
        }

        private LandXml.Feature CreateRoadRunnerStringlineLayer(IRoadElement roadElement)
        {
            if (roadElement == null)
            {
                return null;
            }

            LandXml.Feature feature = new LandXml.Feature
            {
                code = Resources.RoadRunnerStringlinesLayerProperty
            };

            List<string> alignmentNames = new List<string>();

            List<LandXml.Property> properties = new List<LandXml.Property>
            {
                new LandXml.Property
                {
                    // An element without a name gets a generated unique id so the layer is still
                    // identifiable.
                    label = "ElementName",
                    value = roadElement.Name.IsNullOrWhiteSpace() ? GetUniqueId() : roadElement.Name
                }
            };

#if OTHER_DOMAIN_VERSION
            if (roadElement.RootCorridor != null)
            {
                string alignmentName = GetOrAddAlignmentName(roadElement.RootCorridor);
                alignmentNames.Add(alignmentName);

                properties.Add(new LandXml.Property
                {
                    label = Resources.CorridorProperty,
                    value = alignmentName
                });
            }
#endif

            // This fixed entry is always written after the corridor entry and before the
            // stringlines.
            properties.Add(new LandXml.Property
            {
                label = "Alignment",
                value = "NoAlignment"
            });

            // Every component's corridor contributes to the feature name, but only visible
            // components are listed as stringlines.
            foreach (IRoadElementComponent roadComponent in roadElement.Components)
            {
#if OTHER_DOMAIN_VERSION
                string alignmentName = GetOrAddAlignmentName(roadComponent.Corridor);
#endif

#if OTHER_DOMAIN_VERSION
                alignmentNames.Add(alignmentName);
#endif

#if OTHER_DOMAIN_VERSION
                if (roadComponent.IsVisible)
                {
                    properties.Add(new LandXml.Property
                    {
                        label = "Stringline",
                        value = alignmentName
                    });
                }
#endif
            }

            feature.Property = properties.ToArray();

            // The feature name is the space-separated list of the root corridor and all component
            // alignment names.
            feature.name = string.Join(" ", alignmentNames);

            return feature;
        }

        private LandXml.Feature CreateRoadRunnerStringlineLayers(ICollection<IRoadElement> roadElements)
        {
            // An empty collection yields no layer rather than an empty parent feature.
            if (roadElements.Count == 0)
            {
                return null;
            }

            LandXml.Feature roadRunnerStringlineLayer = new LandXml.Feature
            {
                code = Resources.RoadRunnerStringlinesLayerProperty
            };

            List<LandXml.Feature> features = new List<LandXml.Feature>();

            roadElements.ForEach(roadElement =>
            {
                LandXml.Feature feature = CreateRoadRunnerStringlineLayer(roadElement);
                if (feature != null)
                {
                    features.Add(feature);
                }
            });

            if (features.Count == 0)
            {
                return null;
            }

            roadRunnerStringlineLayer.Feature1 = features.ToArray();

            return roadRunnerStringlineLayer;
        }

        private ICurve Simplify(ICurve curve)
        {
            if (curve == null)
            {
                return null;
            }

            // A NaN, zero or negative tolerance disables thinning and returns the curve unchanged.
#if OTHER_DOMAIN_VERSION
            double maximalChordTolerance = DataContext.RoadSettings.MaximalChordTolerance;
#endif

#if OTHER_DOMAIN_VERSION
            if (double.IsNaN(maximalChordTolerance) || maximalChordTolerance <= 0.0)
            {
                return curve;
            }
#endif

            LineSegmentStrip lineSegmentStrip = curve as LineSegmentStrip;
            if (lineSegmentStrip != null)
            {
                // Points are thinned by the chord tolerance while the original parameters are
                // kept.
#if OTHER_DOMAIN_VERSION
                return new LineSegmentStrip(Point3.SequenceMaximalChordTolerance(lineSegmentStrip.Points, maximalChordTolerance, 1.0), lineSegmentStrip.Parameters);
#endif
            }

            Polyline polyline = curve as Polyline;
            if (polyline != null)
            {
                Polyline result = new Polyline(polyline.Dimension);
                // Each part of a polyline is simplified on its own, so nested polylines are
                // handled recursively.
                foreach (ICurve curve2 in polyline.Curves)
                {
                    result.Add(Simplify(curve2));
                }
                return result;
            }

            Spline spline = curve as Spline;
            if (spline != null)
            {
                // A spline is replaced by straight segments through its fit points; this happens
                // regardless of the tolerance value.
#if OTHER_DOMAIN_VERSION
                return new LineSegmentStrip(spline.FitPoints, spline.Parameters);
#endif
            }

            return curve;
        }

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Returns a single "station elevation" string in the export's linear unit, with invariant
        /// culture so the decimal separator is always a dot, for example "1250.5 87.25".
        /// </summary>
        private string[] ToPointOfVerticalIntersectionString(double station, double elevation)
        {
#if OTHER_DOMAIN_VERSION
            return new[]
            {
                UnitConverter.Convert(station, LinearUnit).ToString(CultureInfo.InvariantCulture) +
                " " +
                UnitConverter.Convert(elevation, LinearUnit).ToString(CultureInfo.InvariantCulture)
            };
#endif
        }
#endif

        protected LandXml.DocFileRef ToDocFileRef(IScan scan)
        {
            LandXml.DocFileRef result = new LandXml.DocFileRef();
            // A scan without a feature id yields no file reference.
            if (scan.FeatureId.IsNullOrWhiteSpace())
            {
                return null;
            }
#if OTHER_DOMAIN_VERSION
            result.name = ToUniqueName(scan.Name);
#endif
            result.desc = "Scan";
            return result;
        }

        protected IDictionary<string, ILevelInstrumentInfo> LevelInstrumentInfos
        {
            get
            {
                return dbo;
            }
        }

        protected IEnumerable<LandXml.Survey> CreateLevelSurveys()
        {
            List<LandXml.Survey> surveys = new List<LandXml.Survey>();
            // Rejected applications are skipped, and ordering by measured time before grouping
            // keeps each group in measurement order.
#if OTHER_DOMAIN_VERSION
            var sources =
                DataContext.GetFiltered(QueryCache.LevelLineApplications)
                    .Where(
                        application => application.ProcessingState != ProcessingState.Rejected).OrderBy(
                            application => application.MeasuredTime);
#endif
            // Sources are grouped by entity id, so distinct source objects with the same id form
            // one survey group.
#if OTHER_DOMAIN_VERSION
            var lineApplicationsPerSource = sources.GroupBy(application => application.Source,
                EntityIdComparer<IDataSource>.Instance);
#endif
#if OTHER_DOMAIN_VERSION
            foreach (var lineApplicationsInSource in lineApplicationsPerSource)
            {
                var lineApplicationsPerInstrument = lineApplicationsInSource.GroupBy(application => application.LevelInstrumentInfo);
                // One survey is created per source and instrument pair, each with its own running
                // index.
                foreach (var lineApplicationsForInstrument in lineApplicationsPerInstrument)
                {
                    // The index is read before incrementing, so header name and equipment key
                    // share the same number across all surveys in this export.
                    var index = IndexSurvey.ToString(CultureInfo.InvariantCulture);
                    IndexSurvey++;
                    // A source without a name falls back to the generic "Leveling - Hvd" prefix.
                    var headerName = GetSurveyHeaderName((!string.IsNullOrEmpty(lineApplicationsInSource.Key?.Name) ? lineApplicationsInSource.Key.Name + ".Hvd" : "Leveling - Hvd") + index);
                    var equipmentKey = "Leveling - Hvd" + index;
                    // The equipment key is registered once; if an entry with the key already
                    // exists it is kept.
                    LevelInstrumentInfos.TryAdd(equipmentKey, lineApplicationsForInstrument.Key);
                    var survey = new LandXml.Survey
                        {
                            SurveyHeader = new LandXml.SurveyHeader { name = headerName },
                            Equipment = CreateLevelEquipment(equipmentKey, lineApplicationsForInstrument.Key),
                        };

                    // Measurements are processed under the same header name and equipment key used
                    // for the survey, so they match up.
                    ProcessLevelLineApplications(headerName, equipmentKey, lineApplicationsInSource.Key, lineApplicationsForInstrument.Key, lineApplicationsForInstrument);
                    surveys.Add(survey);
                }
            }
#endif
            return surveys;
        }
    }
}
