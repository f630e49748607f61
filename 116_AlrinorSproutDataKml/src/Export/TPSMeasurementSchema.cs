/*
 * Turns one total-station measurement into KML content for its target point: text field values
 * keyed by a schema, extra untyped data for code attributes and images, and HTML balloon styles
 * that lay those fields out in categories. GetSchemaData and GetCustomData read the target point
 * through the data context and format every value with the project's unit settings.
 * GetSharedBalloonStyle builds one reusable, id-bearing style from fixed categories.
 * GetInlineBalloonStyle builds per-measurement HTML that also lists the point's first code
 * instance attributes and its images. Both balloon texts take their layout from
 * GetSharedPropertyCategories, whose row names match the SimpleData names written by
 * GetSchemaData, so the rows and the values line up by name.
 */
namespace Alrinor.Sprout.Data.Kml.Export
{
    using Alrinor.Sprout.Data.Kml.Assets;
    using Alrinor.Sprout.Data.Kml.Base;
    using Alrinor.Sprout.Data.Kml.Properties;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace;
    using SharpKml.Base;
    using SharpKml.Dom;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Web.UI;

    /// <summary>
    /// Instance methods depend on the readonly path field, which is the base folder for image and
    /// icon paths, and on the schema field, whose Id becomes every SchemaData's SchemaUrl. The
    /// static members use only their arguments.
    /// </summary>
    internal sealed class TPSMeasurementSchema
    {
        /// <summary>
        /// nameof yields the property's own name, so the id is the literal text
        /// TPSMeasurementBallonStyleId. The shared balloon style is given this id, and anything
        /// that refers to that style must use the same string.
        /// </summary>
        internal static string TPSMeasurementBallonStyleId
        {
            get => nameof(TPSMeasurementBallonStyleId);
        }

        /// <summary>
        /// This is the owner-type string passed to every PropertyCategory and to
        /// AddEntityRepresentation, and it ties the balloon layout to this measurement kind. Like
        /// the id above, its value is the property name itself.
        /// </summary>
        internal static string TPSMeasurementType
        {
            get => nameof(TPSMeasurementType);
        }

        internal static string TPSMeasurementTypeId
        {
            get => nameof(TPSMeasurementTypeId);
        }

        internal SharpKml.Dom.Schema Schema
        {
            get => this.schema;
        }

        /// <summary>
        /// SchemaData objects built here carry this Id as a relative URI, so the Id must form a
        /// valid relative URI string; otherwise new Uri throws UriFormatException.
        /// </summary>
        internal string SchemaUrl
        {
            get => this.schema.Id;
        }

        /// <summary>
        /// This is the per-measurement balloon, so no id is set. Both object arguments are cast
        /// inside the text builder, to IMeasurement and IQueryCache, and a wrong type throws
        /// InvalidCastException. When the measurement has no target point, Text stays null.
        /// </summary>
        internal static BalloonStyle GetInlineBalloonStyle(object tpsMeasurement, object querycache, CoordinateOrder coordinateOrder)
        {
            var balloonStyle = new BalloonStyle();
            balloonStyle.Text = GetInlineBalloonStyleText(tpsMeasurement, querycache, coordinateOrder);

            return balloonStyle;
        }

        /// <summary>
        /// This balloon is meant to be reused by many placemarks, so it gets the fixed id that lets
        /// them reference it. Its text holds only the fixed categories, without per-point code
        /// attributes or images.
        /// </summary>
        internal static BalloonStyle GetSharedBalloonStyle(CoordinateOrder coordinateOrder)
        {
            var balloonStyle = new BalloonStyle();
            balloonStyle.Id = TPSMeasurementBallonStyleId;
            balloonStyle.BackgroundColor = new Color32(255, 162, 162, 162);

            balloonStyle.Text = GetSharedBalloonStyleText(coordinateOrder);
            return balloonStyle;
        }

