/*
 * Builds the KML schema, per-setup data rows and HTML balloon templates used to export GNSS
 * instrument setups. The constructor declares one typed field per exported property, GetSchemaData
 * fills those same fields with formatted text for one setup, and the balloon templates lay the
 * fields out as HTML tables that refer to them by name. The shared balloon style is a single
 * template with an Id; the inline style is built per setup and also lists that setup's images.
 * GetCustomData adds image data linked to the setup's technical point, rooted under the export
 * path given to the constructor.
 */
namespace Alrinor.Sprout.Data.Kml.Export
{
    using Alrinor.Sprout.Data.Kml.Assets;
    using Alrinor.Sprout.Data.Kml.Base;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace;
    using SharpKml.Dom;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Web.UI;

    /// <summary>
    /// The GNSS instrument setup schema.
    /// </summary>
    internal sealed class GNSSInstrumentSetupSchema
    {
        #region Static Properties

        /// <summary>
        /// Gets the GNSS setup ballon style id.
        /// </summary>
        internal static string GNSSInstrumentSetupBallonStyleId => "GNSSInstrumentSetupStyle";

        /// <summary>
        /// Gets the GNSS setup type.
        /// </summary>
        internal static string GNSSInstrumentSetupType => "GPSInstrumentSetupType";

        /// <summary>
        /// Gets the GNSS setup type id.
        /// </summary>
        internal static string GNSSInstrumentSetupTypeId => "http://www.opengis.net/def/nil/OGC/0/observationType#ICSM_ObservationSetup_GNSS";

        #endregion

