/*
 * Builds the KML export description of a line feature: a schema of string fields, the per-line
 * SchemaData that fills them, extra Data entries for code attributes and images, and HTML balloon
 * texts that lay these values out. The constructor builds the schema once. GetSchemaData then
 * writes one SimpleData per field, in the same order the constructor declares them, reading
 * labels, layers, measurements and style from the DataContext. GetSharedBalloonStyle yields one
 * balloon under a fixed id, built from the fixed property categories. GetInlineBalloonStyle builds
 * a per-line balloon that also lists the first code instance's attributes and adds one category
 * per linked image, whose names match the Data names written by GetCustomData.
 */
using System;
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
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using SharpKml.Base;
using SharpKml.Dom;
using Color32 = SharpKml.Base.Color32;

namespace Alrinor.Sprout.Data.Kml.Export
{
    /// <summary>
    ///   Represents a KML Schema instance for sprout <see cref="ILine">ILines</see>.
    /// </summary>
    internal sealed class LineSchema
    {
        /// <summary>
        /// Root of the export's asset directory; images are resolved under its Category_Images
        /// subfolder and icons under its Category_Icons subfolder.
        /// </summary>
        private readonly string path;
        /// <summary>
        /// Built once in the constructor and never replaced; its Id doubles as the SchemaUrl that
        /// every SchemaData from GetSchemaData points to.
        /// </summary>
        private readonly Schema schema;