        /// <summary>
        /// Yields untyped Data entries that add to the schema fields: first one entry per attribute
        /// of the target point's first code instance, then whatever each linked image produces. It
        /// returns an empty sequence, not null, when there is no target point.
        /// </summary>
        internal IEnumerable<Data> GetCustomData(ITPSMeasurement tpsMeasurement, DataContext dataContext)
        {
            var queryCache = dataContext.QueryCache;
            // Everything exported here describes the measured target point, not the station the
            // measurement was taken from.
            var target = tpsMeasurement.TargetTechnicalPoint();
            if (target == null) return Enumerable.Empty<Data>();

            var data = new List<Data>();

            var ap = target.AbstractPoint;

            // Only the first code instance counts, so attributes of any further instances are not
            // exported. codeAttributes stays null when the point has no abstract point or no code
            // instances.
            IDictionary<string, object> codeAttributes = null;
            if (ap?.CodeInstances != null &&
                ap.CodeInstances.Any())
            {
                var attFirst = ap.CodeInstances.FirstOrDefault();
                if (attFirst != null)
                {
                    codeAttributes =
                        attFirst.Attributes;
                }
            }

            if (codeAttributes != null)
            {
                // Each name gets the SimpleFieldCodeAttribute prefix, the same prefix the inline
                // balloon uses for its rows, so each value meets its row by name. For example, a
                // key Material becomes the prefix followed by Material, with display name
                // Material. A null attribute value gives a null Value.
                data.AddRange(codeAttributes.Select(codeAttribute => new Data
                {
                    Name = KmlFields.SimpleFieldCodeAttribute + codeAttribute.Key,
                    DisplayName = codeAttribute.Key,
                    Value = codeAttribute.Value?.ToString(),
                }));
            }

            // These are the images linked to the target point in the query cache. ToList
            // materialises them before the lazy Select below.
            var images = queryCache.EntityToImage[target].ToList();

            // Each image's entries are created with paths under the images category folder beneath
            // path. The Select is lazy, so CreateData runs only as the foreach enumerates it, and
            // null results are filtered out there.
            var imagesData = images.Select(image =>
                Alrinor.Sprout.Data.Kml.Base.Extensions.CreateData(image,
                    Path.Combine(this.path, Resources.Category_Images),
                        dataContext));

            // Each item is one image's whole collection of Data entries, and AddRange appends them
            // after the code attribute entries.
            foreach (var date in imagesData.Where(imageData => imageData != null))
            {
                data.AddRange(date);
            }

            return data;
        }

        /// <summary>
        /// Builds the typed field values for one measurement, with every value already formatted as
        /// text. It throws ArgumentNullException for a null measurement or data context, and
        /// ArgumentException when the unit settings or the representation provider are missing. It
        /// returns null, having written nothing, when the measurement has no target point, so
        /// callers must handle a null result.
        /// </summary>
        internal SchemaData GetSchemaData(ITPSMeasurement tpsMeasurement, DataContext dataContext)
        {
            if (tpsMeasurement == null)
                throw new ArgumentNullException(nameof(tpsMeasurement));

            IUnitSettings unitSettings = null;

            if (dataContext != null)
            {
                unitSettings = dataContext.ProjectSettings.UnitSettings;
            }
            else
            {
                throw new ArgumentNullException(nameof(dataContext));
            }

            if (unitSettings == null)
                throw new ArgumentException(nameof(dataContext));

            var provider = dataContext.EntityRepresentationProvider;

            if (provider == null)
                throw new ArgumentException(nameof(dataContext));

            var targetPoint =
                tpsMeasurement.TargetTechnicalPoint();

            if (targetPoint == null)
                return null;

            // The label and image key from this representation feed the balloon header that
            // AddEntityRepresentation binds to those two fields.
            EntityRepresentation entityRepresentation = provider.GetRepresentation(tpsMeasurement);

            // The relative URI built from the schema Id ties these values to the fields the schema
            // declares.
            var schemaData = new SchemaData
            {
                SchemaUrl = new Uri(this.SchemaUrl, UriKind.Relative)
            };

            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldLabel,
                Text = entityRepresentation.Label
            });

