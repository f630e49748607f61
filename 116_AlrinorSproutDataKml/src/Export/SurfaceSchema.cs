/*
 * Builds a KML Schema for surface features, fills one SchemaData per surface that matches it, and
 * makes one shared BalloonStyle whose HTML template shows those fields. The constructor declares
 * the fields. GetSchemaData writes a SimpleData for each declared field, under the same KmlFields
 * name. The balloon template refers to those same names, so the schema, the data rows and the
 * template must change together. The export path given to the constructor is only read by
 * GetSchemaData, to build icon paths. The type name and id of ISurface are worked out once, in
 * static fields, and shared by the schema, the data and the balloon.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web.UI;
using Alrinor.Sprout.Data.Kml.Properties;
using Alrinor.Sprout.Data.Kml.Assets;
using Alrinor.Sprout.Data.Kml.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using SharpKml.Base;
using SharpKml.Dom;

namespace Alrinor.Sprout.Data.Kml.Export
{
    /// <summary>
    /// One instance holds the schema and the export path. Create it before calling GetSchemaData,
    /// because that method reads both the schema id and the path from the instance.
    /// </summary>
    internal sealed class SurfaceSchema
    {
        #region Internal Members
        /// <summary>
        /// Returns the fixed id that GetSharedBalloonStyle gives the balloon style.
        /// </summary>
        internal static string SurfaceBallonStyleId { get { return surfaceBalloonStyleId; } }
        /// <summary>
        /// Returns the formatted type name of ISurface. It is used as the schema Name, the entity
        /// header in the balloon, and the key of each property category.
        /// </summary>
        internal static string SurfaceType { get { return surfaceType; } }
        /// <summary>
        /// Returns the KML object id made from ISurface. It becomes the schema Id, and SchemaUrl
        /// returns it.
        /// </summary>
        internal static string SurfaceTypeId { get { return surfaceTypeId; } }

        /// <summary>
        /// The path is only stored here; GetSchemaData combines it with the icons folder name. The
        /// schema is built once, and every SchemaData made by this instance points at it through
        /// SchemaUrl.
        /// </summary>
        internal SurfaceSchema(string path)
        {
            this.path = path;

            schema = new Schema
            {
                Name = SurfaceType,
                Id = SurfaceTypeId,
            };

            // The field is typed object, so it is cast once here so that fields can be added.
            var schemaPath = (Schema)schema;

            // The label and image key fields have no DisplayName. In the balloon they fill the
            // entity header through AddEntityRepresentation, and neither appears in
            // GetSharedPropertyCategories.
            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldLabel,
                FieldType = FieldTypeNames.String,
            });

            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldImageKey,
                FieldType = FieldTypeNames.String,
            });

            // The id, date, shape and layer fields make up the Feature category of the balloon, in
            // the same order as in GetSharedPropertyCategories.
            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldSurfaceId,
                DisplayName = Properties.Resources.ExtendedData_Name_SurfaceId,
                FieldType = FieldTypeNames.String,
            });

            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldDateTime,
                DisplayName = Properties.Resources.ExtendedData_Name_DateTime,
                FieldType = FieldTypeNames.String,
            });

            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldShapeType,
                DisplayName = Properties.Resources.ExtendedData_Name_Shape,
                FieldType = FieldTypeNames.String,
            });

            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldLayer,
                DisplayName = Properties.Resources.ExtendedData_Name_Layer,
                FieldType = FieldTypeNames.String,
            });

            // The count fields are declared Float. GetSchemaData writes each count with the
            // invariant culture, so the text has no culture-specific separators.
            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldPoints,
                DisplayName = Properties.Resources.ExtendedData_Name_Points,
                FieldType = FieldTypeNames.Float,
            });

            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldScanPoints,
                DisplayName = Properties.Resources.ExtendedData_Name_ScanPoints,
                FieldType = FieldTypeNames.Float,
            });

            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldNodes,
                DisplayName = Properties.Resources.ExtendedData_Name_Nodes,
                FieldType = FieldTypeNames.Float,
            });

            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldTriangleEdges,
                DisplayName = Properties.Resources.ExtendedData_Name_TriangleEdges,
                FieldType = FieldTypeNames.Float,
            });

            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldNoOfTriangles,
                DisplayName = Properties.Resources.ExtendedData_Name_NoOfTriangles,
                FieldType = FieldTypeNames.Float,
            });

            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldBreaklines,
                DisplayName = Properties.Resources.ExtendedData_Name_Breaklines,
                FieldType = FieldTypeNames.Float,
            });

            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldExclusionAreas,
                DisplayName = Properties.Resources.ExtendedData_Name_ExclusionAreas,
                FieldType = FieldTypeNames.Float,
            });

            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldBoundaries,
                DisplayName = Properties.Resources.ExtendedData_Name_Boundaries,
                FieldType = FieldTypeNames.Float,
            });

            // Heights, areas and perimeters are declared String. The values written for them come
            // from FormatHelper, so this field type has to stay in line with that formatted text.
            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldMaxHeigth,
                DisplayName = Properties.Resources.ExtendedData_Name_MaxHeight,
                FieldType = FieldTypeNames.String,
            });

            // Min height follows max height here, in GetSchemaData and in the Details category.
            // All three lists keep the same field order.
            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldMinHeigth,
                DisplayName = Properties.Resources.ExtendedData_Name_MinHeight,
                FieldType = FieldTypeNames.String,
            });

            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldArea2D,
                DisplayName = Properties.Resources.ExtendedData_Name_Area2D,
                FieldType = FieldTypeNames.String,
            });

            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldArea,
                DisplayName = Properties.Resources.ExtendedData_Name_Area3D,
                FieldType = FieldTypeNames.String,
            });

            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldPerimeter2D,
                DisplayName = Properties.Resources.ExtendedData_Name_Perimeter2D,
                FieldType = FieldTypeNames.String,
            });

            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldPerimeter,
                DisplayName = Properties.Resources.ExtendedData_Name_Perimeter3D,
                FieldType = FieldTypeNames.String,
            });

            // The raw stroke color has no DisplayName. Its readable name goes in the separate
            // label field that follows.
            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldStrokeColor,
                FieldType = FieldTypeNames.String,
            });

            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldStrokeColorLabel,
                DisplayName = Properties.Resources.ExtendedData_Name_LineColor,
                FieldType = FieldTypeNames.String,
            });

            // The raw thickness is paired with a label field that GetSchemaData fills with the
            // derived line width.
            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldThickness,
                FieldType = FieldTypeNames.String,
            });

            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldThicknessLabel,
                DisplayName = Properties.Resources.ExtendedData_Name_LineWidth,
                FieldType = FieldTypeNames.String,
            });

            // Same raw/label pairing for the shading color. None of the six style fields is listed
            // in GetSharedPropertyCategories.
            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldShadingColor,
                FieldType = FieldTypeNames.String,
            });

            schemaPath.AddField(new SimpleField
            {
                Name = KmlFields.SimpleFieldShadingColorLabel,
                DisplayName = Properties.Resources.ExtendedData_Name_ShadingColor,
                FieldType = FieldTypeNames.String,
            });
        }

        /// <summary>
        /// Casts the object-typed field back to the SharpKml Schema each time it is read.
        /// </summary>
        internal SharpKml.Dom.Schema Schema { get { return (Schema)schema; } }
        /// <summary>
        /// GetSchemaData puts this id, as a relative Uri, into each SchemaData so the data refers
        /// to this schema.
        /// </summary>
        internal string SchemaUrl { get { return ((Schema)schema).Id; } }


        /// <summary>
        /// The style is static and has a fixed id, so every surface placemark can share one
        /// balloon. The HTML text is rebuilt on each call. The color is fully opaque, with three
        /// equal channels of 162, so it is a mid grey.
        /// </summary>
        internal static BalloonStyle GetSharedBalloonStyle()
        {
            var style = new BalloonStyle
            {
                Id = SurfaceBallonStyleId,
                BackgroundColor = new Color32(255, 162, 162, 162),
                Text = GetSharedBalloonStyleText(),
            };
            return style;
        }

        /// <summary>
        /// Returns one row of values for the given surface, each named after a field from the
        /// constructor. Throws ArgumentNullException for a null surface. Throws ArgumentException
        /// when dataContext or its unit settings are null, or when it has no
        /// EntityRepresentationProvider. ShapeStyleFactory is not checked before it is used below.
        /// </summary>
        internal SchemaData GetSchemaData(ISurface surface, DataContext dataContext)
        {
            if (surface == null) throw new ArgumentNullException("surface");
            // A null dataContext gives null unit settings, so it ends in the same
            // ArgumentException as missing unit settings.
            var unitSettings = (dataContext != null) ? dataContext.ProjectSettings.UnitSettings : null;
            if (unitSettings == null) throw new ArgumentException("dataContext");

            var shapeStyleFactory = (dataContext.ShapeStyleFactory);
            var entityRepresentationProvider = (dataContext.EntityRepresentationProvider);
            if (entityRepresentationProvider == null) throw new ArgumentException("entityRepresentationProvider");

            // This representation supplies the label and the image key, the two values used by the
            // balloon header.
            var entityRepresentation = (entityRepresentationProvider.GetRepresentation(surface));

            var schemaData = new SchemaData
            {
                SchemaUrl = new Uri(SchemaUrl, UriKind.Relative),
            };

            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldLabel,
                Text = (entityRepresentation.Label),
            });

            // The icons folder is the stored export path joined with the icons category name.
            // AssetsProvider turns the icon found for the image key into a path relative to that
            // folder.
            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldImageKey,
                Text = Assets.AssetsProvider.GetRelativeIconPath(System.IO.Path.Combine((string)path, Resources.Category_Icons), Base.Utilities.GetIcon(entityRepresentation.ImageKey)),
            });

            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldSurfaceId,
                Text = (surface.FeatureId),
            });
            
            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldDateTime,
                Text = (FormatHelper.AsDateTime(surface.DateTime)),
            });

            // The shape text starts as the None resource, so a surface with no shape still writes
            // a value.
            var shapeType = Resources.None;
            var shape = surface.Shape;

            if (shape != null)
            {
                var compositeShape = shape as CompositeShape;
                // A composite shape whose kind is not None shows the translated kind. Any other
                // shape, including a composite of kind None, shows the formatted name of its
                // runtime type.
                if (compositeShape != null && compositeShape.CompositeShapeKind != CompositeShapeKind.None)
                {
                    shapeType = EnumTranslationProvider.GetTranslation(compositeShape.CompositeShapeKind);
                }
                else
                {
                    shapeType = EntityRepresentationProvider.GetFormattedTypeName(shape.GetType());
                }
            }

            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldShapeType,
                Text = (shapeType),
            });

            // A surface with no layer is reported under the surfaces category name instead of a
            // layer name.
            var layer = Resources.Category_Surfaces;

            if (surface.Layer != null)
            {
                layer = surface.Layer.Name;
            }

            schemaData.AddData(new SimpleData
            {
                Name = (KmlFields.SimpleFieldLayer),
                Text = (layer),
            });


            // Every count and measure written below comes from this one ExtendedSurface. It is
            // built from the data context's transformation set provider and query cache.
            var extendedSurface = new ExtendedSurface(surface, dataContext.TransformationSetProvider, dataContext.QueryCache, true);

            schemaData.AddData(new SimpleData
            {
                Name = (KmlFields.SimpleFieldPoints),
                Text = (extendedSurface.TechnicalPointCount.ToString(CultureInfo.InvariantCulture)),
            });

            schemaData.AddData(new SimpleData
            {
                Name = (KmlFields.SimpleFieldScanPoints),
                Text = (extendedSurface.NumberOfScanPoints.ToString(CultureInfo.InvariantCulture)),
            });

            schemaData.AddData(new SimpleData
            {
                Name = (KmlFields.SimpleFieldNodes),
                Text = (extendedSurface.VertexCount.ToString(CultureInfo.InvariantCulture)),
            });

            schemaData.AddData(new SimpleData
            {
                Name = (KmlFields.SimpleFieldTriangleEdges),
                Text = (extendedSurface.EdgeCount.ToString(CultureInfo.InvariantCulture)),
            });

            schemaData.AddData(new SimpleData
            {
                Name = (KmlFields.SimpleFieldNoOfTriangles),
                Text = (extendedSurface.FaceCount.ToString(CultureInfo.InvariantCulture)),
            });

            schemaData.AddData(new SimpleData
            {
                Name = (KmlFields.SimpleFieldBreaklines),
                Text = (extendedSurface.BreaklinesCount.ToString(CultureInfo.InvariantCulture)),
            });

            schemaData.AddData(new SimpleData
            {
                Name = (KmlFields.SimpleFieldExclusionAreas),
                Text = (extendedSurface.ExclusionAreasCount.ToString(CultureInfo.InvariantCulture)),
            });

            schemaData.AddData(new SimpleData
            {
                Name = (KmlFields.SimpleFieldBoundaries),
                Text = (extendedSurface.BoundaryCount.ToString(CultureInfo.InvariantCulture)),
            });

            // Heights and perimeters go through AsDistance, and areas through AsArea. All use the
            // project's unit settings, so these texts follow the project's unit choice rather than
            // raw numbers.
            var maxElev = extendedSurface.MaxElev;
            schemaData.AddData(new SimpleData
            {
                Name = (KmlFields.SimpleFieldMaxHeigth),
                Text = (FormatHelper.AsDistance(maxElev, unitSettings)),
            });

            var minElev = extendedSurface.MinElev;
            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldMinHeigth,
                Text = (FormatHelper.AsDistance(minElev, unitSettings)),
            });

            // The 2D and 3D area and perimeter are written as separate fields, each read from its
            // own ExtendedSurface property.
            var area2D = extendedSurface.Area2D;
            schemaData.AddData(new SimpleData
            {
                Name = Alrinor.Sprout.Data.Kml.Base.KmlFields.SimpleFieldArea2D,
                Text = (FormatHelper.AsArea(area2D, unitSettings)),
            });

            var area = extendedSurface.Area;
            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldArea,
                Text = (FormatHelper.AsArea(area, unitSettings)),
            });

            var perimeter2D = extendedSurface.Perimeter2D;
            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldPerimeter2D,
                Text = (FormatHelper.AsDistance(perimeter2D, unitSettings)),
            });

            var perimeter = extendedSurface.Perimeter;
            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldPerimeter,
                Text = (FormatHelper.AsDistance(perimeter, unitSettings)),
            });

            // The query result starts at its default and is filled by the factory through ref. The
            // same result is then passed to every color and thickness lookup below, so all the
            // style values agree.
            ShapeStyleQueryResult shapeStyleQueryResult = default(ShapeStyleQueryResult);
            shapeStyleFactory.GetShapeStyle(surface, ref shapeStyleQueryResult);

            // Each lookup is given the predefined Surface layer's matching style value along with
            // the query result. The color name is taken from the same result.
            var strokeColor = surface.Style.GetStrokeColor(dataContext.PredefinedLayers.Surface.Style.StrokeColor, shapeStyleQueryResult);
            var strokeColorName = strokeColor.GetStrokeColorName(shapeStyleQueryResult);

            // Written as a hash sign followed by the color's BGR text, using the invariant
            // culture.
            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldStrokeColor,
                Text = (string.Format(CultureInfo.InvariantCulture, "#{0}", strokeColor.ToBgr())),
            });

            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldStrokeColorLabel,
                Text = (strokeColorName),
            });

            var strokeThickness = surface.Style.GetStrokeThickness(dataContext.PredefinedLayers.Surface.Style.StrokeThickness, shapeStyleQueryResult);
            // A zero thickness is replaced by 1, so neither the thickness field nor the derived
            // width is ever zero.
            if (strokeThickness == 0)
            {
                strokeThickness = 1;
            }

            schemaData.AddData(new SimpleData
            {
                Name = KmlFields.SimpleFieldThickness,
                Text = (strokeThickness.ToString(CultureInfo.InvariantCulture)),
            });

            // The width label is a quarter of the thickness, with one decimal place. For example,
            // thickness 2 gives "0.5" and thickness 4 gives "1.0".
            var width = strokeThickness * 0.25;
            schemaData.AddData(new SimpleData
            {
                Name = Alrinor.Sprout.Data.Kml.Base.KmlFields.SimpleFieldThicknessLabel,
                Text = width.ToString("0.0", CultureInfo.InvariantCulture),
            });

            // The shading color is found the same way as the stroke color, and written as a raw
            // BGR value plus a name.
            var shadingColor = surface.Style.GetShadingColor(dataContext.PredefinedLayers.Surface.Style.ShadingColor, shapeStyleQueryResult);
            var shadingColorName = shadingColor.GetShadingColorName(shapeStyleQueryResult);

            schemaData.AddData(new SimpleData
            {
                Name = Alrinor.Sprout.Data.Kml.Base.KmlFields.SimpleFieldShadingColor,
                Text = (string.Format(CultureInfo.InvariantCulture, "#{0}", shadingColor.ToBgr())),
            });

            schemaData.AddData(new SimpleData
            {
                Name = Alrinor.Sprout.Data.Kml.Base.KmlFields.SimpleFieldShadingColorLabel,
                Text = (shadingColorName),
            });

            // The row holds one SimpleData for each field declared by the constructor.
            return schemaData;
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Writes an HTML head with a style block, then a body with the entity header and one
        /// section for each shared property category. The StringWriter uses the invariant culture.
        /// Its text is read after the HtmlTextWriter's using block ends.
        /// </summary>
        private static string GetSharedBalloonStyleText()
        {
            var stringWriter = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture);
            using (var htmlWriter = new HtmlTextWriter(stringWriter))
            {
                htmlWriter.RenderBeginTag(HtmlTextWriterTag.Head);
                htmlWriter.RenderBeginTag(HtmlTextWriterTag.Style);
                // Embedded styles are added for the entity-id field name and for the property
                // value cells.
                htmlWriter.AddEmbeddedStyle(Alrinor.Sprout.Data.Kml.Base.KmlFields.SimpleFieldEntityId);
                htmlWriter.AddEmbeddedStyle(XYZText.Style.PropertyRowValueCell);
                // Each RenderEndTag closes the most recently opened tag. This one closes style,
                // and the next closes head, so both pairs must stay balanced.
                htmlWriter.RenderEndTag();
                htmlWriter.RenderEndTag();

                htmlWriter.RenderBeginTag(HtmlTextWriterTag.Body);
                // The header refers to the image key and label fields by their schema names. Those
                // names must match the SimpleData names written in GetSchemaData.
                htmlWriter.AddEntityRepresentation(SurfaceType, KmlFields.SimpleFieldImageKey, KmlFields.SimpleFieldLabel);
                // The categories come in the order GetSharedPropertyCategories lists them: Feature
                // first, then Details.
                foreach (var category in GetSharedPropertyCategories())
                {
                    htmlWriter.AddPropertyCategory(category);
                }
                htmlWriter.RenderEndTag();
            }
            return stringWriter.ToString();
        }

        /// <summary>
        /// Returns two categories. Feature holds the id, date, shape and layer. Details holds the
        /// counts, heights, areas and perimeters. Each field has a text alignment: the id, shape
        /// and layer are centered, and the date and every Details value are right-aligned.
        /// </summary>
        private static IEnumerable<Base.PropertyCategory> GetSharedPropertyCategories()
        {
            return new List<Base.PropertyCategory>()
            {
                new Base.PropertyCategory(Properties.Resources.Category_Name_Feature, SurfaceType, new List<Base.PropertyDefinition>
                {
                    new Base.PropertyDefinition(KmlFields.SimpleFieldSurfaceId, new Base.StyleAttribute(HtmlTextWriterStyle.TextAlign, "center")),
                    new Base.PropertyDefinition(KmlFields.SimpleFieldDateTime, new Base.StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                    new Base.PropertyDefinition(KmlFields.SimpleFieldShapeType, new Base.StyleAttribute(HtmlTextWriterStyle.TextAlign, "center")),
                    new Base.PropertyDefinition(KmlFields.SimpleFieldLayer, new Base.StyleAttribute(HtmlTextWriterStyle.TextAlign, "center")),
                }),

                new Base.PropertyCategory(Properties.Resources.Category_Name_Details, SurfaceType, new List<Base.PropertyDefinition>
                {
                    new Base.PropertyDefinition(KmlFields.SimpleFieldPoints, new Base.StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                    new Base.PropertyDefinition(KmlFields.SimpleFieldScanPoints, new Base.StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                    new Base.PropertyDefinition(KmlFields.SimpleFieldNodes, new Base.StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                    new Base.PropertyDefinition(KmlFields.SimpleFieldTriangleEdges, new Base.StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                    new Base.PropertyDefinition(KmlFields.SimpleFieldNoOfTriangles, new Base.StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                    new Base.PropertyDefinition(KmlFields.SimpleFieldBreaklines, new Base.StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                    new Base.PropertyDefinition(KmlFields.SimpleFieldExclusionAreas, new Base.StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                    new Base.PropertyDefinition(KmlFields.SimpleFieldBoundaries, new Base.StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                    new Base.PropertyDefinition(KmlFields.SimpleFieldMaxHeigth, new Base.StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                    new Base.PropertyDefinition(KmlFields.SimpleFieldMinHeigth, new Base.StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                    new Base.PropertyDefinition(KmlFields.SimpleFieldArea2D, new Base.StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                    new Base.PropertyDefinition(KmlFields.SimpleFieldArea, new Base.StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                    new Base.PropertyDefinition(KmlFields.SimpleFieldPerimeter2D, new Base.StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                    new Base.PropertyDefinition(KmlFields.SimpleFieldPerimeter, new Base.StyleAttribute(HtmlTextWriterStyle.TextAlign, "right")),
                }),
            };
        }
        #endregion

        #region Members
        /// <summary>
        /// Typed object and cast to string where it is used to build the icons folder path.
        /// </summary>
        private readonly object path;
        /// <summary>
        /// Holds the Schema built by the constructor. The Schema and SchemaUrl properties cast it
        /// back.
        /// </summary>
        private readonly object schema;
        private static readonly string surfaceBalloonStyleId = "surfaceBalloonStyle";
        /// <summary>
        /// Worked out once when the type is initialized. It is used as the schema name and as the
        /// key of each balloon category.
        /// </summary>
        private static readonly string surfaceType = EntityRepresentationProvider.GetFormattedTypeName(typeof(ISurface));
        /// <summary>
        /// The KML id of ISurface. It becomes the schema Id and the SchemaUrl of each SchemaData.
        /// </summary>
        private static readonly string surfaceTypeId = KmlObjectId.FormatId(typeof(ISurface));
        #endregion
    }
}
