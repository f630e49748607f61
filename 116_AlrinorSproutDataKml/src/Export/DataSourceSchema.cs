/*
 * Describes a data source for KML export in three matching parts: a Schema of eighteen string
 * fields, a SchemaData holding one data source's values for those fields, and a static
 * BalloonStyle whose HTML template lays out the same fields by name. The constructor builds the
 * schema and keeps the export folder path. GetSchemaData then reads the data source, its display
 * representation and, when a query cache is given, the transformation set that owns it, adding
 * values in the schema's field order. The balloon text is built separately from stylesheets and
 * two fixed property categories, so it holds no per-source values and does not depend on any
 * instance. A field added or renamed has to change in the constructor, in GetSchemaData and in
 * GetSharedPropertyCategories together.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Kml.Assets;
using Alrinor.Sprout.Data.Kml.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;

using SharpKml.Base;
using SharpKml.Dom;

using Properties = Alrinor.Sprout.Data.Kml.Properties;

namespace Alrinor.Sprout.Data.Kml.Export
{
    /// <summary>
    ///     Provides the mapping of a DataSource to its SchemaData representation and its BalloonStyle
    ///     representation.
    /// </summary>
    internal sealed class DataSourceSchema
    {
        /// <summary>
        /// Folder the export writes into, held as object and cast back to string when GetSchemaData
        /// resolves the icon path.
        /// </summary>
        private readonly object path;
        /// <summary>
        /// The Schema built by the constructor, held as object; the Schema and SchemaUrl properties
        /// cast it back, so it has to keep being assigned a Schema.
        /// </summary>
        private readonly object schema;

        /// <summary>
        /// Builds the schema up front, so each instance's schema Id and field list are fixed for
        /// its lifetime; path is only stored here and first used when icons are resolved.
        /// </summary>
        internal DataSourceSchema(string path)
        {
            this.path = path;

            // The schema is named after DataSourceType and identified by DataSourceTypeId, which
            // SchemaUrl returns. Fields follow in the same order that GetSchemaData adds values:
            // label and image key with no display name (the balloon uses these two through
            // AddEntityRepresentation, not property rows), then seven metadata fields and nine
            // coordinate system fields, all string typed. Two fields, the data source name and the
            // coordinate system name, share the Name display label.
            schema = new Schema
                     {
                         Name = DataSourceType,
                         Id = DataSourceTypeId
                     };

            //
            // Model: Set Label
            ////////////////////////////////////////////////////////////

            ((Schema) schema).AddField(new SimpleField
                                       {
                                           Name = Base.KmlFields.SimpleFieldLabel,
                                           FieldType = Properties.Resources.ExtendedData_Type_String
                                       });

            ((Schema) schema).AddField(new SimpleField
                                       {
                                           Name = Base.KmlFields.SimpleFieldImageKey,
                                           FieldType = Properties.Resources.ExtendedData_Type_String
                                       });

            //
            // Model: Set Metadata
            ////////////////////////////////////////////////////////////

            ((Schema) schema).AddField(new SimpleField
                                       {
                                           Name = Base.KmlFields.SimpleFieldImported,
                                           DisplayName = Properties.Resources.ExtendedData_Name_Imported,
                                           FieldType = Properties.Resources.ExtendedData_Type_String
                                       });

            ((Schema) schema).AddField(new SimpleField
                                       {
                                           Name = Base.KmlFields.SimpleFieldCreator,
                                           DisplayName = Properties.Resources.ExtendedData_Name_Creator,
                                           FieldType = Properties.Resources.ExtendedData_Type_String
                                       });

            ((Schema) schema).AddField(new SimpleField
                                       {
                                           Name = Base.KmlFields.SimpleFieldFormat,
                                           DisplayName = Properties.Resources.ExtendedData_Name_Format,
                                           FieldType = Properties.Resources.ExtendedData_Type_String
                                       });

            ((Schema) schema).AddField(new SimpleField
                                       {
                                           Name = Base.KmlFields.SimpleFieldVersion,
                                           DisplayName = Properties.Resources.ExtendedData_Name_Version,
                                           FieldType = Properties.Resources.ExtendedData_Type_String
                                       });

            ((Schema) schema).AddField(new SimpleField
                                       {
                                           Name = Base.KmlFields.SimpleFieldDataSourceName,
                                           DisplayName = Properties.Resources.ExtendedData_Name_Name,
                                           FieldType = Properties.Resources.ExtendedData_Type_String
                                       });

            ((Schema) schema).AddField(new SimpleField
                                       {
                                           Name = Base.KmlFields.SimpleFieldDescription,
                                           DisplayName = Properties.Resources.ExtendedData_Name_Description,
                                           FieldType = Properties.Resources.ExtendedData_Type_String
                                       });

            ((Schema) schema).AddField(new SimpleField
                                       {
                                           Name = Base.KmlFields.SimpleFieldLocation,
                                           DisplayName = Properties.Resources.ExtendedData_Name_Location,
                                           FieldType = Properties.Resources.ExtendedData_Type_String
                                       });

            //
            // Model: Set CoordinateSystem
            ////////////////////////////////////////////////////////////

            ((Schema) schema).AddField(new SimpleField
                                       {
                                           Name = Base.KmlFields.SimpleFieldCoordinateSystemName,
                                           DisplayName = Properties.Resources.ExtendedData_Name_Name,
                                           FieldType = Properties.Resources.ExtendedData_Type_String
                                       });

            ((Schema) schema).AddField(new SimpleField
                                       {
                                           Name = Base.KmlFields.SimpleFieldTransformation,
                                           DisplayName = Properties.Resources.ExtendedData_Name_Transformation,
                                           FieldType = Properties.Resources.ExtendedData_Type_String
                                       });

            ((Schema) schema).AddField(new SimpleField
                                       {
                                           Name = Base.KmlFields.SimpleFieldTransformationType,
                                           DisplayName = Properties.Resources.ExtendedData_Name_TransformationType,
                                           FieldType = Properties.Resources.ExtendedData_Type_String
                                       });

            ((Schema) schema).AddField(new SimpleField
                                       {
                                           Name = Base.KmlFields.SimpleFieldResidualDistribution,
                                           DisplayName = Properties.Resources.ExtendedData_Name_ResidualDistribution,
                                           FieldType = Properties.Resources.ExtendedData_Type_String
                                       });

            ((Schema) schema).AddField(new SimpleField
                                       {
                                           Name = Base.KmlFields.SimpleFieldEllipsoid,
                                           DisplayName = Properties.Resources.ExtendedData_Name_Ellipsoid,
                                           FieldType = Properties.Resources.ExtendedData_Type_String
                                       });

            ((Schema) schema).AddField(new SimpleField
                                       {
                                           Name = Base.KmlFields.SimpleFieldProjection,
                                           DisplayName = Properties.Resources.ExtendedData_Name_Projection,
                                           FieldType = Properties.Resources.ExtendedData_Type_String
                                       });

            ((Schema) schema).AddField(new SimpleField
                                       {
                                           Name = Base.KmlFields.SimpleFieldProjectionType,
                                           DisplayName = Properties.Resources.ExtendedData_Name_ProjectionType,
                                           FieldType = Properties.Resources.ExtendedData_Type_String
                                       });

            ((Schema) schema).AddField(new SimpleField
                                       {
                                           Name = Base.KmlFields.SimpleFieldGeoidModel,
                                           DisplayName = Properties.Resources.ExtendedData_Name_GeoidModel,
                                           FieldType = Properties.Resources.ExtendedData_Type_String
                                       });

            ((Schema) schema).AddField(new SimpleField
                                       {
                                           Name = Base.KmlFields.SimpleFieldCscsModel,
                                           DisplayName = Properties.Resources.ExtendedData_Name_CscsModel,
                                           FieldType = Properties.Resources.ExtendedData_Type_String
                                       });
        }

        #region Properties

        /// <summary>
        /// Id given to the style from GetSharedBalloonStyle, so that style can be referenced by
        /// this value.
        /// </summary>
        internal static string DataSourceBallonStyleId { get; } = "dsq";
        /// <summary>
        /// Used both as the schema name and as the type passed to each balloon property category
        /// and to the entity representation, tying template and data to one name.
        /// </summary>
        internal static string DataSourceType { get; } = "Alrinor.Sprout.Data.IDataSource";
        /// <summary>
        /// Schema Id; SchemaUrl returns it, and every SchemaData from GetSchemaData points back to
        /// it through a relative URI.
        /// </summary>
        internal static string DataSourceTypeId { get; } = "dsi";
        /// <summary>
        /// Typed view of the schema built in the constructor.
        /// </summary>
        internal Schema Schema => (Schema) schema;

        /// <summary>
        /// Reads the Id through the KmlObject base type, so it equals DataSourceTypeId.
        /// </summary>
        internal string SchemaUrl => ((KmlObject)schema).Id;

        #endregion

        /// <summary>
        /// Static and built fresh on each call; the text is assembled from stylesheets, field names
        /// and alignment styles only, with no data source values, so the same style suits any data
        /// source.
        /// </summary>
        internal static BalloonStyle GetSharedBalloonStyle()
        {
            // The background colour is fixed; the text comes from the HTML built by
            // GetSharedBalloonStyleText.
            var balloonStyle = new BalloonStyle
                               {
                                   Id = DataSourceBallonStyleId,
                                   BackgroundColor = new Color32(0xff, 0xa2, 0xa2, 0xa2),
                                   Text = GetSharedBalloonStyleText()
                               };

            return balloonStyle;
        }

        /// <summary>
        /// Fills one SchemaData for a data source, adding a value for each of the eighteen schema
        /// fields in constructor order. queryCache may be null, in which case no transformation set
        /// is looked up and the coordinate system fields are derived from a fresh set named None.
        /// </summary>
        internal SchemaData GetSchemaData(IDataSource dataSource, EntityRepresentationProvider entityRepresentationProvider, IQueryCache queryCache)
        {
            // dataSource and entityRepresentationProvider are required; queryCache is not checked
            // because it is only read through the null-conditional operator.
            if (dataSource == null)
                throw new ArgumentNullException(nameof(dataSource));

            if (entityRepresentationProvider == null)
                throw new ArgumentNullException(nameof(entityRepresentationProvider));

            // Supplies the label and image key values, the two fields the balloon reads through
            // AddEntityRepresentation.
            var representation = entityRepresentationProvider.GetRepresentation(dataSource);

            // Links this data to the schema by its Id as a relative URI, for example "dsi" with
            // the default DataSourceTypeId.
            var schemaData = new SchemaData
                             {
                                 SchemaUrl = new Uri(SchemaUrl, UriKind.Relative)
                             };

            schemaData.AddData(new SimpleData
                               {
                                   Name = Base.KmlFields.SimpleFieldLabel,
                                   Text = representation.Label
                               });

            // Utilities.GetIcon maps the representation's image key to an icon, and AssetsProvider
            // turns it into a path relative to the icons category folder under the export path;
            // the cast needs path to have been given as a string.
            schemaData.AddData(new SimpleData
                               {
                                   Name = Base.KmlFields.SimpleFieldImageKey,
                                   Text = AssetsProvider.GetRelativeIconPath(Path.Combine((string) path, Properties.Resources.Category_Icons),
                                                                             Utilities.GetIcon(representation.ImageKey))
                               });

            // Creation time, formatted by FormatHelper.AsDateTime, fills the Imported field.
            schemaData.AddData(new SimpleData
                               {
                                   Name = Base.KmlFields.SimpleFieldImported,
                                   Text = FormatHelper.AsDateTime(dataSource.Created)
                               });

            schemaData.AddData(new SimpleData
                               {
                                   Name = Base.KmlFields.SimpleFieldCreator,
                                   Text = dataSource.Creator
                               });

            schemaData.AddData(new SimpleData
                               {
                                   Name = Base.KmlFields.SimpleFieldFormat,
                                   Text = dataSource.DataFormat
                               });

            schemaData.AddData(new SimpleData
                               {
                                   Name = Base.KmlFields.SimpleFieldVersion,
                                   Text = dataSource.VersionInfo()
                               });

            schemaData.AddData(new SimpleData
                               {
                                   Name = Base.KmlFields.SimpleFieldDataSourceName,
                                   Text = dataSource.Name
                               });

            schemaData.AddData(new SimpleData
                               {
                                   Name = Base.KmlFields.SimpleFieldDescription,
                                   Text = dataSource.Description
                               });

            // The file name the source came from fills the Location field.
            schemaData.AddData(new SimpleData
                               {
                                   Name = Base.KmlFields.SimpleFieldLocation,
                                   Text = dataSource.OriginalFilename
                               });

            // Fallback used when no cache is given or no cached set owns this data source; the
            // fields below then depend on what this fresh set reports from its Has checks and
            // kinds.
            TransformationSet set = new TransformationSet { Name = Properties.Resources.None };

            // Picks the first cached set that lists an owner identical to this data source; with a
            // null cache the whole expression is null. If several sets own it, only the first in
            // cache order is used.
            var foundSet = queryCache?.TransformationSets.FirstOrDefault(t => t.Owners().Any(o => o.IsIdentical(dataSource)));
            if (foundSet != null)
            {
                set = foundSet;
            }

            // Name of the found set, or None for the fallback.
            schemaData.AddData(new SimpleData
            {
                Name = Base.KmlFields.SimpleFieldCoordinateSystemName,
                Text = set.Name
            });

            // Starts at None and is overwritten in order, datum transformation name first, then
            // projected transformation name, so a set with both reports the projected one.
            // Example: datum "A" and projected "B" gives "B"; datum "A" alone gives "A"; neither
            // leaves None.
            var projectionName = Properties.Resources.None;

            if (set.HasDatumTransformation())
            {
                projectionName = set.DatumTransformation.Name;
            }

            if (set.HasProjectedTransformation())
            {
                projectionName = set.ProjectedTransformation.Name;
            }

            schemaData.AddData(new SimpleData
            {
                Name = Base.KmlFields.SimpleFieldTransformation,
                Text = projectionName
            });

            // The kind is shown only when at least one transformation exists; otherwise this field
            // is the empty string rather than None.
            schemaData.AddData(new SimpleData
            {
                Name = Base.KmlFields.SimpleFieldTransformationType,
                Text = set.HasDatumTransformation() || set.HasProjectedTransformation() ? EnumTranslationProvider.GetTranslation(set.TransformationSetKind) : Properties.Resources.EmptyString
            });

            // Translated without any presence check, so even the fallback set contributes its
            // residual distribution kind.
            schemaData.AddData(new SimpleData
            {
                Name = Base.KmlFields.SimpleFieldResidualDistribution,
                Text = EnumTranslationProvider.GetTranslation(set.ResidualDistributionKind)
            });

            // None when the set has no ellipsoid or its kind is None, so an ellipsoid on a set of
            // kind None is not shown.
            schemaData.AddData(new SimpleData
            {
                Name = Base.KmlFields.SimpleFieldEllipsoid,
                Text = !set.HasEllipsoid() || set.TransformationSetKind == TransformationSetKind.None ? Properties.Resources.None : set.Ellipsoid.Name
            });

            // Projection name and projection type share one test: a projection must be present and
            // the set kind must not be None.
            schemaData.AddData(new SimpleData
            {
                Name = Base.KmlFields.SimpleFieldProjection,
                Text = set.HasProjection() && set.TransformationSetKind != TransformationSetKind.None ? set.Projection.Name : Properties.Resources.None
            });

            // The type is the enum name from ToString, not a translation through
            // EnumTranslationProvider, and is empty rather than None when the test fails.
            schemaData.AddData(new SimpleData
            {
                Name = Base.KmlFields.SimpleFieldProjectionType,
                Text = set.HasProjection() && set.TransformationSetKind != TransformationSetKind.None ? set.Projection.Kind().ToString() : Properties.Resources.EmptyString
            });

            // Geoid and CSCS models only check presence, not the set kind, unlike ellipsoid and
            // projection.
            schemaData.AddData(new SimpleData
            {
                Name = Base.KmlFields.SimpleFieldGeoidModel,
                Text = set.HasGeoidModel() ? set.GeoidModel.Name : Properties.Resources.None
            });

            schemaData.AddData(new SimpleData
            {
                Name = Base.KmlFields.SimpleFieldCscsModel,
                Text = set.HasCscsModel() ? set.CscsModel.Name : Properties.Resources.None
            });

            // Eighteen values, added in the same order as the schema fields.
            return schemaData;
        }

        #region Balloon Styles

        /// <summary>
        /// Builds the balloon HTML: a head with the data source and main stylesheets embedded in
        /// one style element, then a body with the entity header and both property categories. Only
        /// names and styles go in, so the text is the same on every call.
        /// </summary>
        private static string GetSharedBalloonStyleText()
        {
            // Invariant culture keeps the text written through this writer independent of the
            // machine's culture settings.
            using (var stringWriter = new StringWriter(CultureInfo.InvariantCulture))
            {
                using (var writer = new System.Web.UI.HtmlTextWriter(stringWriter))
                {
                    // Head and style are opened in that order and closed in reverse by the two
                    // RenderEndTag calls below, each of which closes the most recently opened tag.
                    writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Head);
                    writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Style);

                    // The data source sheet is written before the main sheet, so inside the same
                    // style element the main sheet's rules come later.
                    writer.AddEmbeddedStyle(Properties.Resources.Sheet_DataSources);
                    writer.AddEmbeddedStyle(Properties.Resources.Sheet_Main);

                    writer.RenderEndTag();
                    writer.RenderEndTag();

                    // The body tag stays open until the final RenderEndTag, after all categories.
                    writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Body);
                    // Header for the entity, built from the type name and the image key and label
                    // field names.
                    writer.AddEntityRepresentation(DataSourceType, KmlFields.SimpleFieldImageKey, KmlFields.SimpleFieldLabel);

                    // Categories render in list order: General, then Coordinate System.
                    foreach (var propertyCategory in GetSharedPropertyCategories())
                    {
                        writer.AddPropertyCategory(propertyCategory);
                    }

                    writer.RenderEndTag();
                }


                return stringWriter.ToString();
            }
        }

        /// <summary>
        /// Two categories tied to the data source type: General lists the seven metadata fields and
        /// Coordinate System the nine transformation set fields, each paired with a text-align
        /// style. Imported is aligned left while every other field is aligned right. Label and
        /// image key are absent because the entity header covers them. A new list is built on each
        /// call.
        /// </summary>
        private static IEnumerable<PropertyCategory> GetSharedPropertyCategories()
        {
            return new List<PropertyCategory>
                   {
                       new PropertyCategory
                       (
                           Properties.Resources.Category_Name_General,
                           DataSourceType,
                           new List<PropertyDefinition>
                           {
                               new PropertyDefinition
                               (
                                   KmlFields.SimpleFieldImported,
                                   new StyleAttribute(System.Web.UI.HtmlTextWriterStyle.TextAlign, "left")
                               ),

                               new PropertyDefinition
                               (
                                   KmlFields.SimpleFieldCreator,
                                   new StyleAttribute(System.Web.UI.HtmlTextWriterStyle.TextAlign, "right")
                               ),

                               new PropertyDefinition
                               (
                                   KmlFields.SimpleFieldFormat,
                                   new StyleAttribute(System.Web.UI.HtmlTextWriterStyle.TextAlign, "right")
                               ),

                               new PropertyDefinition
                               (
                                   KmlFields.SimpleFieldVersion,
                                   new StyleAttribute(System.Web.UI.HtmlTextWriterStyle.TextAlign, "right")
                               ),

                               new PropertyDefinition
                               (
                                   KmlFields.SimpleFieldDataSourceName,
                                   new StyleAttribute(System.Web.UI.HtmlTextWriterStyle.TextAlign, "right")
                               ),

                               new PropertyDefinition
                               (
                                   KmlFields.SimpleFieldDescription,
                                   new StyleAttribute(System.Web.UI.HtmlTextWriterStyle.TextAlign, "right")
                               ),

                               new PropertyDefinition
                               (
                                   KmlFields.SimpleFieldLocation,
                                   new StyleAttribute(System.Web.UI.HtmlTextWriterStyle.TextAlign, "right")
                               ),
                           }
                       ),

                       new PropertyCategory
                       (
                           Properties.Resources.Category_Name_CoordinateSystem,
                           DataSourceType,
                           new List<PropertyDefinition>
                           {
                               new PropertyDefinition
                               (
                                   KmlFields.SimpleFieldCoordinateSystemName,
                                   new StyleAttribute(System.Web.UI.HtmlTextWriterStyle.TextAlign, "right")
                               ),

                               new PropertyDefinition
                               (
                                   KmlFields.SimpleFieldTransformation,
                                   new StyleAttribute(System.Web.UI.HtmlTextWriterStyle.TextAlign, "right")
                               ),

                               new PropertyDefinition
                               (
                                   KmlFields.SimpleFieldTransformationType,
                                   new StyleAttribute(System.Web.UI.HtmlTextWriterStyle.TextAlign, "right")
                               ),

                               new PropertyDefinition
                               (
                                   KmlFields.SimpleFieldResidualDistribution,
                                   new StyleAttribute(System.Web.UI.HtmlTextWriterStyle.TextAlign, "right")
                               ),

                               new PropertyDefinition
                               (
                                   KmlFields.SimpleFieldEllipsoid,
                                   new StyleAttribute(System.Web.UI.HtmlTextWriterStyle.TextAlign, "right")
                               ),

                               new PropertyDefinition
                               (
                                   KmlFields.SimpleFieldProjection,
                                   new StyleAttribute(System.Web.UI.HtmlTextWriterStyle.TextAlign, "right")
                               ),

                               new PropertyDefinition
                               (
                                   KmlFields.SimpleFieldProjectionType,
                                   new StyleAttribute(System.Web.UI.HtmlTextWriterStyle.TextAlign, "right")
                               ),

                               new PropertyDefinition
                               (
                                   KmlFields.SimpleFieldGeoidModel,
                                   new StyleAttribute(System.Web.UI.HtmlTextWriterStyle.TextAlign, "right")
                               ),

                               new PropertyDefinition
                               (
                                   KmlFields.SimpleFieldCscsModel,
                                   new StyleAttribute(System.Web.UI.HtmlTextWriterStyle.TextAlign, "right")
                               ),
                           }
                       )
                   };
        }

        #endregion
    }
}
