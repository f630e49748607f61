/*
 * Turns survey entities into KML features. CreateArea converts an area's face into a closed
 * polygon placemark and adds it to linesAndAreas. CreateDataSource builds one folder per data
 * source, with a subfolder per setup, under source. CreateFeature returns a two-point line
 * placemark for a measurement. All three read the shared dataContext, queryCache and schema
 * fields. An inline balloon style and custom data are added only when the entity, or for
 * measurements the end point, has custom attribute definitions or linked images.
 */
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using SharpKml.Dom;
using Area = Alrinor.Sprout.Dom.Features.Area;
using Container = SharpKml.Dom.Container;
using Feature = SharpKml.Dom.Feature;
using FeatureEntity = Alrinor.Sprout.Dom.Features.FeatureEntity;
using Folder = SharpKml.Dom.Folder;
using KmlExtensions = Alrinor.Sprout.Data.Kml.Base.Extensions;
using Placemark = SharpKml.Dom.Placemark;
using Style = SharpKml.Dom.Style;
using Vector = SharpKml.Base.Vector;

namespace Alrinor.Sprout.Data.Kml.Export
{
    internal partial class KmlFileExport : Alrinor.Sprout.Data.Kml.Base.KmlFile
    {
        private void CreateArea(Area area)
        {
            var linearRing = new LinearRing
            {
                Id = ((FeatureEntity)area).FeatureId,
                Coordinates = new CoordinateCollection()
            };
            var extendedArea = new ExtendedArea(area, ((DataContext)dataContext).TransformationSetProvider);

            // The local grid shape takes precedence over the stored geometry; if neither yields a
            // face, the area is skipped without adding any placemark.
            IFace face = extendedArea.LocalGridShape.Value ?? area.Geometry as IFace;
            if (face == null)
            {
                return;
            }

            ICoordinateReferenceSystem coordinateReferenceSystem;
            // Vertices from the local grid shape, and areas with an undefined reference system,
            // are converted with the default reference system; otherwise the area's own system is
            // used.
            if (extendedArea.LocalGridShape.Value != null || area.CoordinateReferenceSystem.IsUndefined())
            {
                coordinateReferenceSystem = CoordinateReferenceSystem.Default;
            }
            else
            {
                coordinateReferenceSystem = area.CoordinateReferenceSystem;
            }

            // Vertices of every boundary are appended in order to the single ring used as the
            // outer boundary.
            foreach (var boundary in face.GetBoundaries())
            {
                foreach (var vertex in ((IContainsVertices)boundary).GetVertices())
                {
                    var position = (IPosition)area.PositionConverter.ToGeodeticPosition(extendedArea.Origin, coordinateReferenceSystem, vertex);
                    // A vertex whose conversion yields null is dropped, so the ring can hold fewer
                    // points than the face has vertices.
                    if (position != null)
                    {
                        // The vector is built as latitude, longitude, then height; the height is
                        // passed through without unit conversion.
                        linearRing.Coordinates.Add(new Vector(
                            position.Latitude.ConvertTo(AngularUnit.Degree),
                            position.Longitude.ConvertTo(AngularUnit.Degree),
                            position.Height));
                    }
                }
            }

            // The ring is closed by repeating its first coordinate only when it holds at least
            // three points; for example, four converted vertices become five coordinates, while
            // one or two points stay unclosed.
            if (linearRing.Coordinates.Count > 2)
            {
                linearRing.Coordinates.Add(linearRing.Coordinates.First());
            }

            var placemark = new Placemark
            {
                Id = ((FeatureEntity)area).FeatureId,
                Geometry = new Polygon
                {
                    Tessellate = false,
                    Extrude = false,
                    OuterBoundary = new OuterBoundary { LinearRing = linearRing }
                },
                StyleUrl = GetOrCreateStyleUri(area, "_Area_"),
                ExtendedData = new ExtendedData()
            };
            // Standard area data is always attached; the custom data below is appended only in the
            // balloon case.
            KmlExtensions.AddRange(placemark.ExtendedData, ((AreaSchema)areaSchema).GetData(area, (DataContext)dataContext));

            if (CustomAttributeSchema.HasDefinitions(area) || ((IQueryCache)queryCache).EntityToImage[(IEntity)area].Count > 0)
            {
                placemark.AddStyle(new Style { Balloon = AreaSchema.GetInlineBalloonStyle(area, queryCache) });
                KmlExtensions.AddRange(placemark.ExtendedData, ((AreaSchema)areaSchema).GetCustomData(area, (DataContext)dataContext));
            }

            ((Container)linesAndAreas).AddFeature(placemark);
        }