        /// <summary>
        ///   Initializes a new instance of the <see cref="LineSchema" /> class.
        /// </summary>
        /// <param name="path"> The path to the asset directory. </param>
        internal LineSchema(string path)
        {
            this.path = path;

            // The schema's Name comes from LineType and its Id from LineTypeId, so SchemaUrl
            // evaluates to "Alrinor.Sprout.Data.Kml.Line".
            this.schema = new Schema
                              {
                                  Name = LineType,
                                  Id = LineTypeId
                              };

            // Every field is declared with FieldType "string", so each SimpleData value written
            // later is plain text. The label and image key fields carry no DisplayName; both
            // balloon texts pass their names to AddEntityRepresentation.
            this.schema.AddField(new SimpleField
                                     {
                                         Name = KmlFields.SimpleFieldLabel,
                                         FieldType = "string"
                                     });
            this.schema.AddField(new SimpleField
                                     {
                                         Name = KmlFields.SimpleFieldImageKey,
                                         FieldType = "string"
                                     });
            // The line id, date time, shape type and layer fields are the rows of the Feature
            // category in GetSharedPropertyCategories.
            this.schema.AddField(new SimpleField
                                     {
                                         Name = KmlFields.SimpleFieldLineId,
                                         DisplayName = global::Alrinor.Sprout.Data.Kml.Properties.Resources.ExtendedData_Name_LineId,
                                         FieldType = "string"
                                     });
            this.schema.AddField(new SimpleField
                                     {
                                         Name = KmlFields.SimpleFieldDateTime,
                                         DisplayName = global::Alrinor.Sprout.Data.Kml.Properties.Resources.ExtendedData_Name_DateTime,
                                         FieldType = "string"
                                     });
            this.schema.AddField(new SimpleField
                                     {
                                         Name = KmlFields.SimpleFieldShapeType,
                                         DisplayName = global::Alrinor.Sprout.Data.Kml.Properties.Resources.ExtendedData_Name_Shape,
                                         FieldType = "string"
                                     });

            this.schema.AddField(new SimpleField
                                     {
                                         Name = KmlFields.SimpleFieldLayer,
                                         DisplayName = global::Alrinor.Sprout.Data.Kml.Properties.Resources.ExtendedData_Name_Layer,
                                         FieldType = "string"
                                     });
            // Points through Length2D form the Details category, in the same order as declared
            // here.
            this.schema.AddField(new SimpleField
                                     {
                                         Name = KmlFields.SimpleFieldPoints,
                                         DisplayName = global::Alrinor.Sprout.Data.Kml.Properties.Resources.ExtendedData_Name_Points,
                                         FieldType = "string"
                                     });
            // Heights and lengths are declared as string, because the text written for them comes
            // from a distance formatter.
            this.schema.AddField(new SimpleField
                                     {
                                         Name = KmlFields.SimpleFieldMaxHeigth,
                                         DisplayName = global::Alrinor.Sprout.Data.Kml.Properties.Resources.ExtendedData_Name_MaxHeight,
                                         FieldType = "string"
                                     });
            this.schema.AddField(new SimpleField
                                     {
                                         Name = KmlFields.SimpleFieldMinHeigth,
                                         DisplayName = global::Alrinor.Sprout.Data.Kml.Properties.Resources.ExtendedData_Name_MinHeight,
                                         FieldType = "string"
                                     });
            this.schema.AddField(new SimpleField
                                     {
                                         Name = KmlFields.SimpleFieldLength,
                                         DisplayName = global::Alrinor.Sprout.Data.Kml.Properties.Resources.ExtendedData_Name_Length,
                                         FieldType = "string"
                                     });
            this.schema.AddField(new SimpleField
                                     {
                                         Name = KmlFields.SimpleFieldLength2D,
                                         DisplayName = global::Alrinor.Sprout.Data.Kml.Properties.Resources.ExtendedData_Name_Length2D,
                                         FieldType = "string"
                                     });
            // Stroke color and thickness are each declared twice: a raw value without a
            // DisplayName, and a captioned label such as a color name or "0.5 mm". None of these
            // four fields appears in the shared property categories.
            this.schema.AddField(new SimpleField
                                     {
                                         Name = KmlFields.SimpleFieldStrokeColor,
                                         FieldType = "string"
                                     });
            this.schema.AddField(new SimpleField
                                     {
                                         Name = KmlFields.SimpleFieldStrokeColorLabel,
                                         DisplayName = global::Alrinor.Sprout.Data.Kml.Properties.Resources.ExtendedData_Name_LineColor,
                                         FieldType = "string"
                                     });
            this.schema.AddField(new SimpleField
                                     {
                                         Name = KmlFields.SimpleFieldThickness,
                                         FieldType = "string"
                                     });
            this.schema.AddField(new SimpleField
                                     {
                                         Name = KmlFields.SimpleFieldThicknessLabel,
                                         DisplayName = global::Alrinor.Sprout.Data.Kml.Properties.Resources.ExtendedData_Name_LineWidth,
                                         FieldType = "string"
                                     });
            // Code, description and group are the rows of the Code category; the inline balloon
            // appends code attribute rows to that same category.
            this.schema.AddField(new SimpleField
                                     {
                                         Name = KmlFields.SimpleFieldCode,
                                         DisplayName = global::Alrinor.Sprout.Data.Kml.Properties.Resources.ExtendedData_Name_Code,
                                         FieldType = "string"
                                     });
            this.schema.AddField(new SimpleField
                                     {
                                         Name = KmlFields.SimpleFieldCodeDescription,
                                         DisplayName = global::Alrinor.Sprout.Data.Kml.Properties.Resources.ExtendedData_Name_Code_Description,
                                         FieldType = "string"
                                     });
            this.schema.AddField(new SimpleField
                                     {
                                         Name = KmlFields.SimpleFieldCodeGroup,
                                         DisplayName = global::Alrinor.Sprout.Data.Kml.Properties.Resources.ExtendedData_Name_CodeGroup,
                                         FieldType = "string"
                                     });
        }

        /// <summary>
        ///   Returns the id given to the <see cref="BalloonStyle">BalloonStyle</see> of the <see cref="LineSchema">LineSchema</see>.
        /// </summary>
        internal static string LineBallonStyleId
        {
            // Used as the BalloonStyle Id in GetSharedBalloonStyle, so other styles can refer to
            // the shared balloon by this value.
            get
            { return "Alrinor.Sprout.Data.Kml.Line.Balloon"; }
        }

        /// <summary>
        ///   Gets the name of the <see cref="LineSchema">LineSchema</see>.
        /// </summary>
        internal static string LineType
        {
            // Serves as the schema Name, as the owner type passed to every PropertyCategory, and
            // as the type given to AddEntityRepresentation.
            get
            { return "Line"; }
        }