            // The icon path is made relative to the icons category folder under path and is
            // resolved from the representation's image key.
            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldImageKey,
                Text = AssetsProvider.GetRelativeIconPath(
                    Path.Combine(this.path, Resources.Category_Icons),
                    entityRepresentation.ImageKey.GetIcon())
            });

            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldPointId,
                Text = tpsMeasurement.TargetPointId()
            });

            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldPointRole,
                Text = EnumTranslationProvider.GetTranslation(targetPoint.PointRole)
            });

            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldDateTime,
                Text = FormatHelper.AsDateTime(tpsMeasurement.DateTime)
            });

            // Layer is the fixed observations resource text, the same for every measurement.
            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldLayer,
                Text = Resources.ExtendedData_Name_TPSObservations,
            });

            // FromStationId is the measurement's source point, while PointId above is its target.
            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldFromStationId,
                Text = tpsMeasurement.SourcePointId()
            });

            // Both angles are formatted through the unit settings, and the third argument is true
            // for each.
            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldHzRaw,
                Text = FormatHelper.AsAngle(tpsMeasurement.HorizontalAngle, unitSettings, true),
            });

            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldVerticalAngle,
                Text = FormatHelper.AsAngle(tpsMeasurement.VerticalAngle, unitSettings, true),
            });

            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldSlopeDistance,
                Text = tpsMeasurement.SlopeDistance.AsDistance(unitSettings),
            });

            double heightDifference =
                tpsMeasurement.HeightDifference();
            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldHeightDifference,
                Text = heightDifference.AsDistance(unitSettings)
            });

            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldHorizontalDistance,
                Text = tpsMeasurement.HorizontalDistance.AsDistance(unitSettings),
            });

            // Reflector height and reflector constant come from extension helpers on the
            // measurement, not from its properties.
            var reflectorHeight = tpsMeasurement.ReflectorHeight();
            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldTargetHeight,
                Text = reflectorHeight.AsDistance(unitSettings)
            });

            var reflector = tpsMeasurement.Reflector();
            // Only an ITPSReflector has a name. Any other reflector, including null, is shown as
            // Resources.None.
            var reflectorName = reflector is ITPSReflector tpsReflector ? tpsReflector.Name : Resources.None;
            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldTargetType,
                Text = reflectorName
            });

            var reflectorConstant =
                tpsMeasurement.ReflectorConstant();

            // Unlike the other distances, this one ignores the unit settings: it is always shown
            // in millimetres with two decimals.
            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldTargetConstant,
                Text = reflectorConstant.AsDistance(LinearUnit.Millimeter, 2)
            });

            // With no offset, all three offset values become NaN. NaN is the marker used
            // throughout for a missing number and is handed to AsDistance unchanged.
            var offset = tpsMeasurement.Offset;

            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldOffsetCross,
                Text = (offset != null ? offset.Right : double.NaN).AsDistance(unitSettings)
            });

            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldOffsetHeight,
                Text = (offset != null ? offset.Up : double.NaN).AsDistance(unitSettings)
            });

            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldOffsetLength,
                Text = (offset != null ? offset.Length : double.NaN).AsDistance(unitSettings)
            });

            // A correction that is not an ITPSCorrection is treated as if there were none.
            var correction = tpsMeasurement.Correction as ITPSCorrection;

            // A missing correction and a NaN factor both print as 0.00. Invariant culture keeps
            // the dot as the decimal separator on any machine culture; for example, 3.5 prints as
            // 3.50.
            double atmosphericPPM = correction != null && !double.IsNaN(correction.AtmosphericPPM) ? correction.AtmosphericPPM : 0d;

            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldAtmosphericPPM,
                Text = string.Format(CultureInfo.InvariantCulture, "{0:0.00}", atmosphericPPM)
            });

            double geometricPPM = correction != null && !double.IsNaN(correction.GeometricPPM) ? correction.GeometricPPM : 0d;

            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldGeometricPPM,
                Text = string.Format(CultureInfo.InvariantCulture, "{0:0.00}", geometricPPM)
            });

            // ExtendedPosition derives the local grid position, the heights and the WGS84 position
            // of the target point from the context's ordinate and transformation-set providers.
            var position = new ExtendedPosition(targetPoint, dataContext.OrdinateProvider, dataContext.TransformationSetProvider);

            // In this grid position X holds northing and Y holds easting, which is why Easting
            // reads Y and Northing reads X below.
            IPosition position1 = position.LocalGridPosition;

            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldEasting,
                Text = (position1 != null ? position1.Y : double.NaN).AsDistance(unitSettings)
            });

            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldNorthing,
                Text = (position1 == null ? double.NaN : position1.X).AsDistance(unitSettings)
            });

            double orthometricHeight =
                position.OrthometricHeight;
            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldOrthometricHeight,
                Text = orthometricHeight.AsDistance(unitSettings)
            });

            double ellipsoidalHeight =
                position.EllipsoidalHeight;
            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldEllipsoidalHeight,
                Text = ellipsoidalHeight.AsDistance(unitSettings)
            });

            double geoidSeparation =
                position.GeoidSeparation;
            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldGeoidSeparation,
                Text = geoidSeparation.AsDistance(unitSettings)
            });

            // Here X is latitude, Y is longitude and Z is height, and each falls back to NaN when
            // there is no WGS84 position.
            IPosition position2 =
                position.WGS84EllipsoidalPosition;

            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldWGS84Latitude,
                Text = FormatHelper.AsLatitude(position2 != null ? position2.X : double.NaN, unitSettings, true, true)
            });

            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldWGS84Longitude,
                Text = FormatHelper.AsLongitude(position2 != null ? position2.Y : double.NaN, unitSettings, true, true)
            });

            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldWGS84Height,
                Text = (position2 != null ? position2.Z : double.NaN).AsDistance(unitSettings)
            });

            // Standard deviations come only from the local grid position's quality, and without it
            // all three stay NaN. ComputeStandardDeviations fills them by ref in northing,
            // easting, height order, which differs from the easting-first order they are declared
            // in.
            var quality = position1 != null ? position1.Quality : null;

            double sdEasting = double.NaN;
            double sdNorthing = double.NaN;
            double sdHeight = double.NaN;

            if (quality != null)
            {
                quality.ComputeStandardDeviations(ref sdNorthing, ref sdEasting, ref sdHeight);
            }

            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldSdNorthing,
                Text = sdNorthing.AsDistance(unitSettings)
            });

            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldSdEasting,
                Text = sdEasting.AsDistance(unitSettings)
            });

            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldSdHeight,
                Text = sdHeight.AsDistance(unitSettings)
            });

            // TryGetCodeInfo supplies both the code and its group. When it fails, the code shows
            // Resources.NoCode, and the description and group are empty.
            ICode code = null;
            ICodeGroup codeGroup = null;
            if (Alrinor.Sprout.Data.Kml.Base.Extensions.TryGetCodeInfo(targetPoint, dataContext, out CodeInfo codeInfo))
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
                Text = code != null ? code.Description : Resources.EmptyString,
            });

            schemaData.AddData(new SimpleData()
            {
                Name = KmlFields.SimpleFieldCodeGroup,
                Text = codeGroup != null ? codeGroup.Name : Resources.EmptyString
            });

            return schemaData;
        }

        /// <summary>
        /// Builds the HTML for one measurement's balloon: a head holding the embedded balloon CSS,
        /// then a body with the representation header and one section per category. It returns null
        /// when there is no target point, before any writer is created.
        /// </summary>
        private static string GetInlineBalloonStyleText(object tpsMeasurement, object queryCache, CoordinateOrder coordinateOrder)
        {
            var technicalPoint = ((IMeasurement)tpsMeasurement).TargetTechnicalPoint();

            if (technicalPoint == null) return null;

            IList<Image> images = null;

            using (var sw = new StringWriter(CultureInfo.InvariantCulture))
            {
                using (var writer = new HtmlTextWriter(sw))
                {
                    // RenderEndTag closes the innermost open tag, so the two calls close style and
                    // then head before the body opens.
                    writer.RenderBeginTag(HtmlTextWriterTag.Head);
                    writer.RenderBeginTag(HtmlTextWriterTag.Style);
                    writer.AddEmbeddedStyle(Resources.BalloonStyle);
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderBeginTag(HtmlTextWriterTag.Body);
                    // The header is bound to the image-key and label fields, which GetSchemaData
                    // fills for each measurement.
                    writer.AddEntityRepresentation(TPSMeasurementType, KmlFields.SimpleFieldImageKey, KmlFields.SimpleFieldLabel);

                    // The shared categories are copied into a new list because the Code category
                    // is extended and image categories are appended below.
                    var attributes = new List<PropertyCategory>(GetSharedPropertyCategories(coordinateOrder));

                    IAbstractPoint abstractPoint = technicalPoint.AbstractPoint;

                    IEnumerable<ICodeInstance> codeInstances =
                        abstractPoint?.CodeInstances;

                    if (codeInstances != null && codeInstances.Any())
                    {
                        var codeInstance = codeInstances.FirstOrDefault();
                        if (codeInstance != null)
                        {
                            var codeAttributes =
                                codeInstance.Attributes;

                            // This follows the same first-code-instance rule as GetCustomData, so
                            // the rows added here match the Data entries it writes.
                            if (codeAttributes != null && codeAttributes.Count > 0)
                            {
                                // The Code category is found by its resource name; if none
                                // matches, the code attributes are left out of the balloon.
                                var cat = attributes
                                    .FirstOrDefault(c => c.Name == Resources.Category_Name_Code);

                                if (cat != null)
                                {
                                    foreach (var codeAttribute in codeAttributes)
                                    {
                                        // Each attribute yields one left-aligned row whose name is
                                        // the prefix plus the key, with IgnoreOwnerType set. The
                                        // result of TryAddPropertyDefinition is not checked.
                                        foreach (var property in
                                            new[]
                                            {
                                                new PropertyDefinition(
                                                    KmlFields.SimpleFieldCodeAttribute +
                                                    codeAttribute.Key, new StyleAttribute(HtmlTextWriterStyle.TextAlign, left))
                                                {
                                                    IgnoreOwnerType = true
                                                },
                                            })
                                        {
                                            cat.TryAddPropertyDefinition(property);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Images come from the same cache lookup as in GetCustomData, and each image
                    // adds its own category after the shared ones.
                    images = ((IQueryCache)queryCache).EntityToImage[technicalPoint].ToList();

                    if (images.Count > 0)
                    {
                        attributes.AddRange(images.Select(i => i.CreatePropertyCategory(TPSMeasurementType)));
                    }

                    // Categories are written in list order: the shared ones, with any code
                    // attributes inside Code, then the image categories. The last RenderEndTag
                    // closes the body.
                    foreach (var cat in attributes)
                    {
                        writer.AddPropertyCategory(cat);
                    }
                    writer.RenderEndTag();
                }

                // The string is read after the HtmlTextWriter's using block ends, so everything
                // written to it is included.
                return sw.ToString();
            }
        }

        /// <summary>
        /// This uses the same head and header as the inline text but only the fixed categories, so
        /// the result is the same for every measurement with the same coordinate order.
        /// </summary>
        private static string GetSharedBalloonStyleText(CoordinateOrder coordinateOrder)
        {
            using (var sw = new StringWriter(CultureInfo.InvariantCulture))
            {
                using (var writer = new HtmlTextWriter(sw))
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Head);
                    writer.RenderBeginTag(HtmlTextWriterTag.Style);
                    writer.AddEmbeddedStyle(Resources.BalloonStyle);
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderBeginTag(HtmlTextWriterTag.Body);

                    writer.AddEntityRepresentation(TPSMeasurementType, KmlFields.SimpleFieldImageKey, KmlFields.SimpleFieldLabel);

                    foreach (var cat in GetSharedPropertyCategories(coordinateOrder))
                    {
                        writer.AddPropertyCategory(cat);
                    }
                    writer.RenderEndTag();
                }

                return sw.ToString();
            }
        }

        /// <summary>
        /// Returns a fresh list on every call, so a caller that changes it, as the inline builder
        /// does, does not affect other calls. It holds eight categories in fixed order: point,
        /// observation, offset, corrections, local position, WGS84 position, code, and local
        /// position quality. Text fields are left-aligned, and numbers and dates are right-aligned.
        /// </summary>
        private static IEnumerable<PropertyCategory>GetSharedPropertyCategories(CoordinateOrder coordinateOrder)
        {
            // CoordinateOrder changes only the first two rows of the local position and quality
            // categories. EastingNorthing gives Easting then Northing, and SdEasting then
            // SdNorthing; any other value puts Northing first. Every row name matches a SimpleData
            // name written by GetSchemaData.
            return new List<PropertyCategory>
                {
                    new PropertyCategory(Resources.Category_Name_Point, TPSMeasurementType, new List<PropertyDefinition>
                    {
                            new PropertyDefinition(KmlFields.SimpleFieldPointId, new StyleAttribute(HtmlTextWriterStyle.TextAlign, left)),
                            new PropertyDefinition(KmlFields.SimpleFieldPointRole, new StyleAttribute(HtmlTextWriterStyle.TextAlign, left)),
                            new PropertyDefinition(KmlFields.SimpleFieldDateTime, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)),
                            new PropertyDefinition(KmlFields.SimpleFieldLayer, new StyleAttribute(HtmlTextWriterStyle.TextAlign, left)),
                    }),
                    new PropertyCategory(Resources.Category_Name_Observation, TPSMeasurementType, new List<PropertyDefinition>
                    {
                        new PropertyDefinition(KmlFields.SimpleFieldFromStationId, new StyleAttribute(HtmlTextWriterStyle.TextAlign, left)),
                        new PropertyDefinition(KmlFields.SimpleFieldHzRaw, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)),
                        new PropertyDefinition(KmlFields.SimpleFieldVerticalAngle, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)),
                        new PropertyDefinition(KmlFields.SimpleFieldSlopeDistance, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)),
                        new PropertyDefinition(KmlFields.SimpleFieldHeightDifference, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)),
                        new PropertyDefinition(KmlFields.SimpleFieldHorizontalDistance, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)),
                        new PropertyDefinition(KmlFields.SimpleFieldTargetHeight, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)),
                        new PropertyDefinition(KmlFields.SimpleFieldTargetType, new StyleAttribute(HtmlTextWriterStyle.TextAlign, left)),
                        new PropertyDefinition(KmlFields.SimpleFieldTargetConstant, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)),
                    }),
                    new PropertyCategory(Resources.Category_Name_Offset, TPSMeasurementType, new List<PropertyDefinition>
                    {
                            new PropertyDefinition(KmlFields.SimpleFieldOffsetCross, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)),
                            new PropertyDefinition(KmlFields.SimpleFieldOffsetHeight, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)),
                            new PropertyDefinition(KmlFields.SimpleFieldOffsetLength, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)),
                    }),
                    new PropertyCategory(Resources.Category_Name_Corrections, TPSMeasurementType, new List<PropertyDefinition>
                    {
                       new PropertyDefinition(KmlFields.SimpleFieldAtmosphericPPM, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)),
                       new PropertyDefinition(KmlFields.SimpleFieldGeometricPPM, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right))
                    }),
                    new PropertyCategory(Resources.Category_Name_LocalPosition, TPSMeasurementType, new List<PropertyDefinition>
                    {
                       coordinateOrder == CoordinateOrder.EastingNorthing ? new PropertyDefinition(KmlFields.SimpleFieldEasting, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)) : new PropertyDefinition(KmlFields.SimpleFieldNorthing, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)),
                       coordinateOrder == CoordinateOrder.EastingNorthing ? new PropertyDefinition(KmlFields.SimpleFieldNorthing, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)) : new PropertyDefinition(KmlFields.SimpleFieldEasting, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)),
                       new PropertyDefinition(KmlFields.SimpleFieldOrthometricHeight, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)),
                       new PropertyDefinition(KmlFields.SimpleFieldEllipsoidalHeight, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)),
                       new PropertyDefinition(KmlFields.SimpleFieldGeoidSeparation, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right))
                    }),
                    new PropertyCategory(Resources.Category_Name_WGS84Position, TPSMeasurementType, new List<PropertyDefinition>
                    {
                       new PropertyDefinition(KmlFields.SimpleFieldWGS84Latitude, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)),
                       new PropertyDefinition(KmlFields.SimpleFieldWGS84Longitude, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)),
                       new PropertyDefinition(KmlFields.SimpleFieldWGS84Height, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right))
                    }),
                    new PropertyCategory(Resources.Category_Name_Code, TPSMeasurementType, new List<PropertyDefinition>
                    {
                        new PropertyDefinition(KmlFields.SimpleFieldCode, new StyleAttribute(HtmlTextWriterStyle.TextAlign, left)),
                        new PropertyDefinition(KmlFields.SimpleFieldCodeDescription, new StyleAttribute(HtmlTextWriterStyle.TextAlign, left)),
                        new PropertyDefinition(KmlFields.SimpleFieldCodeGroup, new StyleAttribute(HtmlTextWriterStyle.TextAlign, left))
                    }),
                    new PropertyCategory(Resources.Category_Name_LocalPositionQuality, TPSMeasurementType, new List<PropertyDefinition>
                    {
                       coordinateOrder == CoordinateOrder.EastingNorthing ? new PropertyDefinition(KmlFields.SimpleFieldSdEasting, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)) : new PropertyDefinition(KmlFields.SimpleFieldSdNorthing, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)),
                       coordinateOrder == CoordinateOrder.EastingNorthing ? new PropertyDefinition(KmlFields.SimpleFieldSdNorthing, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)) : new PropertyDefinition(KmlFields.SimpleFieldSdEasting, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right)),
                       new PropertyDefinition(KmlFields.SimpleFieldSdHeight, new StyleAttribute(HtmlTextWriterStyle.TextAlign, right))
                    }),
                };
        }
        
        /// <summary>
        /// This is the base folder under which the images and icons category folders are combined.
        /// It is readonly, so it stays fixed for the life of the instance.
        /// </summary>
        private readonly string path;
        /// <summary>
        /// Its Id is exposed as SchemaUrl and is set on every SchemaData built here.
        /// </summary>
        private readonly SharpKml.Dom.Schema schema;

        /// <summary>
        /// These alignment style strings for start and end are computed once and shared by every
        /// PropertyDefinition: left is used for text rows, right for numbers and dates.
        /// </summary>
        private static readonly string left = HtmlTextWriterStyleHelper.GetString(HtmlTextWriterStyle.TextAlign, HtmlTextWriterStyleHelper.TextAlign.Start);
        private static readonly string right = HtmlTextWriterStyleHelper.GetString(HtmlTextWriterStyle.TextAlign, HtmlTextWriterStyleHelper.TextAlign.End);
    }
}
