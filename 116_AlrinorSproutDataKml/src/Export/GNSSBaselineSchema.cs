/*
 * Builds the KML pieces for exporting one GNSS baseline, keyed to the technical point at the
 * baseline's target end. GetSchemaData fills a SchemaData row with label, icon path, observation
 * deltas, antenna height, local and WGS84 positions, standard deviations and code fields.
 * GetCustomData adds Data entries for that point's code attributes and linked images. Two balloon
 * styles render HTML for those fields. The shared one has a fixed ID and the shared category
 * layout. The inline one extends that layout with the point's own code attributes and image
 * categories. The schema and path fields supply the schema ID and the export root for icon and
 * image paths.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web.UI;
using Alrinor.Sprout.Data.Kml.Assets;
using Alrinor.Sprout.Data.Kml.Base;
using Alrinor.Sprout.Data.Kml.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using SharpKml.Base;
using SharpKml.Dom;

namespace Alrinor.Sprout.Data.Kml.Export
{
    /// <summary>
    /// Exports one baseline type against a single schema, with files placed under a root path;
    /// instance members need both fields, while the balloon-style helpers are static.
    /// </summary>
    internal sealed class GNSSBaselineSchema
    {
        private static readonly string gnssBaselineBallonStyleId;
        private static readonly string gnssBaselineType;
        private static readonly string gnssBaselineTypeId;

        /// <summary>
        /// Schema whose Id becomes the relative SchemaUrl written into every SchemaData this
        /// instance produces.
        /// </summary>
        private readonly Schema schema;
        /// <summary>
        /// Export root under which the icon and image category folders are combined.
        /// </summary>
        private readonly string path;

        internal static string GNSSBaselineBallonStyleId => gnssBaselineBallonStyleId;
        internal static string GNSSBaselineType => gnssBaselineType;
        internal static string GNSSBaselineTypeId => gnssBaselineTypeId;

        internal Schema Schema => schema;
        internal string SchemaUrl => schema.Id;

        /// <summary>
        /// Builds a balloon for one baseline, with no ID, whose layout includes that baseline's
        /// code attributes and images. The text is null when the baseline has no target technical
        /// point.
        /// </summary>
        internal static BalloonStyle GetInlineBalloonStyle(IGNSSBaseline gnssBaseline, IQueryCache querycache, CoordinateOrder coordinateOrder)
        {
            var balloonStyle = new BalloonStyle();
            balloonStyle.Text = GetInlineBalloonStyleText(gnssBaseline, querycache, coordinateOrder);
            return balloonStyle;
        }

        /// <summary>
        /// Builds the one balloon style meant to be referenced by ID from many placemarks. Its
        /// background is opaque gray, with all three colour channels at 0xa2.
        /// </summary>
        internal static BalloonStyle GetSharedBalloonStyle(CoordinateOrder coordinateOrder)
        {
            var balloonStyle = new BalloonStyle();
            balloonStyle.Id = GNSSBaselineBallonStyleId;
            balloonStyle.BackgroundColor = new Color32(255, 0xa2, 0xa2, 0xa2);
            balloonStyle.Text = GetSharedBalloonStyleText(coordinateOrder);
            return balloonStyle;
        }

        /// <summary>
        /// Returns extra Data entries for the target point: one per attribute of its first code
        /// instance, then whatever each linked image contributes. Yields an empty sequence when
        /// there is no target point, and an empty list when the point has neither attributes nor
        /// images.
        /// </summary>
        internal IEnumerable<SharpKml.Dom.Data> GetCustomData(IGNSSBaseline gnssBaseline, DataContext dataContext)
        {
            var queryCache = dataContext.QueryCache;
            var point = gnssBaseline.TargetTechnicalPoint();

            if (point == null)
            {
                return Enumerable.Empty<SharpKml.Dom.Data>();
            }

            var customData = new List<SharpKml.Dom.Data>();

            // Only the first code instance is read; later instances on the same point contribute
            // nothing. The Any check yields null for an empty or missing collection.
            var data = point.AbstractPoint?.CodeInstances?.Any() == true
                ? point.AbstractPoint?.CodeInstances?.FirstOrDefault()?.Attributes
                : null;
            if (data != null)
            {
                // Each name gets the code-attribute prefix so it matches the property definitions
                // added in GetInlineBalloonStyleText. The raw key stays as the display name, and a
                // null value gives a null Value.
                customData.AddRange(data.Select(codeAttribute => new SharpKml.Dom.Data
                {
                    Name = KmlFields.SimpleFieldCodeAttribute + codeAttribute.Key,
                    DisplayName = codeAttribute.Key,
                    Value = codeAttribute.Value?.ToString()
                }));
            }

            // Image files are referenced relative to the images folder under the export root.
            var imagePath = Path.Combine(path, Resources.Category_Images);

            // The cache is indexed by the point cast to IEntity. ToList takes a snapshot before
            // images create their data, and images that return null are skipped, not added.
            foreach (var dataOfImage in queryCache
                .EntityToImage[(IEntity)point]
                .ToList()
                .Select(image => image.CreateData(imagePath, dataContext))
                .Where(imageData => imageData != null))
            {
                customData.AddRange(dataOfImage);
            }

            return customData;
        }

        /// <summary>
        /// Fills one schema row for the baseline in the same field order as the balloon categories.
        /// Argument and settings checks run before the target-point check. So a null baseline, null
        /// context, missing unit settings or missing representation provider throws even where the
        /// result would otherwise be null.
        /// </summary>
        internal SchemaData GetSchemaData(IGNSSBaseline gnssBaseline, DataContext dataContext)
        {
            if (gnssBaseline == null)
            {
                throw new System.ArgumentNullException("gnssBaseline");
            }

            if (dataContext == null)
            {
                throw new System.ArgumentNullException("dataContext");
            }

            var unitSettings = dataContext.ProjectSettings.UnitSettings;
            if (unitSettings == null)
            {
                throw new System.ArgumentException("Unit settings are not available.");
            }

            var entityRepresentationProvider = dataContext.EntityRepresentationProvider;
            if (entityRepresentationProvider == null)
            {
                throw new System.ArgumentException(Localization.ENTITYREPRESENTATIONPROVIDER_IS_NULL);
            }

            // Without a target technical point there is nothing to describe, so no row is produced
            // and the caller gets null.
            var point = gnssBaseline.TargetTechnicalPoint();
            if (point == null)
            {
                return null;
            }
            var entityRepresentation = entityRepresentationProvider.GetRepresentation(gnssBaseline);
            // The schema ID is used as a relative URI, so it must be a valid relative reference or
            // the Uri constructor throws.
            var schemaData = new SchemaData { SchemaUrl = new System.Uri(SchemaUrl, System.UriKind.Relative) };

            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldLabel,
                Text = entityRepresentation.Label
            });

            // The icon is resolved from the representation's image key, then made relative to the
            // icons folder under the export root.
            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldImageKey,
                Text = AssetsProvider.GetRelativeIconPath(
                    Path.Combine(path, Resources.Category_Icons),
                    Utilities.GetIcon(entityRepresentation.ImageKey))
            });

            // Point ID is the target end of the baseline, while the from-station further down is
            // the source end.
            schemaData.AddData(new SimpleData { Name = KmlFields.SimpleFieldPointId, Text = gnssBaseline.TargetPointId() });

            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldPointRole,
                Text = EnumTranslationProvider.GetTranslation(point.PointRole)
            });

            var date = gnssBaseline.DateTime;
            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldDateTime,
                Text = FormatHelper.AsDateTime(date)
            });

            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldLayer,
                Text = Resources.ExtendedData_Name_GNSSObservations
            });

            schemaData.AddData(new SimpleData { Name = KmlFields.SimpleFieldFromStationId, Text = gnssBaseline.SourcePointId() });

            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldDeltaX,
                Text = FormatHelper.AsDistance(gnssBaseline.DX, unitSettings)
            });

            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldDeltaY,
                Text = FormatHelper.AsDistance(gnssBaseline.DY, unitSettings)
            });

            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldDeltaZ,
                Text = FormatHelper.AsDistance(gnssBaseline.DZ, unitSettings)
            });

            // Slope distance is computed from the baseline by CalculateLength rather than read
            // from a stored field.
            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldSlopeDistance,
                Text = FormatHelper.AsDistance(gnssBaseline.CalculateLength(), unitSettings)
            });

            // Antenna height comes from the instrument setup at the target end. With no setup, NaN
            // is formatted in its place, and NaN is also passed as the fallback to
            // TrueVerticalAntennaHeight.
            var setup = (IGNSSInstrumentSetup)gnssBaseline.TargetGNSSInstrumentSetup();
            var VAntennaHeight = (setup != null) ? setup.TrueVerticalAntennaHeight(double.NaN) : double.NaN;
            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldAntennaHeight,
                Text = FormatHelper.AsDistance(VAntennaHeight, unitSettings)
            });

            // SystemUsed is translated as a flags value, so a baseline using several satellite
            // systems gets one combined text.
            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldGnssType,
                Text = EnumTranslationProvider.GetFlagsTranslation(gnssBaseline.SystemUsed)
            });

            // One ExtendedPosition supplies all the local-grid, height and WGS84 values below. It
            // is built from the target point and the context's ordinate and transformation-set
            // providers.
            var extendedPosition = new ExtendedPosition(
                point,
                dataContext.OrdinateProvider,
                dataContext.TransformationSetProvider);

            // Easting is taken from the grid position's Y and northing from its X. A missing grid
            // position gives NaN for both.
            var localGridPosition = extendedPosition.LocalGridPosition;
            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldEasting,
                Text = FormatHelper.AsDistance(localGridPosition != null ? localGridPosition.Y : double.NaN, unitSettings)
            });

            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldNorthing,
                Text = FormatHelper.AsDistance(localGridPosition != null ? localGridPosition.X : double.NaN, unitSettings)
            });

            var orthometricHeight = extendedPosition.OrthometricHeight;
            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldOrthometricHeight,
                Text = FormatHelper.AsDistance(orthometricHeight, unitSettings)
            });

            var ellipsoidalHeight = extendedPosition.EllipsoidalHeight;
            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldEllipsoidalHeight,
                Text = FormatHelper.AsDistance(ellipsoidalHeight, unitSettings)
            });

            var geoidSeparation = extendedPosition.GeoidSeparation;
            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldGeoidSeparation,
                Text = FormatHelper.AsDistance(geoidSeparation, unitSettings)
            });

            // Latitude is read from X and longitude from Y of the WGS84 position. Height is read
            // from Z. All three fall back to NaN when that position is null.
            var wgs84EllipsoidalPosition = extendedPosition.WGS84EllipsoidalPosition;
            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldWGS84Latitude,
                Text = FormatHelper.AsLatitude(
                    wgs84EllipsoidalPosition != null ? wgs84EllipsoidalPosition.X : double.NaN,
                    unitSettings,
                    true,
                    true)
            });

            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldWGS84Longitude,
                Text = FormatHelper.AsLongitude(
                    wgs84EllipsoidalPosition != null ? wgs84EllipsoidalPosition.Y : double.NaN,
                    unitSettings,
                    true,
                    true)
            });

            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldWGS84Height,
                Text = FormatHelper.AsDistance(wgs84EllipsoidalPosition != null ? wgs84EllipsoidalPosition.Z : double.NaN, unitSettings)
            });

            // The sigmas start as NaN and are only overwritten when the baseline has quality data.
            // ComputeStandardDeviations receives them by ref and may still leave some at NaN.
            double sigmaX = double.NaN, sigmaY = double.NaN, sigmaZ = double.NaN;
            var quality = gnssBaseline.Quality;
            if (quality != null)
            {
                quality.ComputeStandardDeviations(ref sigmaX, ref sigmaY, ref sigmaZ);
            }

            // The standard deviations are formatted with the distance precision directly through
            // FastConvert, not through FormatHelper.AsDistance, and any that remain NaN become the
            // empty string.
            var precision = unitSettings.DistanceUnitPrecision;

            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldSdX,
                Text = double.IsNaN(sigmaX) ? Resources.EmptyString : Math.FastConvert.ToString(sigmaX, precision)
            });
            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldSdY,
                Text = double.IsNaN(sigmaY) ? Resources.EmptyString : Math.FastConvert.ToString(sigmaY, precision)
            });
            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldSdZ,
                Text = double.IsNaN(sigmaZ) ? Resources.EmptyString : Math.FastConvert.ToString(sigmaZ, precision)
            });

            // Code and group stay null unless TryGetCodeInfo succeeds. Without a code, the code
            // field shows the NoCode text and the description and group fields are empty.
            ICode code = null;
            ICodeGroup codeGroup = null;
            CodeInfo codeInfo;
            if (point.TryGetCodeInfo(dataContext, out codeInfo))
            {
                code = codeInfo.Code;
                codeGroup = codeInfo.CodeGroup;
            }

            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldCode,
                Text = code != null ? code.Name : Resources.NoCode
            });

            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldCodeDescription,
                Text = code != null ? code.Description : Resources.EmptyString
            });

            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldCodeGroup,
                Text = codeGroup != null ? codeGroup.Name : Resources.EmptyString
            });

            return schemaData;
        }

        /// <summary>
        /// Renders the HTML balloon text for one baseline. The head comes first, then the body with
        /// the entity representation and every property category in order. Returns null when there
        /// is no target technical point, matching GetSchemaData and GetCustomData.
        /// </summary>
        private static string GetInlineBalloonStyleText(IGNSSBaseline gnssBaseline, IQueryCache queryCache, CoordinateOrder coordinateOrder)
        {
            var point = gnssBaseline.TargetTechnicalPoint();

            if (point == null)
            {
                return null;
            }

            using (var writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                using (var tagWriter = new HtmlTextWriter(writer))
                {
                    tagWriter.RenderBeginTag(HtmlTextWriterTag.Head);

                    tagWriter.RenderBeginTag(HtmlTextWriterTag.Style);

                    tagWriter.AddEmbeddedStyle("<![CDATA[");

                    tagWriter.RenderEndTag();

                    tagWriter.RenderEndTag();

                    tagWriter.RenderBeginTag(HtmlTextWriterTag.Body);

                    tagWriter.AddEntityRepresentation(GNSSBaselineType, KmlFields.SimpleFieldImageKey, KmlFields.SimpleFieldLabel);

                    // ToList gives a fresh, mutable copy of the shared categories. Adding rows to
                    // the code category and appending image categories therefore changes only this
                    // balloon.
                    var propertyCategories = GetSharedPropertyCategories(coordinateOrder).ToList();

                    var data = point.AbstractPoint?.CodeInstances?.Any() == true
                        ? point.AbstractPoint?.CodeInstances?.FirstOrDefault()?.Attributes
                        : null;
                    // The code category is found by its resource name. If none matches, the
                    // point's code attributes are silently left out of the balloon.
                    var codeCategory = propertyCategories.FirstOrDefault(x => x.Name == Resources.Category_Name_Code);
                    // Rows are added only when the first code instance has at least one attribute;
                    // an empty dictionary behaves like no code instance at all.
                    if (data != null && data.Count > 0)
                    {
                        if (codeCategory != null)
                        {
                            foreach (var attribute in data)
                            {
                                // TryAddPropertyDefinition is used for every attribute key. The
                                // names carry the same prefix that GetCustomData gives its Data
                                // entries, so each row points at a value emitted there.
                                // IgnoreOwnerType is set on each of these rows.
                                codeCategory.TryAddPropertyDefinition(new PropertyDefinition(
                                    KmlFields.SimpleFieldCodeAttribute +
                                        attribute.Key,
                                    new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left"))
                                { IgnoreOwnerType = true });
                            }
                        }
                    }

                    // Each image linked to the point adds its own category after the six shared
                    // ones. It uses the same IEntity-keyed cache lookup as GetCustomData, so the
                    // two stay in step.
                    var images = queryCache.EntityToImage[(IEntity)point].ToList();
                    if (images.Count > 0)
                    {
                        propertyCategories.AddRange(images.Select(image => image.CreatePropertyCategory(GNSSBaselineType)));
                    }

                    // Categories are written in list order: the shared six first, then image
                    // categories in the order the cache returned them.
                    foreach (var category in propertyCategories)
                    {
                        tagWriter.AddPropertyCategory(category);
                    }

                    tagWriter.RenderEndTag();
                }

                return writer.ToString();
            }
        }

        /// <summary>
        /// Renders the balloon text shared by all baselines. It has the same head and body skeleton
        /// as the inline version, but only the fixed categories, since it has no baseline to draw
        /// attributes or images from.
        /// </summary>
        private static string GetSharedBalloonStyleText(CoordinateOrder coordinateOrder)
        {
            using (var writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                using (var tagWriter = new HtmlTextWriter(writer))
                {
                    tagWriter.RenderBeginTag(HtmlTextWriterTag.Head);

                    tagWriter.RenderBeginTag(HtmlTextWriterTag.Style);

                    tagWriter.AddEmbeddedStyle("<![CDATA[");

                    tagWriter.RenderEndTag();

                    tagWriter.RenderEndTag();

                    tagWriter.RenderBeginTag(HtmlTextWriterTag.Body);

                    tagWriter.AddEntityRepresentation(GNSSBaselineType, KmlFields.SimpleFieldImageKey, KmlFields.SimpleFieldLabel);

                    foreach (var category in GetSharedPropertyCategories(coordinateOrder))
                    {
                        tagWriter.AddPropertyCategory(category);
                    }

                    tagWriter.RenderEndTag();
                }

                return writer.ToString();
            }
        }

        /// <summary>
        /// Builds a new list of six categories on each call: point, observation, local position,
        /// WGS84 position, code and observation quality. Every row is left-aligned and owned by the
        /// baseline type. Field names match those written by GetSchemaData.
        /// </summary>
        private static IEnumerable<PropertyCategory> GetSharedPropertyCategories(CoordinateOrder coordinateOrder)
        {
            // In the local-position category only the first two rows depend on the coordinate
            // order. EastingNorthingHeight gives Easting then Northing, and any other value gives
            // Northing then Easting; the three height rows follow in fixed order.
            return new List<PropertyCategory>
            {
                new PropertyCategory(Resources.Category_Name_Point, GNSSBaselineType, new List<PropertyDefinition>
                {
                    new PropertyDefinition(KmlFields.SimpleFieldPointId, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                    new PropertyDefinition(KmlFields.SimpleFieldPointRole, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                    new PropertyDefinition(KmlFields.SimpleFieldDateTime, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                    new PropertyDefinition(KmlFields.SimpleFieldLayer, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left"))
                }),
                new PropertyCategory(Resources.Category_Name_Observation, GNSSBaselineType, new List<PropertyDefinition>
                {
                    new PropertyDefinition(KmlFields.SimpleFieldFromStationId, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                    new PropertyDefinition(KmlFields.SimpleFieldDeltaX, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                    new PropertyDefinition(KmlFields.SimpleFieldDeltaY, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                    new PropertyDefinition(KmlFields.SimpleFieldDeltaZ, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                    new PropertyDefinition(KmlFields.SimpleFieldSlopeDistance, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                    new PropertyDefinition(KmlFields.SimpleFieldAntennaHeight, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                    new PropertyDefinition(KmlFields.SimpleFieldGnssType, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left"))
                }),
                new PropertyCategory(Resources.Category_Name_LocalPosition, GNSSBaselineType, new List<PropertyDefinition>
                {
                    coordinateOrder == CoordinateOrder.EastingNorthingHeight
                        ? new PropertyDefinition(KmlFields.SimpleFieldEasting, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left"))
                        : new PropertyDefinition(KmlFields.SimpleFieldNorthing, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                    coordinateOrder == CoordinateOrder.EastingNorthingHeight
                        ? new PropertyDefinition(KmlFields.SimpleFieldNorthing, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left"))
                        : new PropertyDefinition(KmlFields.SimpleFieldEasting, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                    new PropertyDefinition(KmlFields.SimpleFieldOrthometricHeight, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                    new PropertyDefinition(KmlFields.SimpleFieldEllipsoidalHeight, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                    new PropertyDefinition(KmlFields.SimpleFieldGeoidSeparation, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left"))
                }),
                new PropertyCategory(Resources.Category_Name_WGS84Position, GNSSBaselineType, new List<PropertyDefinition>
                {
                    new PropertyDefinition(KmlFields.SimpleFieldWGS84Latitude, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                    new PropertyDefinition(KmlFields.SimpleFieldWGS84Longitude, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                    new PropertyDefinition(KmlFields.SimpleFieldWGS84Height, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left"))
                }),
                new PropertyCategory(Resources.Category_Name_Code, GNSSBaselineType, new List<PropertyDefinition>
                {
                    new PropertyDefinition(KmlFields.SimpleFieldCode, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                    new PropertyDefinition(KmlFields.SimpleFieldCodeDescription, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                    new PropertyDefinition(KmlFields.SimpleFieldCodeGroup, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left"))
                }),
                new PropertyCategory(Resources.Category_Name_ObservationQuality, GNSSBaselineType, new List<PropertyDefinition>
                {
                    new PropertyDefinition(KmlFields.SimpleFieldSdX, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                    new PropertyDefinition(KmlFields.SimpleFieldSdY, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                    new PropertyDefinition(KmlFields.SimpleFieldSdZ, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left"))
                })
            };
        }
    }
}