        /// <summary>
        ///   Gets the Id given to a <see cref="ILine">ILine</see> Schema instance.
        /// </summary>
        internal static string LineTypeId
        {
            // Also the schema Id, which SchemaUrl returns.
            get
            { return "Alrinor.Sprout.Data.Kml.Line"; }
        }

        /// <summary>
        ///   Gets the <see cref="LineSchema">LineSchema</see> instance.
        /// </summary>
        internal Schema Schema
        {
            get
            { return this.schema; }
        }

        /// <summary>
        ///   Gets the <see cref="LineSchema">LineSchema</see> url.
        /// </summary>
        internal string SchemaUrl
        {
            // Returns the bare id with no prefix; GetSchemaData wraps it in a relative Uri.
            get
            { return this.schema.Id; }
        }

        /// <summary>
        ///   Returns an inline <see cref="BalloonStyle">BalloonStyle</see> for the ILine.
        /// </summary>
        /// <param name="line"> The <see cref="ILine">ILine</see> used to create the <see cref="BalloonStyle">BalloonStyle</see>. </param>
        /// <param name="queryCache"> The <see cref="IQueryCache">IQueryCache</see> used to get image relationships. </param>
        /// <returns> A <see cref="BalloonStyle">BalloonStyle</see> for the ILine Shape Type.. </returns>
        internal static BalloonStyle GetInlineBalloonStyle(object line, object queryCache)
        {
            // Line and query cache are typed as object here, but GetInlineBalloonStyleText casts
            // them to ILine, IQueryCache and IEntity, so any other type makes the cast throw
            // InvalidCastException. Unlike the shared balloon, this one gets no Id and no
            // background color.
            return new BalloonStyle
                       {
                           Text = GetInlineBalloonStyleText(line, queryCache)
                       };
        }

        /// <summary>
        ///   Gets a <see cref="BalloonStyle">BalloonStyle</see> instance that can referenced by other Features styles.
        /// </summary>
        /// <returns> A <see cref="BalloonStyle">BalloonStyle</see> instance that can referenced by other Features styles. </returns>
        internal static BalloonStyle GetSharedBalloonStyle()
        {
            // The fixed id lets features reference this style. Its text lists only the shared
            // categories, never the code attributes or images of a particular line.
            return new BalloonStyle
                       {
                           Id = LineBallonStyleId,
                           BackgroundColor = new Color32(255, 162, 162, 162),
                           Text = GetSharedBalloonStyleText()
                       };
        }

        /// <summary>
        ///   Returns the custom data associated with the line.
        /// </summary>
        /// <param name="line"> The line </param>
        /// <param name="dataContext"> The DataContext </param>
        /// <returns> An enumerable of Data. </returns>
        internal IEnumerable<SharpKml.Dom.Data> GetCustomData(ILine line, DataContext dataContext)
        {
            // The context and its query cache are dereferenced without a null check.
            var queryCache = dataContext.QueryCache;
            var imageData = new List<SharpKml.Dom.Data>();

            // Only the first code instance is read; attributes of any further instances are not
            // exported. When CodeInstances is null or empty, or the first instance has no
            // attributes, no attribute data is added and only image data follows.
            if (line.CodeInstances != null)
            {
                IDictionary<string, object> attributes = null;

                var codeInstance = line.CodeInstances.FirstOrDefault();

                if (codeInstance != null)
                {
                    attributes = codeInstance.Attributes;
                }

                if (attributes != null)
                {
                    // Each attribute becomes one Data whose Name is the attribute prefix plus the
                    // key. For example, key "Material" gives SimpleFieldCodeAttribute +
                    // "Material", the same name the inline balloon adds as a row. A null value
                    // gives a null Value rather than an exception.
                    imageData.AddRange(attributes.Select(codeAttribute =>
                                                             new SharpKml.Dom.Data
                                                                 {
                                                                     Name = KmlFields.SimpleFieldCodeAttribute + codeAttribute.Key,
                                                                     DisplayName = codeAttribute.Key,
                                                                     Value = codeAttribute.Value?.ToString()
                                                                 }));
                }
            }

            // ToList snapshots the images linked to this line in the cache, while the Select and
            // Where stay lazy and run once in the foreach below. Each image builds its own data
            // set against the images subfolder of the asset path, and sets that come back null are
            // dropped.
            var imageDataSets = queryCache.EntityToImage[line].ToList()
                                          .Select(image => image.CreateData(Path.Combine(this.path, Resources.Category_Images), dataContext))
                                          .Where(dataSet => dataSet != null);

            // Data sets are flattened in image order after the code attributes, so the returned
            // list holds attribute entries first.
            foreach (var imageDataSet in imageDataSets)
            {
                imageData.AddRange(imageDataSet);
            }

            return imageData;
        }

