/*
 * Builds the KML pieces that describe one technical point: a SchemaData element of formatted
 * fields, extra Data elements for code attributes and images, and the HTML text of balloon styles
 * that lay those fields out as tables. The field names from KmlFields link the two sides: each
 * value written by GetSchemaData or GetCustomData is named after a PropertyDefinition that the
 * balloon text lists. The shared balloon style carries only the five categories that every
 * technical point has, while the inline style builds on the same categories and adds the point's
 * first code-instance attributes and one category per image. Instance members read the stored
 * schema and the export path; the balloon builders are static and need only the coordinate order,
 * plus the point and query cache for the inline variant.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web.UI;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using SharpKml.Base;
using SharpKml.Dom;
using CoordinateOrder = Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder;

using Alrinor.Sprout.Data.Kml.Base;
using Alrinor.Sprout.Data.Kml.Assets;
using Alrinor.Sprout.Data.Kml.Properties;

using FormatHelper = Alrinor.Sprout.Data.Kml.Base.FormatHelper;
using Extensions = Alrinor.Sprout.Data.Kml.Base.Extensions;

namespace Alrinor.Sprout.Data.Kml.Export
{
    /// <summary>
    /// Represents a schema of a <see cref="ITechnicalPoint"/>.
    /// </summary>
    internal sealed class TechnicalPointSchema
    {
        #region Fields

        /// <summary>
        /// The schema.
        /// </summary>
        private readonly object schema;

        /// <summary>
        /// The path.
        /// </summary>
        private readonly object path;

        /// <summary>
        /// The ballon style identifier.
        /// </summary>
        private static readonly string technicalPointBallonStyleId;

        /// <summary>
        /// The technical point type.
        /// </summary>
        private static readonly string technicalPointType;

        /// <summary>
        /// The technical point type identifier.
        /// </summary>
        private static readonly string technicalPointTypeId;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the ballon style identifier.
        /// </summary>
        internal static string TechnicalPointBallonStyleId
        {
            // GetSharedBalloonStyle assigns this value as the Id of the shared BalloonStyle.
            get { return technicalPointBallonStyleId; }
        }

        /// <summary>
        /// Gets the technical point type.
        /// </summary>
        internal static string TechnicalPointType
        {
            // Passed as the owner type to AddEntityRepresentation in both balloon texts and to
            // each image category; GetSharedPropertyCategories reads the backing field directly,
            // which holds the same value.
            get { return technicalPointType; }
        }

        /// <summary>
        /// Gets the technical point type identifier.
        /// </summary>
        internal static string TechnicalPointTypeId
        {
            get { return technicalPointTypeId; }
        }

        /// <summary>
        /// Gets the schema.
        /// </summary>
        /// <value>
        /// The schema.
        /// </value>
        internal Schema Schema
        {
            // The stored object is cast on every read; if it holds anything other than a SharpKml
            // Schema, the cast throws InvalidCastException.
            get { return (Schema)schema; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the schema URL.
        /// </summary>
        /// <value>
        /// The schema URL.
        /// </value>
        internal string SchemaUrl
        {
            // The schema's Id doubles as its URL; GetSchemaData wraps it in a relative Uri, so it
            // must be a string that Uri accepts as relative, or that constructor throws
            // UriFormatException.
            get { return ((Schema)schema).Id; }
        }

        #endregion

        /// <summary>
        /// Gets an inline ballon style for the specified technical point.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <param name="querycache"></param>
        /// <param name="coordinateorder"></param>
        /// <returns></returns>
        internal static BalloonStyle GetInlineBalloonStyle(object technicalPoint, object querycache, CoordinateOrder coordinateorder)
        {
            // Only Text is set: unlike the shared style, this one has no Id or background colour,
            // and its HTML also holds the point's code-attribute rows and image categories.
            return new BalloonStyle
            {
                Text = GetInlineBalloonStyleText(technicalPoint, querycache, coordinateorder)
            };
        }

        /// <summary>
        /// Gets the shared ballon style.
        /// </summary>
        /// <param name="coordinateOrder">The kml coordinate order.</param>
        /// <returns></returns>
        internal static BalloonStyle GetSharedBalloonStyle(CoordinateOrder coordinateOrder)
        {
            // Color32 takes alpha first, so 255 makes the background fully opaque; the remaining
            // three channels are all 162, which gives a grey whatever their order.
            return new BalloonStyle
            {
                Id = TechnicalPointBallonStyleId,
                BackgroundColor = new Color32(255, 162, 162, 162),
                Text = GetSharedBalloonStyleText(coordinateOrder)
            };
        }

        /// <summary>
        /// Gets custom data for the specified technical point.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <param name="dataContext">The data context.</param>
        /// <returns></returns>
        internal IEnumerable<SharpKml.Dom.Data> GetCustomData(ITechnicalPoint technicalPoint, DataContext dataContext)
        {
            // The query cache supplies the entity-to-image map read in the loop below.
            var queryCache = dataContext.QueryCache;
            var data = new List<SharpKml.Dom.Data>();

            var abstractPoint = technicalPoint.AbstractPoint;
            // Stays null unless the point has an abstract point with at least one code instance;
            // in that case no attribute Data is produced.
            IDictionary<string, object> attributes = null;
            if (abstractPoint?.CodeInstances != null && abstractPoint.CodeInstances.Any())
            {
                // Only the first code instance contributes, and the attributes of any further
                // instances are ignored; if that first element is itself null, attributes stay
                // null.
                var codeInstance = abstractPoint.CodeInstances.FirstOrDefault();
                if (codeInstance != null)
                {
                    attributes = codeInstance.Attributes;
                }
            }
            if (attributes != null)
            {
                // Each attribute becomes one Data element whose Name is the code-attribute prefix
                // plus the key, the same name GetInlineBalloonStyleText gives its
                // PropertyDefinition, while DisplayName keeps the bare key. For example, key
                // "Material" with value "Steel" gives Name prefix+"Material", DisplayName
                // "Material", Value "Steel"; a null value gives a null Value.
                data.AddRange(
                    attributes.Select(
                        codeAttribute =>
                        new SharpKml.Dom.Data
                        {
                            Name = KmlFields.SimpleFieldCodeAttribute + codeAttribute.Key,
                            DisplayName = codeAttribute.Key,
                            Value = codeAttribute.Value?.ToString()
                        }));
            }
            // The indexer needs an entry for this point, and a point absent from EntityToImage
            // raises KeyNotFoundException. Each image gets the images subfolder under path and
            // returns a sequence of Data. Null sequences are dropped, and the others are appended
            // after the code-attribute entries in set order.
            foreach (var imageData in ((IDictionary<IEntity, ISet<Image>>)queryCache.EntityToImage)[(IEntity)technicalPoint].ToList().Select(image => image.CreateData(Path.Combine((string)path, Resources.Category_Images), dataContext)).Where(imageData => imageData != null))
            {
                data.AddRange(imageData);
            }

            // Empty when the point has neither code attributes nor images.
            return data;
        }

        /// <summary>
        /// Gets the SchemaData element for the specified technical point.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <param name="dataContext">The data context.</param>
        /// <returns>SchemaData</returns>
        internal SchemaData GetSchemaData(ITechnicalPoint technicalPoint, DataContext dataContext)
        {
            // Checked before the settings so that a missing point is reported as such, not as a
            // failure further down.
            if (technicalPoint == null)
            {
                throw new ArgumentNullException("technicalPoint");
            }

            // The cast throws InvalidCastException if UnitSettings is of another type, so only a
            // null value reaches the check below; these settings drive every distance, latitude
            // and longitude format call in this method.
            var unitSettings = (IUnitSettings)dataContext.ProjectSettings.UnitSettings;
            if (unitSettings == null)
            {
                throw new ArgumentException("The unit settings are missing.");
            }

            // The provider supplies the label and the image key that open the balloon's entity
            // representation.
            var representationProvider = dataContext.EntityRepresentationProvider;
            if (representationProvider == null)
            {
                throw new ArgumentException("The entity representation provider is missing.");
            }

            var representation = representationProvider.GetRepresentation(technicalPoint);

            // The relative URL ties this SchemaData to the schema whose Id is SchemaUrl.
            var schemaData = new SchemaData
            {
                SchemaUrl = new Uri(SchemaUrl, UriKind.Relative)
            };

            // These stay NaN unless a quality object is found below, and are then formatted as
            // NaN.
            double sdNorthing = double.NaN, sdEasting = double.NaN, sdHeight = double.NaN;

            // Fields are added in a fixed order; each Name matches a PropertyDefinition in
            // GetSharedPropertyCategories, which is how the balloon finds its values.
            schemaData.AddData(
                new SimpleData
            {
                Name = KmlFields.SimpleFieldLabel,
                Text = representation.Label
            });

            // The icon is resolved from the representation's image key to a path relative to the
            // icons subfolder under path.
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldImageKey,
                    Text = AssetsProvider.GetRelativeIconPath(Path.Combine((string)path, Resources.Category_Icons), Utilities.GetIcon(representation.ImageKey))
                });

            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldPointId,
                    Text = technicalPoint.PointId()
                });

            // The role is written as translated enum text, not as the enum's name or number.
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldPointRole,
                    Text = EnumTranslationProvider.GetTranslation(technicalPoint.PointRole)
                });

            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldDateTime,
                    Text = FormatHelper.AsDateTime(technicalPoint.DateTime)
                });

            var abstractPoint = technicalPoint.AbstractPoint;

            // code
            ICode code = null;
            ICodeGroup codeGroup = null;
            CodeInfo codeInfo;
            // When no code info is found, code and codeGroup stay null, and the code fields below
            // fall back to Resources.NoCode and empty strings.
            if (Extensions.TryGetCodeInfo(technicalPoint, dataContext, out codeInfo))
            {
                code = codeInfo.Code;
                codeGroup = codeInfo.CodeGroup;
            }

            // layer
            var layer = dataContext.LayerFactory != null
                ? dataContext.LayerFactory.GetDefaultLayer(technicalPoint).Name
                : Resources.Folder_Points;

            // Layer precedence: the abstract point's own layer wins, then the code's layer, then
            // the LayerFactory default, and finally Resources.Folder_Points when there is no
            // factory. The default is computed before these checks even when it is overridden.
            if (abstractPoint?.Layer != null)
            {
                layer = abstractPoint.Layer.Name;
            }
            else if (code?.Layer != null)
            {
                layer = code.Layer.Name;
            }

            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldLayer,
                    Text = layer
                });

            // Only the code name has a visible fallback; description and group become empty
            // strings when absent.
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldCode,
                    Text = code != null ? code.Name : Resources.NoCode
                });

            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldCodeDescription,
                    Text = code != null ? code.Description : Resources.EmptyString
                });

            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldCodeGroup,
                    Text = codeGroup != null ? codeGroup.Name : Resources.EmptyString
                });

            // Local grid, height and WGS84 values all come from this one ExtendedPosition, built
            // from the context's ordinate and transformation-set providers.
            var localPosition = new ExtendedPosition(technicalPoint, dataContext.OrdinateProvider, dataContext.TransformationSetProvider);

            // May be null, in which case easting, northing and the standard deviations are all
            // written as NaN.
            var localGridPosition = (IPosition)localPosition.LocalGridPosition;

            // Easting is read from Y, and northing below from X, so grid X is the northing axis
            // here.
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldEasting,
                    Text = FormatHelper.AsDistance(localGridPosition != null ? localGridPosition.Y : double.NaN, unitSettings)
                });

            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldNorthing,
                    Text = FormatHelper.AsDistance(localGridPosition != null ? localGridPosition.X : double.NaN, unitSettings)
                });

            // The heights and geoid separation are passed on as ExtendedPosition returns them,
            // with no null or NaN check here.
            var orthometricHeight = localPosition.OrthometricHeight;
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldOrthometricHeight,
                    Text = FormatHelper.AsDistance(orthometricHeight, unitSettings)
                });

            double ellipsoidalHeight = localPosition.EllipsoidalHeight;
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldEllipsoidalHeight,
                    Text = FormatHelper.AsDistance(ellipsoidalHeight, unitSettings)
                });

            var geoidSeparation = localPosition.GeoidSeparation;
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldGeoidSeparation,
                    Text = FormatHelper.AsDistance(geoidSeparation, unitSettings)
                });

            // For the WGS84 position, X is latitude, Y is longitude and Z is height; a null
            // position sends NaN for all three.
            var wgs84Position = (IPosition)localPosition.WGS84EllipsoidalPosition;

            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldWGS84Latitude,
                    Text = FormatHelper.AsLatitude(wgs84Position != null ? wgs84Position.X : double.NaN, unitSettings, true, true)
                });

            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldWGS84Longitude,
                    Text = FormatHelper.AsLongitude(wgs84Position != null ? wgs84Position.Y : double.NaN, unitSettings, true, true)
                });

            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldWGS84Height,
                    Text = FormatHelper.AsDistance(wgs84Position != null ? wgs84Position.Z : double.NaN, unitSettings)
                });

            // standard deviations
            var quality = localGridPosition?.Quality;
            // ComputeStandardDeviations overwrites the three NaN values through ref; with no
            // quality they stay NaN.
            if (quality != null)
            {
                QualityExtensions.ComputeStandardDeviations(quality, ref sdNorthing, ref sdEasting, ref sdHeight);
            }

            // Standard deviations are always written as northing, easting, height; the coordinate
            // order only changes the order in which the balloon displays them.
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldSdNorthing,
                    Text = FormatHelper.AsDistance(sdNorthing, unitSettings)
                });

            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldSdEasting,
                    Text = FormatHelper.AsDistance(sdEasting, unitSettings)
                });

            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldSdHeight,
                    Text = FormatHelper.AsDistance(sdHeight, unitSettings)
                });

            // The caller gets one SimpleData for each field listed in GetSharedPropertyCategories,
            // plus label and image key.
            return schemaData;
        }

        /// <summary>
        /// Gets the inline style of the specified technical point's balloon style.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <param name="queryCache"></param>
        /// <param name="coordinateOrder">The kml coordinate order.</param>
        /// <returns></returns>
        private static string GetInlineBalloonStyleText(object technicalPoint, object queryCache, CoordinateOrder coordinateOrder)
        {
            // Callers must pass an ITechnicalPoint and an IQueryCache; otherwise these as casts
            // yield null and the first member access below throws NullReferenceException.
            ITechnicalPoint point = technicalPoint as ITechnicalPoint;
            IQueryCache cache = queryCache as IQueryCache;

            // The invariant culture keeps the writer's own formatting independent of the machine's
            // locale.
            var stringWriter = new StringWriter(CultureInfo.InvariantCulture);
            // The text is read only after this block, so the HtmlTextWriter has been flushed and
            // closed by then; StringWriter keeps its buffer after closing.
            using (var writer = new HtmlTextWriter(stringWriter))
            {
                // head
                writer.RenderBeginTag(HtmlTextWriterTag.Head);

                // style
                writer.RenderBeginTag(HtmlTextWriterTag.Style);
                // The balloon stylesheet is embedded in the head, so each balloon carries its own
                // CSS.
                writer.AddEmbeddedStyle(Resources.Css_TechnicalPointBalloonStyle);
                // The first call closes the style tag and the second closes the head, so their
                // order matters.
                writer.RenderEndTag();
                writer.RenderEndTag();

                // body
                writer.RenderBeginTag(HtmlTextWriterTag.Body);
                // Renders the header from the image-key and label fields that GetSchemaData
                // writes.
                writer.AddEntityRepresentation(TechnicalPointType, KmlFields.SimpleFieldImageKey, KmlFields.SimpleFieldLabel);

                // tables
                var propertyCategories = GetSharedPropertyCategories(coordinateOrder).ToList();

                // code attributes
                var abstractPoint = point.AbstractPoint;
                // Uses the same first-code-instance rule as GetCustomData, so the rows added here
                // match the Data elements exported for the point.
                if (abstractPoint?.CodeInstances != null && abstractPoint.CodeInstances.Any())
                {
                    var codeInstance = abstractPoint.CodeInstances.FirstOrDefault();
                    if (codeInstance != null)
                    {
                        var attributes = codeInstance.Attributes;
                        if (attributes != null && attributes.Count > 0)
                        {
                            // Finds the Code category by exact, case-sensitive name; string.Equals
                            // on two strings compares ordinally.
                            var propertyCategory = propertyCategories.FirstOrDefault(
                                delegate (PropertyCategory c)
                                { return string.Equals(c.Name, Resources.Category_Name_Code); });
                            foreach (var codeAttribute in attributes)
                            {
                                // If no Code category exists, the loop runs but adds nothing.
                                if (propertyCategory != null)
                                {
                                    // The definition name is the code-attribute prefix plus the
                                    // key, the same Name that GetCustomData gives the matching
                                    // Data element.
                                    propertyCategory.TryAddPropertyDefinition(
                                        new PropertyDefinition(KmlFields.SimpleFieldCodeAttribute + codeAttribute.Key,
                                    new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Left))
                                    {
                                        IgnoreOwnerType = true
                                    });
                                }
                            }
                        }
                    }
                }

                // images
                var images = ((IDictionary<IEntity, ISet<Image>>)cache.EntityToImage)[(IEntity)point].ToList();
                // Each image adds its own category after the five shared ones, so image tables
                // render last; the point must be a key in EntityToImage or the lookup throws
                // KeyNotFoundException.
                if (images.Count > 0)
                {
                    propertyCategories.AddRange(images.Select(image => image.CreatePropertyCategory(TechnicalPointType)));
                }

                // render
                foreach (var propertyCategory in propertyCategories)
                {
                    // Categories render in list order: the shared categories, with the extra code
                    // rows, followed by the image categories.
                    writer.AddPropertyCategory(propertyCategory);
                }

                // end tag
                writer.RenderEndTag();
            }

            // Yields the head and body fragments with no enclosing html element.
            return stringWriter.ToString();
        }

        /// <summary>
        /// Gets the shared style of the technical point's balloon style.
        /// </summary>
        /// <param name="coordinateOrder">The kml coordinate order.</param>
        /// <returns></returns>
        private static string GetSharedBalloonStyleText(CoordinateOrder coordinateOrder)
        {
            // Same layout as the inline text, but with only the shared categories, so one style
            // can serve every technical point.
            var stringWriter = new StringWriter(CultureInfo.InvariantCulture);
            using (var writer = new HtmlTextWriter(stringWriter))
            {
                // head
                writer.RenderBeginTag(HtmlTextWriterTag.Head);

                // style
                writer.RenderBeginTag(HtmlTextWriterTag.Style);
                writer.AddEmbeddedStyle(Resources.Css_TechnicalPointBalloonStyle);
                writer.RenderEndTag();
                writer.RenderEndTag();

                // body
                writer.RenderBeginTag(HtmlTextWriterTag.Body);
                writer.AddEntityRepresentation(TechnicalPointType, KmlFields.SimpleFieldImageKey, KmlFields.SimpleFieldLabel);

                // tables
                var propertyCategories = GetSharedPropertyCategories(coordinateOrder);
                // The five categories render in the fixed order that GetSharedPropertyCategories
                // returns.
                foreach (var propertyCategory in propertyCategories)
                {
                    writer.AddPropertyCategory(propertyCategory);
                }

                // end tag
                writer.RenderEndTag();
            }

            return stringWriter.ToString();
        }

        /// <summary>
        /// Gets the shared PropertyCategories.
        /// </summary>
        /// <param name="coordinateOrder">The kml coordinate order.</param>
        /// <returns></returns>
        private static IEnumerable<PropertyCategory> GetSharedPropertyCategories(CoordinateOrder coordinateOrder)
        {
            // A new array of new categories is built on every call, so definitions added to the
            // Code category by the inline path never reach later calls. Text fields are
            // left-aligned, while dates and numbers are right-aligned. With
            // CoordinateOrder.Easting_Northing, easting and its deviation come first; any other
            // order puts northing first.
            return new[]
            {
                // common properties
                new PropertyCategory(Resources.Category_Name_Feature, technicalPointType,
                    new[]
                    {
                        new PropertyDefinition(KmlFields.SimpleFieldPointId, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Left)),
                        new PropertyDefinition(KmlFields.SimpleFieldPointRole, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Left)),
                        new PropertyDefinition(KmlFields.SimpleFieldDateTime, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Right)),
                        new PropertyDefinition(KmlFields.SimpleFieldLayer, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Left))
                    }),

                // code
                new PropertyCategory(Resources.Category_Name_Code, technicalPointType,
                    new[]
                    {
                        new PropertyDefinition(KmlFields.SimpleFieldCode, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Left)),
                        new PropertyDefinition(KmlFields.SimpleFieldCodeDescription, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Left)),
                        new PropertyDefinition(KmlFields.SimpleFieldCodeGroup, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Left))
                    }),

                // local position
                new PropertyCategory(Resources.Category_Name_LocalPosition, technicalPointType,
                    new[]
                    {
                        coordinateOrder == CoordinateOrder.Easting_Northing ?
                        new PropertyDefinition(KmlFields.SimpleFieldEasting, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Right)) :
                        new PropertyDefinition(KmlFields.SimpleFieldNorthing, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Right)),
                        coordinateOrder == CoordinateOrder.Easting_Northing ?
                        new PropertyDefinition(KmlFields.SimpleFieldNorthing, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Right)) :
                        new PropertyDefinition(KmlFields.SimpleFieldEasting, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Right)),
                        new PropertyDefinition(KmlFields.SimpleFieldOrthometricHeight, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Right)),
                        new PropertyDefinition(KmlFields.SimpleFieldEllipsoidalHeight, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Right)),
                        new PropertyDefinition(KmlFields.SimpleFieldGeoidSeparation, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Right))
                    }),

                // WGS84 position
                new PropertyCategory(Resources.Category_Name_WGS84Position, technicalPointType,
                    new[]
                    {
                        new PropertyDefinition(KmlFields.SimpleFieldWGS84Latitude, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Right)),
                        new PropertyDefinition(KmlFields.SimpleFieldWGS84Longitude, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Right)),
                        new PropertyDefinition(KmlFields.SimpleFieldWGS84Height, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Right))
                    }),

                // quality
                new PropertyCategory(Resources.Category_Name_LocalPositionQuality, technicalPointType,
                    new[]
                    {
                        coordinateOrder == CoordinateOrder.Easting_Northing
                            ? new PropertyDefinition(KmlFields.SimpleFieldSdEasting,
                                new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Right))
                            : new PropertyDefinition(KmlFields.SimpleFieldSdNorthing,
                                new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Right)),
                        coordinateOrder == CoordinateOrder.Easting_Northing
                            ? new PropertyDefinition(KmlFields.SimpleFieldSdNorthing,
                                new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Right))
                            : new PropertyDefinition(KmlFields.SimpleFieldSdEasting,
                                new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Right)),
                        new PropertyDefinition(KmlFields.SimpleFieldSdHeight, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.Style_Right))
                    })
            };
        }
    }
}