        #region Fields
        /// <summary>
        /// Export root folder; the images and icons category folder names are combined onto it to
        /// build image and icon paths.
        /// </summary>
        private readonly string path;
        /// <summary>
        /// Built once in the constructor and read back through the Schema and SchemaUrl properties
        /// by casting to Schema.
        /// </summary>
        private readonly object schema;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSInstrumentSetupSchema" /> class.
        /// </summary>
        /// <param name="path">The path.</param>
        internal GNSSInstrumentSetupSchema(string path)
        {
            // Fields below are added in the same order GetSchemaData fills them, and each
            // SimpleData name must match one of these field names. Every field is typed as string
            // because the values are preformatted text in the project's units. Label, image key
            // and raw colour have no display name, since they feed the balloon image, caption and
            // colour swatch rather than a visible table row.
            this.path = path;

            // define schema
            this.schema = new Schema
            {
                Name = GNSSInstrumentSetupType
            };
            ((Schema)this.schema).Id = GNSSInstrumentSetupTypeId;

            // define fields
            ((Schema)this.schema).AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldLabel,
                FieldType = KmlBaseFieldTypes.String
            });
            ((Schema)this.schema).AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldImageKey,
                FieldType = KmlBaseFieldTypes.String
            });

            // setup
            ((Schema)this.schema).AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldPositionSource,
                DisplayName = Properties.Resources.ExtendedData_Name_PositionSource,
                FieldType = KmlBaseFieldTypes.String
            });
            ((Schema)this.schema).AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldPointRole,
                DisplayName = Properties.Resources.ExtendedData_Name_PointRole,
                FieldType = KmlBaseFieldTypes.String
            });
            ((Schema)this.schema).AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldDateTime,
                DisplayName = Properties.Resources.ExtendedData_Name_DateTime,
                FieldType = KmlBaseFieldTypes.String
            });
            ((Schema)this.schema).AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldAntennaHeight,
                DisplayName = Properties.Resources.ExtendedData_Name_AntennaHeight,
                FieldType = KmlBaseFieldTypes.String
            });
            ((Schema)this.schema).AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldColor,
                FieldType = KmlBaseFieldTypes.String
            });
            ((Schema)this.schema).AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldColorLabel,
                DisplayName = Properties.Resources.ExtendedData_Name_Color,
                FieldType = KmlBaseFieldTypes.String
            });

            // position
            ((Schema)this.schema).AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldEasting,
                DisplayName = Properties.Resources.ExtendedData_Name_Easting,
                FieldType = KmlBaseFieldTypes.String
            });
            ((Schema)this.schema).AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldNorthing,
                DisplayName = Properties.Resources.ExtendedData_Name_Northing,
                FieldType = KmlBaseFieldTypes.String
            });
            ((Schema)this.schema).AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldOrthometricHeight,
                DisplayName = Properties.Resources.ExtendedData_Name_OrthoHeight,
                FieldType = KmlBaseFieldTypes.String
            });
            ((Schema)this.schema).AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldEllipsoidalHeight,
                DisplayName = Properties.Resources.ExtendedData_Name_EllHeight,
                FieldType = KmlBaseFieldTypes.String
            });
            ((Schema)this.schema).AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldGeoidSeparation,
                DisplayName = Properties.Resources.ExtendedData_Name_GeoidSeparation,
                FieldType = KmlBaseFieldTypes.String
            });
            ((Schema)this.schema).AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldWGS84Latitude,
                DisplayName = Properties.Resources.ExtendedData_Name_WGS84Latitude,
                FieldType = KmlBaseFieldTypes.String
            });
            ((Schema)this.schema).AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldWGS84Longitude,
                DisplayName = Properties.Resources.ExtendedData_Name_WGS84Longitude,
                FieldType = KmlBaseFieldTypes.String
            });
            ((Schema)this.schema).AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldWGS84Height,
                DisplayName = Properties.Resources.ExtendedData_Name_WGS84EllHeight,
                FieldType = KmlBaseFieldTypes.String
            });
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the schema.
        /// </summary>
        internal Schema Schema => (Schema)this.schema;

        /// <summary>
        /// Gets the schema url.
        /// </summary>
        internal string SchemaUrl => ((Schema)this.schema).Id;

        #endregion

        #region Methods

        /// <summary>
        /// Gets the inline ballon style.
        /// </summary>
        /// <param name="setup">The GNSS setup.</param>
        /// <param name="queryCache">The query cache.</param>
        /// <param name="coordinateOrder">The coordinate order.</param>
        /// <returns>The ballon style.</returns>
        internal static BalloonStyle GetInlineBalloonStyle(
            object setup,
            object queryCache,
            CoordinateOrder coordinateOrder)
        {
            // Uses the same background colour as the shared style, so inline and shared balloons
            // look alike. This style has no Id, so it can only be embedded in the placemark it was
            // built for, because its text lists that setup's own images.
            return new BalloonStyle
            {
                BackgroundColor = new global::SharpKml.Base.Color32(0xFF, 0xA2, 0xA2, 0xA2),
                Text = GetInlineBalloonStyleText(setup, queryCache, coordinateOrder)
            };
        }

        /// <summary>
        /// Gets the shared ballon style.
        /// </summary>
        /// <param name="coordinateOrder">The coordinate order.</param>
        /// <returns>The ballon style.</returns>
        internal static BalloonStyle GetSharedBalloonStyle(CoordinateOrder coordinateOrder)
        {
            // Carries a fixed Id so that many placemarks can reference one style, and its text
            // holds only the shared property categories, with no per-setup images.
            return new BalloonStyle
            {
                Id = GNSSInstrumentSetupBallonStyleId,
                BackgroundColor = new global::SharpKml.Base.Color32(0xFF, 0xA2, 0xA2, 0xA2),
                Text = GetSharedBalloonStyleText(coordinateOrder)
            };
        }

        /// <summary>
        /// Gets the custom data.
        /// </summary>
        /// <param name="setup">
        /// The imported setup.
        /// </param>
        /// <param name="dataContext">
        /// The data Context.
        /// </param>
        /// <returns>
        /// The custom data.
        /// </returns>
        internal IEnumerable<Data> GetCustomData(ISetup setup, DataContext dataContext)
        {
            // The cache is read before the null check, so a null dataContext throws even when the
            // setup has no technical point.
            var queryCache = dataContext.QueryCache;

            // With no technical point there is nothing to look up images for, so an empty sequence
            // is returned instead of null.
            if (setup.TechnicalPoint == null)
            {
                return Enumerable.Empty<Data>();
            }

            // Each image's CreateData yields a collection of Data items. Null collections are
            // filtered out and the rest are flattened into one list. ToList takes a snapshot of
            // the cache lookup before the projection runs. For example, three linked images where
            // one yields null give the items of the other two, in cache order.
            var result = new List<Data>();

            // images
            foreach (var images in queryCache.EntityToImage[setup.TechnicalPoint].ToList().Select(
                            image => image.CreateData(
                                Path.Combine(this.path, Properties.Resources.Category_Images),
                                dataContext))
                        .Where(images => images != null))
            {
                result.AddRange(images);
            }

            // The returned items point into the images folder under the export root.
            return result;
        }

        /// <summary>
        /// Gets the schema data.
        /// </summary>
        /// <param name="gnssInstrumentSetup">
        /// The imported setup.
        /// </param>
        /// <param name="dataContext">
        /// The data Context.
        /// </param>
        /// <returns>
        /// The schema data.
        /// </returns>
        internal SchemaData GetSchemaData(IGNSSInstrumentSetup gnssInstrumentSetup, DataContext dataContext)
        {
            // A null setup fails at once; unit settings and the entity representation provider are
            // also required and raise ArgumentException when absent, because every value below is
            // formatted or labelled through them.
            if (gnssInstrumentSetup == null)
            {
                throw new System.ArgumentNullException(nameof(gnssInstrumentSetup));
            }

            var unitSettings = dataContext.ProjectSettings.UnitSettings ??
                               throw new System.ArgumentException("No unit settings provided.");

            var entityRepresentationProvider = dataContext.EntityRepresentationProvider ??
                               throw new System.ArgumentException("No entity representation provider provided.");

            // A direct cast, so the context's layers must be a PredefinedLayers instance, or an
            // InvalidCastException is thrown here.
            var predefinedLayers = (PredefinedLayers)dataContext.PredefinedLayers;

            // The argument is cast to ISetup to reach its technical point and style, so it must
            // implement both interfaces. The technical point supplies most station fields and the
            // position below.
            var technicalPoint = ((ISetup)gnssInstrumentSetup).TechnicalPoint;

            // The representation supplies the label and image key written first, which the
            // balloon's entity header reads by field name.
            var entityRepresentation = entityRepresentationProvider.GetRepresentation(technicalPoint);

            // The URL is the schema's Id, which links this data block to the field declarations.
            // RelativeOrAbsolute accepts the Id whether or not it parses as an absolute URI.
            var schemaData = new SchemaData
            {
                SchemaUrl = new System.Uri(this.SchemaUrl, System.UriKind.RelativeOrAbsolute)
            };

            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldLabel,
                    Text = entityRepresentation.Label
                });

            // Resolves the representation's image key to an icon, then makes its path relative to
            // the icons folder under the export root, so the exported file refers to the copied
            // icon rather than an absolute location.
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldImageKey,
                    Text = AssetsProvider.GetRelativeIconPath(
                        Path.Combine(this.path, Properties.Resources.Category_Icons),
                        Utilities.GetIcon(entityRepresentation.ImageKey))
                });

            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldPositionSource,
                    Text = technicalPoint.PointId()
                });

            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldPointRole,
                    Text = technicalPoint.PointRole.GetTranslation()
                });

            // These station rows come from the technical point; only the antenna height below is
            // read from the GNSS setup itself.
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldDateTime,
                    Text = technicalPoint.DateTime.AsDateTime()
                });

            // Passes NaN as the argument to TrueVerticalAntennaHeight and formats the result as a
            // distance in the project's units.
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldAntennaHeight,
                    Text = gnssInstrumentSetup.TrueVerticalAntennaHeight(double.NaN).AsDistance(unitSettings)
                });

            // The layer colour is only consulted when the setup has no style of its own.
            var gnssObservationLayer = predefinedLayers.GNSSObservation;

            // The colour comes from the setup's own stroke colour, then the GNSS observation
            // layer's stroke colour, then black when neither exists.
            var setupStyle = ((ISetup)gnssInstrumentSetup).SetupStyle;

            var color = setupStyle != null
                            ? setupStyle.StrokeColor
                            : gnssObservationLayer != null
                                ? gnssObservationLayer.Style.StrokeColor
                                : Color.Black;

            // Writes the BGR value as eight uppercase, zero-padded hex digits after '#'. For
            // example, a value of 255 becomes "#000000FF".
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldColor,
                    Text = string.Format(CultureInfo.InvariantCulture, "#{0:X8}", color.ToBgr())
                });

            // Known colours are shown by their predefined name; any other colour falls back to the
            // colour's own ToString text.
            var colorName = PredefinedColor.IsKnownColor(color)
                                ? PredefinedColor.GetColorName(color)
                                : color.ToString();

            // Without a setup style the label reads as the by-layer text even when the colour fell
            // back to black. With a setup style it shows the colour name computed above.
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldColorLabel,
                    Text = setupStyle == null ? Properties.Resources.ExtendedData_Name_ByLayer : colorName
                });

            // ExtendedPosition derives the local grid, height and WGS84 values from the technical
            // point using the ordinate and transformation providers, and every remaining field
            // reads from it.
            var ordinateProvider = dataContext.OrdinateProvider;
            var extendedPosition = new ExtendedPosition(
                technicalPoint,
                ordinateProvider,
                dataContext.TransformationSetProvider);

            // The local position may be null; easting is read from Y and northing from X, and a
            // missing position is passed on as NaN before formatting.
            var lPosition = extendedPosition.LocalGridPosition;
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldEasting,
                    Text = (lPosition?.Y ?? double.NaN).AsDistance(unitSettings)
                });
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldNorthing,
                    Text = (lPosition?.X ?? double.NaN).AsDistance(unitSettings)
                });

            // The three heights are formatted directly with no null fallback, so they are
            // value-typed or handled by AsDistance itself.
            var orthometricHeight = extendedPosition.OrthometricHeight;
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldOrthometricHeight,
                    Text = orthometricHeight.AsDistance(unitSettings)
                });

            var ellipsoidalHeight = extendedPosition.EllipsoidalHeight;
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldEllipsoidalHeight,
                    Text = ellipsoidalHeight.AsDistance(unitSettings)
                });

            var geoidSeparation = extendedPosition.GeoidSeparation;
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldGeoidSeparation,
                    Text = geoidSeparation.AsDistance(unitSettings)
                });

            // Latitude is read from X, longitude from Y and ellipsoidal height from Z. A null
            // WGS84 position gives NaN for all three. The two true flags are passed unchanged to
            // both angle formatters.
            var wGS84Position = extendedPosition.WGS84EllipsoidalPosition;
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldWGS84Latitude,
                    Text = (wGS84Position?.X ?? double.NaN).AsLatitude(unitSettings, true, true)
                });
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldWGS84Longitude,
                    Text = (wGS84Position?.Y ?? double.NaN).AsLongitude(unitSettings, true, true)
                });
            schemaData.AddData(
                new SimpleData
                {
                    Name = KmlFields.SimpleFieldWGS84Height,
                    Text = (wGS84Position?.Z ?? double.NaN).AsDistance(unitSettings)
                });

            // Fields appear in schema declaration order: label, image key, station rows, colour
            // pair, local position, then WGS84 position.
            return schemaData;
        }

        /// <summary>
        /// Gets the inline ballon style text.
        /// </summary>
        /// <param name="setup">The setup.</param>
        /// <param name="queryCache">The query cache.</param>
        /// <param name="coordinateOrder">The coordinate order.</param>
        /// <returns>The ballon style text.</returns>
        private static string GetInlineBalloonStyleText(
            object setup,
            object queryCache,
            CoordinateOrder coordinateOrder)
        {
            // Both object parameters are cast directly, so setup must be an ISetup and queryCache
            // an IQueryCache, or an InvalidCastException is thrown.
            var technicalPoint = ((ISetup)setup).TechnicalPoint;

            // A setup without a technical point gets empty balloon text rather than a template
            // with no image lookup.
            if (technicalPoint == null)
            {
                return string.Empty;
            }

            // Invariant culture keeps any writer-side formatting independent of the machine's
            // locale. Both writers are disposed at method exit, after ToString has captured the
            // text.
            using var stringWriter = new StringWriter(System.Globalization.CultureInfo.InvariantCulture);
            using var writer = new HtmlTextWriter(stringWriter);

            // Each RenderEndTag closes the most recently opened tag, so the begin and end calls
            // must stay paired in this order: style inside head, then the body.
            writer.RenderBeginTag(HtmlTextWriterTag.Head);

            writer.RenderBeginTag(HtmlTextWriterTag.Style);

            // Two style sheets are embedded into the one style element: the first is named by a
            // resource and the second by a fixed name.
            Extensions.AddEmbeddedStyle(writer, Properties.Resources.ExtendedDataStyle);
            Extensions.AddEmbeddedStyle(writer, "ExtendedDataTableStyle");
            writer.RenderEndTag();

            writer.RenderEndTag();

            // The body starts with the setup's image and label, which are bound by the image key
            // and label field names rather than literal values, followed by the property tables.
            writer.RenderBeginTag(HtmlTextWriterTag.Body);

            // embed setup image
            writer.AddEntityRepresentation(
                GNSSInstrumentSetupType,
                KmlFields.SimpleFieldImageKey,
                KmlFields.SimpleFieldLabel);

            // The shared categories are copied into a list so that image categories for this
            // technical point can be appended after them. For example, three shared categories and
            // two linked images give five tables.
            var categories = GetSharedPropertyCategories(coordinateOrder).ToList();

            var queryCacheImages =
                ((IQueryCache)queryCache).EntityToImage[technicalPoint]
                .ToList()
                .Select(
                    image => image.CreatePropertyCategory(
                        GNSSInstrumentSetupType));

            // Image categories come last, so the shared rows keep the same layout as in the shared
            // balloon.
            categories.AddRange(queryCacheImages);

            foreach (var category in categories)
            {
                writer.AddPropertyCategory(category);
            }

            // Closes the body; the head was already closed above.
            writer.RenderEndTag();

            return stringWriter.ToString();
        }

        /// <summary>
        /// Gets the shared ballon style text.
        /// </summary>
        /// <param name="coordinateOrder">The coordinate order.</param>
        /// <returns>The ballon style text.</returns>
        private static string GetSharedBalloonStyleText(CoordinateOrder coordinateOrder)
        {
            // Same head, style and body structure as the inline text, but without the per-setup
            // image categories. It therefore needs no setup or cache and can back the single
            // shared style.
            using var stringWriter = new StringWriter(CultureInfo.InvariantCulture);
            using var writer = new HtmlTextWriter(stringWriter);

            writer.RenderBeginTag(HtmlTextWriterTag.Head);

            writer.RenderBeginTag(HtmlTextWriterTag.Style);

            Extensions.AddEmbeddedStyle(writer, Properties.Resources.ExtendedDataStyle);
            Extensions.AddEmbeddedStyle(writer, "ExtendedDataTableStyle");
            writer.RenderEndTag();

            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Body);

            // embed station image
            writer.AddEntityRepresentation(
                GNSSInstrumentSetupType,
                KmlFields.SimpleFieldImageKey,
                KmlFields.SimpleFieldLabel);

            // Categories are rendered in list order: station, local position, then WGS84 position.
            foreach (var category in GetSharedPropertyCategories(coordinateOrder))
            {
                writer.AddPropertyCategory(category);
            }

            // Closes the body before the text is read, so the returned markup is complete.
            writer.RenderEndTag();
            return stringWriter.ToString();
        }

        /// <summary>
        /// Gets the shared property categories.
        /// </summary>
        /// <param name="coordinateOrder">The coordinate order.</param>
        /// <returns>The shared property categories.</returns>
        private static IEnumerable<PropertyCategory> GetSharedPropertyCategories(CoordinateOrder coordinateOrder)
        {
            // Three tables whose rows refer to schema fields by name, so each name must exist in
            // the schema. Text rows align left and numeric or date rows align right. The colour
            // label row nests the raw colour field as an item with class colorbox and a height of
            // 1em. In the local table, EN order puts easting before northing; any other order puts
            // northing first, and the heights always follow.
            return new List<PropertyCategory>
            {
                new PropertyCategory(
                    Properties.Resources.Category_Name_Station,
                    GNSSInstrumentSetupType,
                    new List<PropertyDefinition>
                    {
                        new PropertyDefinition(
                                                           KmlFields.SimpleFieldPositionSource,
                                                           new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                        new PropertyDefinition(
                                                           KmlFields.SimpleFieldPointRole,
                                                           new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                        new PropertyDefinition(
                                                           KmlFields.SimpleFieldDateTime,
                                                           new StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                        new PropertyDefinition(
                                                           KmlFields.SimpleFieldAntennaHeight,
                                                           new StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                        new PropertyDefinition(
                                                           KmlFields.SimpleFieldColorLabel,
                                                           new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left"))
                        {
                            Item = new PropertyDefinition(
                                                           KmlFields.SimpleFieldColor,
                                                           new StyleAttribute(HtmlTextWriterStyle.Height, "1em")),
                            ItemClass = "colorbox"
                        }
                    }),
                new PropertyCategory(
                    Properties.Resources.Category_Name_LocalPosition,
                    GNSSInstrumentSetupType,
                    new List<PropertyDefinition>
                    {
                        coordinateOrder == CoordinateOrder.EN
                            ? new PropertyDefinition(
                                  KmlFields.SimpleFieldEasting,
                                  new StyleAttribute(HtmlTextWriterStyle.TextAlign, "right"))
                            : new PropertyDefinition(
                                  KmlFields.SimpleFieldNorthing,
                                  new StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                        coordinateOrder == CoordinateOrder.EN
                            ? new PropertyDefinition(
                                  KmlFields.SimpleFieldNorthing,
                                  new StyleAttribute(HtmlTextWriterStyle.TextAlign, "right"))
                            : new PropertyDefinition(
                                  KmlFields.SimpleFieldEasting,
                                  new StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                        new PropertyDefinition(
                                                     KmlFields.SimpleFieldOrthometricHeight,
                                                     new StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                        new PropertyDefinition(
                                                     KmlFields.SimpleFieldEllipsoidalHeight,
                                                     new StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                        new PropertyDefinition(
                                                     KmlFields.SimpleFieldGeoidSeparation,
                                                     new StyleAttribute(HtmlTextWriterStyle.TextAlign, "right"))
                    }),
                new PropertyCategory(
                    Properties.Resources.Category_Name_WGS84Position,
                    GNSSInstrumentSetupType,
                    new List<PropertyDefinition>
                     {
                         new PropertyDefinition(
                                                          KmlFields.SimpleFieldWGS84Latitude,
                                                          new StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                         new PropertyDefinition(
                                                          KmlFields.SimpleFieldWGS84Longitude,
                                                          new StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                         new PropertyDefinition(
                                                          KmlFields.SimpleFieldWGS84Height,
                                                          new StyleAttribute(HtmlTextWriterStyle.TextAlign, "right"))
                     })
            };
        }

        #endregion
    }
}