        /// <summary>
        ///   Gets a <see cref="SchemaData">SchemaData</see> instance for the line.
        /// </summary>
        /// <param name="line"> The line. </param>
        /// <param name="dataContext"> The dataContext. </param>
        /// <returns> A <see cref="SchemaData">SchemaData</see> instance for a shape. </returns>
        internal SchemaData GetSchemaData(ILine line, DataContext dataContext)
        {
            // Validation runs before anything is written, so a missing line, unit settings or
            // representation provider stops the export with an exception instead of producing a
            // partial SchemaData.
            if (line == null)
            {
                throw new ArgumentNullException(nameof(line));
            }

            // The direct cast throws if UnitSettings is of another type; a null value passes the
            // cast and is rejected by the check below.
            var unitSettings = (IUnitSettings)dataContext.ProjectSettings.UnitSettings;
            if (unitSettings == null)
            {
                throw new ArgumentException("UnitSettings cannot be null");
            }

            // ShapeStyleFactory is not checked for null and is used only later, when the stroke
            // style is queried.
            var shapeStyleFactory = dataContext.ShapeStyleFactory;

            var entityRepresentationProvider = dataContext.EntityRepresentationProvider;
            if (entityRepresentationProvider == null)
            {
                throw new ArgumentException("EntityRepresentationProvider Cannot be null");
            }

            // The representation supplies the label and the image key; the direct cast requires
            // the provider to return an EntityRepresentation.
            var entityRepresentation = (EntityRepresentation)entityRepresentationProvider.GetRepresentation(line);

            // The AddData calls below follow the order of the fields declared in the constructor.
            var schemaData = new SchemaData
                                 {
                                     SchemaUrl = new Uri(this.SchemaUrl, UriKind.Relative)
                                 };

            // The label text comes from the entity representation, not from the line itself.
            schemaData.AddData(new SimpleData
                                   {
                                       Name = KmlFields.SimpleFieldLabel,
                                       Text = entityRepresentation.Label
                                   });

            // The icon for the representation's image key is turned into a path relative to the
            // icons subfolder of the asset directory.
            schemaData.AddData(new SimpleData
                                   {
                                       Name = KmlFields.SimpleFieldImageKey,
                                       Text = AssetsProvider.GetRelativeIconPath(Path.Combine(this.path, Resources.Category_Icons), Base.Utilities.GetIcon(entityRepresentation.ImageKey))
                                   });

            schemaData.AddData(new SimpleData
                                   {
                                       Name = KmlFields.SimpleFieldLineId,
                                       Text = line.FeatureId
                                   });

            // The line's date time is written as text through FormatHelper.AsDateTime.
            schemaData.AddData(new SimpleData
                                   {
                                       Name = KmlFields.SimpleFieldDateTime,
                                       Text = FormatHelper.AsDateTime(line.DateTime)
                                   });

            // The shape type is always the resource text for a line, whatever kind of shape the
            // line holds.
            schemaData.AddData(new SimpleData
                                   {
                                       Name = KmlFields.SimpleFieldShapeType,
                                       Text = Properties.Resources.Line
                                   });

            ICode code = null;
            ICodeGroup codeGroup = null;

            CodeInfo codeInfo;
            // Code and group stay null when no code info is found; the layer fallback and the
            // three code fields below handle that case.
            if (Base.Extensions.TryGetCodeInfo(line, dataContext, out codeInfo))
            {
                code = codeInfo.Code;
                codeGroup = codeInfo.CodeGroup;
            }

            var layerFactory = dataContext.LayerFactory;

            // Layer name precedence is the line's own layer, then the code's layer, then the
            // factory's default layer, then the Lines resource text when there is no factory. For
            // a line with no layer whose code has layer "Roads", the name is "Roads" even when a
            // factory is present. The factory default is still computed first, even when it is
            // overridden.
            string layerName = layerFactory != null ? layerFactory.GetDefaultLayer(line).Name : Resources.Lines;

            if (line.Layer != null)
            {
                layerName = line.Layer.Name;
            }
            else if (code != null && code.Layer != null)
            {
                layerName = code.Layer.Name;
            }

            schemaData.AddData(new SimpleData
                                   {
                                       Name = KmlFields.SimpleFieldLayer,
                                       Text = layerName
                                   });

            // The extended wrapper supplies the elevations and lengths below, using the context's
            // transformation set provider.
            var extendedLine = new ExtendedLine(
                line,
                dataContext.TransformationSetProvider,
                true);

            // Only non-null points are counted, so a shape with points p1, null, p2 yields "2". A
            // line without a shape gets the empty-string resource rather than "0".
            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldPoints,
                Text = (line.Shape == null)
                    ? Resources.EmptyString
                    : line.Shape.QueryPoints().Count(p => p != null).ToString(CultureInfo.InvariantCulture)
            });