        private void CreateDataSource()
        {
            // Null-conditional access yields a null order when project or coordinate settings are
            // missing, and GetValueOrDefault then falls back to the enum's default value.
            var coordinateOrder = ((DataContext)dataContext).ProjectSettings?.CoordinateSystemSettings?.CoordinateOrder;
            var order = coordinateOrder.GetValueOrDefault();

            foreach (var dataSource in ((IQueryCache)queryCache).DataSources)
            {
                // A data source with no setups left after filtering is skipped, so it gets no
                // schema and no folder.
                var setups = ((DataContext)dataContext).GetFiltered<SetupEntity>(((IQueryCache)queryCache).DataSourceToSetups[dataSource]).ToList();
                if (setups.Count == 0)
                {
                    continue;
                }

                // A new schema is created for each data source that has setups, stored in the
                // shared field and added to the document before the folder data is read from it.
                dataSourceSchema = new DataSourceSchema((string)path);
                document.AddSchema(((DataSourceSchema)dataSourceSchema).Schema);

                Folder folder = CreateFolder(dataSource.Name, entityRepresentationProvider.GetEntityRepresentation(dataSource).ImageKey);
                folder.ExtendedData = new ExtendedData();
                KmlExtensions.AddRange(folder.ExtendedData, ((DataSourceSchema)dataSourceSchema).GetData(dataSource, entityRepresentationProvider, queryCache));
                folder.AddStyle(new Style { Balloon = BalloonStyleSchema.CreateBalloonStyle() });

                // Setups appear in the folder in ascending start-time order.
                foreach (var setup in setups.OrderBy(s => s.StartTime))
                {
                    var representation = entityRepresentationProvider.GetEntityRepresentation(setup);
                    Folder setupFolder = CreateFolder(representation.Label, representation.ImageKey);
                    // Both calls receive the same setup through 'as' casts, so each gets null when
                    // the setup is not of its type; the GNSS call also passes false.
                    CreateSetupFeatures(setup as ITPSInstrumentSetup, setupFolder, order);
                    CreateSetupFeatures(setup as IGNSSInstrumentSetup, setupFolder, order, false);
                    folder.AddFeature(setupFolder);
                }

                source.AddFeature(folder);
            }
        }

        /// <summary>
        /// Returns null when either endpoint, or the vector derived from it, is missing, so callers
        /// receive no feature for such measurements.
        /// </summary>
        private Feature CreateFeature(IMeasurement measurement)
        {
            var coordinateOrder = ((DataContext)dataContext).ProjectSettings?.CoordinateSystemSettings?.CoordinateOrder;
            var order = coordinateOrder.GetValueOrDefault();

            ITechnicalPoint startPoint = measurement.StartPoint;
            ITechnicalPoint endPoint = measurement.EndPoint;
            if (startPoint == null || endPoint == null)
            {
                return null;
            }

            Vector start = dataContext.ToVector(startPoint);
            Vector end = dataContext.ToVector(endPoint);
            if (start == null || end == null)
            {
                return null;
            }

            var representation = entityRepresentationProvider.GetEntityRepresentation(measurement);
            var lineString = new LineString
            {
                Id = representation.Label,
                Coordinates = new CoordinateCollection()
            };
            lineString.Coordinates.Add(start);
            lineString.Coordinates.Add(end);

            var placemark = new Placemark
            {
                Id = representation.Label,
                Geometry = lineString,
                StyleUrl = GetOrCreateStyleUri(measurement, representation.ImageKey),
                ExtendedData = new ExtendedData()
            };

            // The balloon decision checks the measurement's end point, not the measurement itself.
            bool hasBalloon = CustomAttributeSchema.HasDefinitions(endPoint) || ((IQueryCache)queryCache).EntityToImage[(IEntity)endPoint].Count > 0;

            // A TPS measurement is handled first and returns early, so the GNSS branch is only
            // reached for other measurement types.
            var tpsMeasurement = measurement as ITPSMeasurement;
            if (tpsMeasurement != null)
            {
                KmlExtensions.AddRange(placemark.ExtendedData, ((TPSMeasurementSchema)tpsMeasurementSchema).GetData(tpsMeasurement, (DataContext)dataContext));
                if (hasBalloon)
                {
                    placemark.AddStyle(new Style { Balloon = TPSMeasurementSchema.GetInlineBalloonStyle(tpsMeasurement, queryCache, order) });
                    KmlExtensions.AddRange(placemark.ExtendedData, ((TPSMeasurementSchema)tpsMeasurementSchema).GetCustomData(tpsMeasurement, (DataContext)dataContext));
                }
                return placemark;
            }

            var gnssBaseline = measurement as IGNSSBaseline;
            if (gnssBaseline != null)
            {
                KmlExtensions.AddRange(placemark.ExtendedData, ((GNSSBaselineSchema)gnssBaselineSchema).GetData(gnssBaseline, (DataContext)dataContext));
                if (hasBalloon)
                {
                    placemark.AddStyle(new Style { Balloon = GNSSBaselineSchema.GetInlineBalloonStyle(gnssBaseline, queryCache, order) });
                    KmlExtensions.AddRange(placemark.ExtendedData, ((GNSSBaselineSchema)gnssBaselineSchema).GetCustomData(gnssBaseline, (DataContext)dataContext));
                }
            }

            // A measurement that is neither TPS nor GNSS still returns a placemark with its
            // geometry and style but empty extended data.
            return placemark;
        }
    }
}