            // Each measurement is converted to text by FormatHelper.AsDistance under the project's
            // unit settings.
            var maxHeight = extendedLine.MaxElev;

            schemaData.AddData(new SimpleData
                                   {
                                       Name = KmlFields.SimpleFieldMaxHeigth,
                                       Text = FormatHelper.AsDistance(maxHeight, unitSettings)
                                   });

            // MinElev is written the same way as the maximum, under the same unit settings.
            var minHeight = extendedLine.MinElev;

            schemaData.AddData(new SimpleData
                                   {
                                       Name = KmlFields.SimpleFieldMinHeigth,
                                       Text = FormatHelper.AsDistance(minHeight, unitSettings)
                                   });

            // Length and Length2D both come from the same extended line, written as two separate
            // fields.
            var length = extendedLine.Length;

            schemaData.AddData(new SimpleData
                                   {
                                       Name = KmlFields.SimpleFieldLength,
                                       Text = FormatHelper.AsDistance(length, unitSettings)
                                   });

            var length2D = extendedLine.Length2D;

            schemaData.AddData(new SimpleData
                                   {
                                       Name = KmlFields.SimpleFieldLength2D,
                                       Text = FormatHelper.AsDistance(length2D, unitSettings)
                                   });

            // The query result starts as the default value and is filled by GetShapeStyle through
            // ref. It must be filled before the thickness, color and color name calls, which all
            // read it alongside the predefined line layer defaults.
            ShapeStyleQueryResult shapeStyleQueryResult = default(ShapeStyleQueryResult);
            shapeStyleFactory.GetShapeStyle(line, ref shapeStyleQueryResult);

            // The predefined line layer's style gives the fallback thickness and color passed to
            // the two stroke queries below.
            var predefinedLayerStyle = dataContext.PredefinedLayers.Line;

            var thickness = line.Style.GetStrokeThickness(predefinedLayerStyle.Style.StrokeThickness, shapeStyleQueryResult);

            // A zero thickness is exported as 1, so a zero never reaches the thickness value or
            // its millimetre label.
            if (thickness == 0)
            {
                thickness = 1;
            }

            var lineColor = line.Style.GetStrokeColor(predefinedLayerStyle.Style.StrokeColor, shapeStyleQueryResult);

            // The color label is derived from the resolved color together with the same query
            // result.
            var lineColorLabel = lineColor.GetStrokeColorName(shapeStyleQueryResult);

            // The color text is "#" followed by whatever ToBgr returns, formatted with the
            // invariant culture.
            schemaData.AddData(new SimpleData
                                   {
                                       Name = KmlFields.SimpleFieldStrokeColor,
                                       Text = string.Format(CultureInfo.InvariantCulture, "#{0}", lineColor.ToBgr())
                                   });

            schemaData.AddData(new SimpleData
                                   {
                                       Name = KmlFields.SimpleFieldStrokeColorLabel,
                                       Text = lineColorLabel
                                   });

            schemaData.AddData(new SimpleData
                                   {
                                       Name = KmlFields.SimpleFieldThickness,
                                       Text = thickness.ToString(CultureInfo.InvariantCulture)
                                   });

            // The label is a quarter of the thickness, shown in millimetres with at most one
            // decimal. Thickness 2 gives "0.5 mm", and thickness 4 gives "1 mm" because the "#"
            // drops a trailing zero.
            schemaData.AddData(new SimpleData
                                   {
                                       Name = KmlFields.SimpleFieldThicknessLabel,
                                       Text = (thickness * 0.25).ToString("0.# mm", CultureInfo.InvariantCulture)
                                   });

            // Without a code, the code field reads the NoCode resource, and the description and
            // group read the empty-string resource. The group is checked on its own, so a code
            // without a group still leaves the group field empty.
            schemaData.AddData(new SimpleData
                                   {
                                       Name = KmlFields.SimpleFieldCode,
                                       Text = code != null ? code.Name : Resources.NoCode
                                   });

            schemaData.AddData(new SimpleData
                                   {
                                       Name = KmlFields.SimpleFieldCodeDescription,
                                       Text = code != null ? code.Description : Resources.EmptyString
                                   });

            schemaData.AddData(new SimpleData
                                   {
                                       Name = KmlFields.SimpleFieldCodeGroup,
                                       Text = codeGroup != null ? codeGroup.Name : Resources.EmptyString
                                   });

            return schemaData;
        }

        /// <summary>
        ///   Creates the text of an inline <see cref="BalloonStyle">BalloonStyle</see> from the provided line and query cache.
        /// </summary>
        /// <param name="line"> The line used to create the style text. </param>
        /// <param name="queryCache"> The query </param>
        /// <returns> The style text for an Inline style. </returns>
        private static string GetInlineBalloonStyleText(object line, object queryCache)
        {
            // Builds the HTML balloon text: a head holding the embedded style block, then a body
            // with the entity header and the property categories.
            using (var styleWriter = new StringWriter(CultureInfo.InvariantCulture))
            {
                using (var writer = new HtmlTextWriter(styleWriter))
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Head);

                    writer.RenderBeginTag(HtmlTextWriterTag.Style);
                    writer.AddEmbeddedStyle(Resources.Style_Block_Text);
                    writer.RenderEndTag();

                    writer.RenderEndTag();

                    writer.RenderBeginTag(HtmlTextWriterTag.Body);

                    // The header is given the names of the image key and label fields rather than
                    // their values.
                    writer.AddEntityRepresentation(LineType, KmlFields.SimpleFieldImageKey, KmlFields.SimpleFieldLabel);

                    // GetSharedPropertyCategories returns new objects on every call, so adding
                    // attribute rows and image categories to this list leaves the shared balloon
                    // text unchanged.
                    var categories = GetSharedPropertyCategories().ToList();

                    // The same first-instance rule as GetCustomData applies: only the first code
                    // instance's attributes become rows.
                    var codeInstances = ((ILine)line).CodeInstances;

                    var codeInstance = codeInstances != null ? codeInstances.FirstOrDefault() : null;

                    IDictionary<string, object> codeAttributes = null;

                    if (codeInstance != null)
                    {
                        codeAttributes = codeInstance.Attributes;
                    }

                    // Code attribute rows are added only when the Code category is found by its
                    // resource name. Otherwise the attributes are not listed, although
                    // GetCustomData still exports them as data.
                    var lineCodeCategory = categories.FirstOrDefault(c => string.Equals(c.Name, Resources.Category_Name_Code));

                    if (codeAttributes != null && codeAttributes.Count > 0 && lineCodeCategory != null)
                    {
                        foreach (var codeAttribute in codeAttributes)
                        {
                            // Each row's property name uses the same prefix plus key as the Data
                            // Name in GetCustomData, so both refer to the same value. Unlike the
                            // shared rows, these rows set IgnoreOwnerType.
                            var attributeDefinition = new PropertyDefinition(KmlFields.SimpleFieldCodeAttribute + codeAttribute.Key,
                                                                             new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left"))
                                                          {
                                                              IgnoreOwnerType = true
                                                          };

                            lineCodeCategory.TryAddPropertyDefinition(attributeDefinition);
                        }
                    }

                    // Each image linked to the line adds its own category after the three shared
                    // ones, in the order the cache returns them.
                    var images = ((IQueryCache)queryCache).EntityToImage[(IEntity)line].ToList();

                    if (images.Count > 0)
                    {
                        categories.AddRange(images.Select(image => image.CreatePropertyCategory(LineType)));
                    }

                    foreach (var lineFeatureCategory in categories)
                    {
                        writer.AddPropertyCategory(lineFeatureCategory);
                    }

                    // Closes the body; the head was already closed before the body opened.
                    writer.RenderEndTag();
                }

                // The text is read after the HtmlTextWriter block ends, so all written markup is
                // already in the StringWriter.
                return styleWriter.ToString();
            }
        }

        /// <summary>
        ///   Provides the text of the shared Balloon style for line entities.
        /// </summary>
        /// <returns> The text of the BalloonStyle identified by LineBallonStyleId. </returns>
        private static string GetSharedBalloonStyleText()
        {
            // Produces the same markup as the inline text, but with only the three shared
            // categories and no per-line data, so it needs neither a line nor a cache.
            using (var styleWriter = new StringWriter(CultureInfo.InvariantCulture))
            {
                using (var writer = new HtmlTextWriter(styleWriter))
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Head);

                    writer.RenderBeginTag(HtmlTextWriterTag.Style);
                    writer.AddEmbeddedStyle(Resources.Style_Block_Text);
                    writer.RenderEndTag();

                    writer.RenderEndTag();

                    writer.RenderBeginTag(HtmlTextWriterTag.Body);

                    writer.AddEntityRepresentation(LineType, KmlFields.SimpleFieldImageKey, KmlFields.SimpleFieldLabel);

                    foreach (var category in GetSharedPropertyCategories())
                    {
                        writer.AddPropertyCategory(category);
                    }

                    writer.RenderEndTag();
                }

                return styleWriter.ToString();
            }
        }

        /// <summary>
        ///   Provides property categories for line instances.
        /// </summary>
        /// <returns> An enumerable of property categories. </returns>
        private static IEnumerable<PropertyCategory> GetSharedPropertyCategories()
        {
            // Returns three categories in fixed order: Feature (id, date time, shape, layer), Code
            // (code, description, group) and Details (points, heights, lengths). Date time,
            // heights and lengths are right-aligned and all other rows are left-aligned. The
            // stroke, thickness, label and image key fields are not listed here.
            return new List<PropertyCategory>
                       {
                           new PropertyCategory(Resources.Category_Name_Feature, LineType,
                                                    new List<PropertyDefinition>
                                                            {
                                                                new PropertyDefinition(KmlFields.SimpleFieldLineId,
                                                                                       new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                                                                new PropertyDefinition(KmlFields.SimpleFieldDateTime,
                                                                                       new StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                                                                new PropertyDefinition(KmlFields.SimpleFieldShapeType,
                                                                                       new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                                                                new PropertyDefinition(KmlFields.SimpleFieldLayer,
                                                                                       new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left"))
                                                            }),
                           new PropertyCategory(Resources.Category_Name_Code, LineType,
                                                    new List<PropertyDefinition>
                                                            {
                                                                new PropertyDefinition(KmlFields.SimpleFieldCode,
                                                                                       new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                                                                new PropertyDefinition(KmlFields.SimpleFieldCodeDescription,
                                                                                       new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                                                                new PropertyDefinition(KmlFields.SimpleFieldCodeGroup,
                                                                                       new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left"))
                                                            }),
                           new PropertyCategory(Resources.Category_Name_Details, LineType,
                                                    new List<PropertyDefinition>
                                                            {
                                                                new PropertyDefinition(KmlFields.SimpleFieldPoints,
                                                                                       new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
                                                                new PropertyDefinition(KmlFields.SimpleFieldMaxHeigth,
                                                                                       new StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                                                                new PropertyDefinition(KmlFields.SimpleFieldMinHeigth,
                                                                                       new StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                                                                new PropertyDefinition(KmlFields.SimpleFieldLength,
                                                                                       new StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                                                                new PropertyDefinition(KmlFields.SimpleFieldLength2D,
                                                                                       new StyleAttribute(HtmlTextWriterStyle.TextAlign, "right"))
                                                            })
                       };
        }
    }
}
