/*
 * Builds KML extended data and the HTML description tables that go with it, and resolves survey
 * values such as setup azimuth, feature colors, stroke thickness and code lookups. The HTML
 * writers nest: AddPropertyCategory opens a table and sends each property definition to a style,
 * image or plain row writer, and each row writer uses AddStyleAttribute for its label cell.
 * CreateData writes an image file and returns its Data entries, while CreatePropertyCategory
 * builds definitions under the same keys, so the KML data and its HTML table line up. The color
 * and thickness helpers pick one style source from a ShapeStyleQueryResult, and the Try methods
 * walk from a feature or point to its first code instance before they query a code lookup table.
 */
namespace Alrinor.Sprout.Data.Kml.Base
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Web.UI;
    using Alrinor.Sprout.Data.Kml.Assets;
    using Alrinor.Sprout.Data.Kml.Properties;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Media.Contracts;
    using Alrinor.Sprout.Utility;
    using SharpKml.Dom;

    /// <summary>
    /// Contains extension methods.
    /// </summary>
    internal static class Extensions
    {
        #region Methods

        /// <summary>
        /// Adds the embedded style.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="embeddedResourcePath">The embeddedResourcePath.</param>
        internal static void AddEmbeddedStyle(this HtmlTextWriter writer, string embeddedResourcePath)
        {
            // The asset text is written raw, so the resource must already hold markup that is
            // valid where the writer currently is.
            var styleAsString = AssetsProvider.GetString(embeddedResourcePath);
            // A missing or empty asset writes nothing rather than an empty fragment.
            if (string.IsNullOrEmpty(styleAsString))
            {
                return;
            }

            writer.Write(styleAsString);
        }

        /// <summary>
        /// Writes the entity representation.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="type">The type.</param>
        /// <param name="image">The image.</param>
        /// <param name="text">The text.</param>
        internal static void AddEntityRepresentation(this HtmlTextWriter writer, string type, string image, string text)
        {
            // Opens table, thead, row and header cell; the four RenderEndTag calls at the end
            // close them in reverse order, so no tbody is opened here.
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Thead);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            // AddAttribute and AddStyleAttribute only attach to the next RenderBeginTag, so each
            // attribute must be queued before the tag it belongs to.
            writer.AddAttribute(HtmlTextWriterAttribute.Colspan, Resources.ExtendedData_Name_2);
            writer.RenderBeginTag(HtmlTextWriterTag.Th);
            // The icon source is the shared two-argument format resource filled with the entity
            // type and the image name.
            writer.AddAttribute(HtmlTextWriterAttribute.Src, string.Format(CultureInfo.InvariantCulture, Resources.ExtendedData_Name_13, type, image));
            // Width and height take the same resource value, so the icon keeps equal sides.
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Resources.ExtendedData_Name_16);
            writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Resources.ExtendedData_Name_16);
            writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingLeft, Resources.ExtendedData_Name_11);
            writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingRight, Resources.ExtendedData_Name_11);
            // The img element is opened and closed at once, so it has no content and the caption
            // text below sits after it inside the header cell.
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
            // The caption uses the same format resource as the icon source, this time with the
            // type and the display text.
            writer.Write(Resources.ExtendedData_Name_13, type, text);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        /// <summary>
        /// Adds the image attribute definition.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="ownerType">The owner Type.</param>
        /// <param name="propertyDefinition">The property definition.</param>
        internal static void AddImagePropertyDefinition(this HtmlTextWriter writer, string ownerType, object propertyDefinition)
        {
            // Writes one two-cell row: a label cell, then a cell that holds only an image.
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // The definition's style, such as text alignment, is queued before the label cell
            // opens so that it applies to that cell.
            AddStyleAttribute(writer, ((PropertyDefinition)propertyDefinition).StyleAttribute);
            // IgnoreOwnerType drops the owner type from the label key, so definitions that are not
            // tied to an entity type, such as the image entries, use the property name alone.
            if (((PropertyDefinition)propertyDefinition).IgnoreOwnerType)
            {
                writer.Write(Resources.ExtendedData_Name_13, ((PropertyDefinition)propertyDefinition).Property, Resources.ExtendedData_Name_15);
            }
            else
            {
                writer.Write(Resources.ExtendedData_Name_17, ownerType, ((PropertyDefinition)propertyDefinition).Property, Resources.ExtendedData_Name_15);
            }

            writer.RenderEndTag();
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // The image source follows the same owner-type choice as the label: the one-argument
            // format with the property alone, or the two-argument format with owner type and
            // property; in both the property has every occurrence of the separator resource
            // removed first.
            writer.AddAttribute(HtmlTextWriterAttribute.Src, ((PropertyDefinition)propertyDefinition).IgnoreOwnerType ? string.Format(CultureInfo.InvariantCulture, Resources.ExtendedData_Name_18, ((PropertyDefinition)propertyDefinition).Property.Replace(Resources.ExtendedData_Name_20, string.Empty)) : string.Format(CultureInfo.InvariantCulture, Resources.ExtendedData_Name_13, ownerType, ((PropertyDefinition)propertyDefinition).Property.Replace(Resources.ExtendedData_Name_20, string.Empty)));
            // Only a width is set, so the height follows the image's own proportions.
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Resources.ExtendedData_Name_14);
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        /// <summary>
        /// Adds the category.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="propertyCategory">The propertyCategory.</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Objects should be disposed", Justification = "Reviewed. Suppression is OK here.")]
        internal static void AddPropertyCategory(this HtmlTextWriter writer, object propertyCategory)
        {
            // Writes the whole category table: a header row with the category name spanning the
            // columns, then one body row per property definition.
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Thead);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Colspan, Resources.ExtendedData_Name_2);
            writer.RenderBeginTag(HtmlTextWriterTag.Th);
            // The category name is written through the writer's plain Write, with no markup
            // encoding.
            writer.Write(((PropertyCategory)propertyCategory).Name);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderBeginTag(HtmlTextWriterTag.Tbody);
            // The enumerator is wrapped in a using block so it is disposed even if a row writer
            // throws.
            using (var propertyValuePairEnumerator = ((PropertyCategory)propertyCategory).PropertyDefinitions.GetEnumerator())
            {
                while (propertyValuePairEnumerator.MoveNext())
                {
                    var propertyValuePair = propertyValuePairEnumerator.Current;
                    // The checks run in order. A definition with an Item gets a color swatch row
                    // even if its attribute is Src, and only the remaining definitions are split
                    // between image rows and plain rows.
                    if (!(propertyValuePair.Item is null))
                    {
                        AddStylePropertyDefinition(writer, ((PropertyCategory)propertyCategory).OwnerType, propertyValuePair);
                    }
                    else if (!(propertyValuePair.HtmlTextWriterAttribute == HtmlTextWriterAttribute.Src))
                    {
                        AddPropertyDefinition(writer, ((PropertyCategory)propertyCategory).OwnerType, propertyValuePair);
                    }
                    else
                    {
                        AddImagePropertyDefinition(writer, ((PropertyCategory)propertyCategory).OwnerType, propertyValuePair);
                    }
                }
            }

            // Closes tbody and then table; thead was already closed above.
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        /// <summary>
        /// Adds the property definition.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="ownerType">The owner Type.</param>
        /// <param name="propertyDefinition">The property definition.</param>
        internal static void AddPropertyDefinition(this HtmlTextWriter writer, string ownerType, object propertyDefinition)
        {
            // Writes a plain text row: a label cell and a value cell, both keyed by owner type and
            // property unless IgnoreOwnerType is set.
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            AddStyleAttribute(writer, ((PropertyDefinition)propertyDefinition).StyleAttribute);
            if (((PropertyDefinition)propertyDefinition).IgnoreOwnerType)
            {
                writer.Write(Resources.ExtendedData_Name_13, ((PropertyDefinition)propertyDefinition).Property, Resources.ExtendedData_Name_15);
            }
            else
            {
                writer.Write(Resources.ExtendedData_Name_17, ownerType, ((PropertyDefinition)propertyDefinition).Property, Resources.ExtendedData_Name_15);
            }

            writer.RenderEndTag();
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // The value cell repeats the key choice of the label cell, with one-argument and
            // two-argument format resources in place of the label formats.
            if (((PropertyDefinition)propertyDefinition).IgnoreOwnerType)
            {
                writer.Write(Resources.ExtendedData_Name_18, ((PropertyDefinition)propertyDefinition).Property);
            }
            else
            {
                writer.Write(Resources.ExtendedData_Name_13, ownerType, ((PropertyDefinition)propertyDefinition).Property);
            }

            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        /// <summary>
        /// Adds a range of extended data.
        /// </summary>
        /// <param name="extendedData">The extended data.</param>
        /// <param name="data">The extended data.</param>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "Not reviewed. Suppression is OK here.")]
        internal static void AddRange(this ExtendedData extendedData, IEnumerable<Data> data)
        {
            // The resource string is passed as the parameter name of the exception, not as its
            // message.
            if (extendedData is null)
            {
                throw new ArgumentNullException(Resources.ExtendedData_Name_22);
            }

            // A null sequence adds nothing, so callers can pass the result of a method that may
            // return null.
            if (data is null)
            {
                return;
            }

            foreach (var datum in data)
            {
                // Null items are skipped one by one; the rest are added in sequence order.
                if (!(datum is null))
                {
                    extendedData.AddData(datum);
                }
            }
        }

        /// <summary>
        /// Adds the style attribute.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="styleAttribute">The style attribute.</param>
        internal static void AddStyleAttribute(this HtmlTextWriter writer, StyleAttribute styleAttribute)
        {
            // An empty or null value queues nothing, so the next tag gets no empty style
            // declaration.
            if (!string.IsNullOrEmpty(styleAttribute.Value))
            {
                writer.AddStyleAttribute(styleAttribute.HtmlTextWriterStyle, styleAttribute.Value);
            }
        }

        /// <summary>
        /// Adds the attribute definition.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="ownerType">The owner Type.</param>
        /// <param name="propertyDefinition">The property definition.</param>
        internal static void AddStylePropertyDefinition(this HtmlTextWriter writer, string ownerType, object propertyDefinition)
        {
            // Writes a row with a color swatch: a label cell, then a value cell that holds a div
            // colored from the nested Item definition and the value text.
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            AddStyleAttribute(writer, ((PropertyDefinition)propertyDefinition).StyleAttribute);
            // Unlike the other row writers, this label always includes the owner type and ignores
            // IgnoreOwnerType.
            writer.Write(Resources.ExtendedData_Name_17, ownerType, ((PropertyDefinition)propertyDefinition).Property, Resources.ExtendedData_Name_15);
            writer.RenderEndTag();
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // Class, the Item's style and the background color are queued after the cell opens, so
            // they apply to the swatch div and not to the td.
            writer.AddAttribute(HtmlTextWriterAttribute.Class, ((PropertyDefinition)propertyDefinition).ItemClass);
            AddStyleAttribute(writer, ((PropertyDefinition)((PropertyDefinition)propertyDefinition).Item).StyleAttribute);
            // The background color value is the two-argument format resource filled with the owner
            // type and the Item's property name.
            writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, string.Format(CultureInfo.InvariantCulture, Resources.ExtendedData_Name_13, ownerType, ((PropertyDefinition)((PropertyDefinition)propertyDefinition).Item).Property));
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderEndTag();
            // The value text is written after the empty div, so it appears next to the swatch in
            // the same cell.
            writer.Write(Resources.ExtendedData_Name_13, ownerType, ((PropertyDefinition)propertyDefinition).Property);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        /// <summary>
        /// Returns the azimuth.
        /// </summary>
        /// <param name="tpsInstrumentSetup">The <see cref="ITPSInstrumentSetup"/>.</param>
        /// <returns>The Azimuth in radians.</returns>
        internal static double Azimuth(this object tpsInstrumentSetup)
        {
            // The argument is cast to ITPSInstrumentSetup on each use, so it must implement that
            // interface; any other object throws InvalidCastException.
            var setupApplication = (ITPSSetupApplication)((ITPSInstrumentSetup)tpsInstrumentSetup).SetupApplication;
            // For an autosetup, a user-entered azimuth wins when it is a number; NaN means none
            // was entered, and control falls through to the observation-based value.
            if (((ITPSInstrumentSetup)tpsInstrumentSetup).SetupApplicationMethod() == TPSSetupMethod.autosetup && !double.IsNaN(setupApplication.UserEnteredAzimuth))
            {
                return setupApplication.UserEnteredAzimuth;
            }

            // Only the first setup observation is used; with no observations or no measurement the
            // orientation azimuth is returned alone.
            var setupObservation = setupApplication?.SetupObservations.FirstOrDefault();
            if (!(setupObservation?.Measurement is null) && !double.IsNaN(setupObservation.Measurement.HorizontalAngle))
            {
                // Adds the observed horizontal angle to the orientation azimuth through Angle.Add,
                // which returns the result in radians according to the method's summary.
                return Angle.Add(((ITPSInstrumentSetup)tpsInstrumentSetup).OrientationAzimuth, setupObservation.Measurement.HorizontalAngle);
            }

            return ((ITPSInstrumentSetup)tpsInstrumentSetup).OrientationAzimuth;
        }

        /// <summary>
        /// Creates the extended data of the image and writes the image data to a file.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="path">The path.</param>
        /// <param name="dataContext">The data context.</param>
        /// <returns>The extended data of the image.</returns>
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", Justification = "Reviewed. Suppression is OK here.")]
        internal static IEnumerable<Data> CreateData(this IImage image, string path, DataContext dataContext)
        {
            // A null image or an empty path gives an empty sequence, so no file is written and no
            // directory is created.
            if (image is null)
            {
                return Enumerable.Empty<Data>();
            }

            if (string.IsNullOrEmpty(path))
            {
                return Enumerable.Empty<Data>();
            }

            // The first four entries are keyed by the image field prefix joined to the value
            // itself, so two images that share a name or description share a key;
            // CreatePropertyCategory builds the same keys to find them.
            var data = new List<Data>
            {
                new Data
                {
                    Name = string.Concat(KmlFields.SimpleFieldImage, image.Name),
                    DisplayName = Resources.ExtendedData_Name_Name,
                    Value = image.Name
                },
                new Data
                {
                    Name = string.Concat(KmlFields.SimpleFieldImage, image.Description),
                    DisplayName = Resources.ExtendedData_Name_Description,
                    Value = image.Description
                },
                new Data
                {
                    Name = string.Concat(KmlFields.SimpleFieldImage, image.DateTime),
                    DisplayName = Resources.ExtendedData_Name_DateTime,
                    Value = FormatHelper.AsDateTime(image.DateTime)
                },
                new Data
                {
                    Name = string.Concat(KmlFields.SimpleFieldImage, image.CameraKind),
                    DisplayName = Resources.ExtendedData_Name_Camera,
                    Value = EnumTranslationProvider.GetTranslation(image.CameraKind)
                }
            };

            // The file name is the image name plus the suffix resource. With no trailing separator
            // on the path, the relative link includes the last directory: path C:\out\img and file
            // C:\out\img\a.jpg give img/a.jpg.
            var imageName = string.Concat(image.Name, Resources.ExtendedData_Name_23);
            var imageFilePath = System.IO.Path.Combine(path, imageName);
            // CreateDirectory also creates missing parent directories, so a nested export path
            // works on first use.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // An existing file is left as it is and still linked below, so a second export of the
            // same image name reuses the first file instead of writing again.
            if (!File.Exists(imageFilePath))
            {
                byte[] buffer;

                // The catalog read handle is disposed before the file is written, so the read is
                // not held open during disk I/O.
                using (var readOu = dataContext.Catalog.BeginRead())
                {
                    // When the full image cannot be read, the thumbnail is used instead, which may
                    // be smaller.
                    if (!image.TryGetImage(readOu, out buffer))
                    {
                        buffer = image.Thumbnail;
                    }
                }

                // When neither source has bytes, the path is cleared so the Data value below
                // becomes empty and no empty file is created.
                if (buffer is null || buffer.Length == 0)
                {
                    imageFilePath = string.Empty;
                }
                else
                {
                    // FileMode.Create truncates any file at the path; because of the existence
                    // check above, this only runs when the file was missing.
                    using (var fileStream = new FileStream(imageFilePath, FileMode.Create))
                    {
                        fileStream.Write(buffer, 0, buffer.Length);
                    }
                }
            }

            // The image data key removes the separator resource from the name, matching the key
            // CreatePropertyCategory builds for the Src definition.
            data.Add(new Data
            {
                Name = string.Concat(KmlFields.SimpleFieldImageData, image.Name.Replace(Resources.ExtendedData_Name_20, string.Empty)),
                DisplayName = Resources.ExtendedData_Name_Image,
                Value = string.IsNullOrEmpty(imageFilePath) ? string.Empty : new Uri(path).MakeRelativeUri(new Uri(imageFilePath)).ToString()
            });
            return data;
        }

        /// <summary>
        /// Creates the ZipArchiveDirectory.
        /// </summary>
        /// <param name="zipArchive">The zip-archive.</param>
        /// <param name="directoryPath">The directory path.</param>
        /// <returns>The ZipArchiveDirectory.</returns>
        internal static ZipArchiveDirectory CreateDirectory(this ZipArchive zipArchive, string directoryPath)
        {
            // Only wraps the archive and path in a ZipArchiveDirectory; nothing is written to the
            // archive here.
            var directory = new ZipArchiveDirectory(zipArchive, directoryPath);
            return directory;
        }

        /// <summary>
        /// Creates the <see cref="PropertyCategory"/>.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="type">The type.</param>
        /// <returns>The PropertyCategory.</returns>
        internal static PropertyCategory CreatePropertyCategory(this IImage image, string type)
        {
            // Builds the image category so that its keys match those CreateData gives the KML Data
            // entries: four text fields and one image link.
            var category = new PropertyCategory(Resources.Category_Name_Image, type, null);
            // Every definition sets IgnoreOwnerType, so the row writers look up the key without
            // the owner type prefix, just as CreateData names the entries.
            category.TryAddPropertyDefinition(new PropertyDefinition(KmlFields.SimpleFieldImage + image.Name, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.ExtendedData_Name_6))
            {
                IgnoreOwnerType = true
            });
            category.TryAddPropertyDefinition(new PropertyDefinition(KmlFields.SimpleFieldImage + image.Description, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.ExtendedData_Name_6))
            {
                IgnoreOwnerType = true
            });
            // The date row takes a different alignment resource from the text rows.
            category.TryAddPropertyDefinition(new PropertyDefinition(KmlFields.SimpleFieldImage + image.DateTime, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.ExtendedData_Name_10))
            {
                IgnoreOwnerType = true
            });
            category.TryAddPropertyDefinition(new PropertyDefinition(KmlFields.SimpleFieldImage + image.CameraKind, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.ExtendedData_Name_6))
            {
                IgnoreOwnerType = true
            });
            // Marking this definition with Src sends it to AddImagePropertyDefinition in
            // AddPropertyCategory, so the relative file link is shown as an image.
            category.TryAddPropertyDefinition(new PropertyDefinition(KmlFields.SimpleFieldImageData + image.Name.Replace(Resources.ExtendedData_Name_20, string.Empty), new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.ExtendedData_Name_6))
            {
                IgnoreOwnerType = true,
                HtmlTextWriterAttribute = HtmlTextWriterAttribute.Src
            });
            return category;
        }

        /// <summary>
        /// Gets the shading color.
        /// </summary>
        /// <param name="style">The style.</param>
        /// <param name="predefinedLayerColor">The predefined layer color.</param>
        /// <param name="shapeStyleQueryResult">The shape style query result.</param>
        /// <returns>The shading color.</returns>
        internal static Color GetShadingColor(object style, Color predefinedLayerColor, ShapeStyleQueryResult shapeStyleQueryResult)
        {
            // A color-specific query result takes priority; without one, the Default result
            // decides the source.
            var queryInfo = shapeStyleQueryResult.ShadingColor ?? shapeStyleQueryResult.Default;
            var featureStyleSource = queryInfo.FeatureStyleSource;
            // CodeStyle reads the feature's own style object and falls back to the layer color
            // when no style is given.
            if (featureStyleSource == FeatureStyleSource.CodeStyle)
            {
                return style != null ? ((IFeatureStyle)style).ShadingColor : predefinedLayerColor;
            }

            // Code reads the style attached to the query result's code; a missing code style falls
            // back to the layer color.
            if (featureStyleSource == FeatureStyleSource.Code)
            {
                return !(queryInfo.CodeStyle is null) ? queryInfo.CodeStyle.ShadingColor : predefinedLayerColor;
            }

            // Any other source reads the feature layer style, again falling back to the layer
            // color when it is missing.
            return !(queryInfo.FeatureLayerStyle is null) ? queryInfo.FeatureLayerStyle.ShadingColor : predefinedLayerColor;
        }

        /// <summary>
        /// Gets the name of shading color.
        /// </summary>
        /// <param name="shadingColor">The shadingColor.</param>
        /// <param name="shapeStyleQueryResult">The shapeStyleQueryResult.</param>
        /// <returns>The name of the shading color.</returns>
        internal static string GetShadingColorName(Color shadingColor, ShapeStyleQueryResult shapeStyleQueryResult)
        {
            // Picks the query result the same way GetShadingColor does, so the name always
            // describes the same source as the color.
            var queryInfo = shapeStyleQueryResult.ShadingColor ?? shapeStyleQueryResult.Default;
            var featureStyleSource = queryInfo.FeatureStyleSource;
            switch (featureStyleSource)
            {
                case FeatureStyleSource.CodeStyle:
                    {
                        // Only colors known to PredefinedColor get a name; a custom color from a
                        // code style yields an empty string.
                        if (PredefinedColor.IsKnownColor(shadingColor))
                        {
                            return PredefinedColor.GetColorName(shadingColor);
                        }

                        return string.Empty;
                    }

                // For code and layer sources a fixed label is returned in place of a color name,
                // whatever color was resolved.
                case FeatureStyleSource.Code:
                    {
                        return Resources.ExtendedData_Name_ByCode;
                    }

                default:
                    {
                        return Resources.ExtendedData_Name_ByLayer;
                    }
            }
        }

        /// <summary>
        /// Gets the stroke color.
        /// </summary>
        /// <param name="style">The style.</param>
        /// <param name="predefinedLayerColor">The predefined layer color.</param>
        /// <param name="shapeStyleQueryResult">The shape style query result.</param>
        /// <returns>The stroke color.</returns>
        internal static Color GetStrokeColor(object style, Color predefinedLayerColor, ShapeStyleQueryResult shapeStyleQueryResult)
        {
            // Same source selection as GetShadingColor, with the stroke-specific query result
            // checked first.
            var queryInfo = shapeStyleQueryResult.StrokeColor ?? shapeStyleQueryResult.Default;
            var featureStyleSource = queryInfo.FeatureStyleSource;
            if (featureStyleSource == FeatureStyleSource.CodeStyle)
            {
                return style != null ? ((IFeatureStyle)style).StrokeColor : predefinedLayerColor;
            }

            if (featureStyleSource == FeatureStyleSource.Code)
            {
                return queryInfo.CodeStyle != null ? queryInfo.CodeStyle.StrokeColor : predefinedLayerColor;
            }

            return !(queryInfo.FeatureLayerStyle is null) ? queryInfo.FeatureLayerStyle.StrokeColor : predefinedLayerColor;
        }

        /// <summary>
        /// Gets the name of the stroke color.
        /// </summary>
        /// <param name="strokeColor">The strokeColor.</param>
        /// <param name="shapeStyleQueryResult">The shapeStyleQueryResult.</param>
        /// <returns>The name of the stroke color.</returns>
        internal static string GetStrokeColorName(Color strokeColor, ShapeStyleQueryResult shapeStyleQueryResult)
        {
            // Mirrors GetShadingColorName with the stroke query result, so stroke colors and their
            // names stay in step.
            var queryInfo = shapeStyleQueryResult.StrokeColor ?? shapeStyleQueryResult.Default;
            var featureStyleSource = queryInfo.FeatureStyleSource;
            switch (featureStyleSource)
            {
                case FeatureStyleSource.CodeStyle:
                    {
                        if (PredefinedColor.IsKnownColor(strokeColor))
                        {
                            return PredefinedColor.GetColorName(strokeColor);
                        }

                        return string.Empty;
                    }

                case FeatureStyleSource.Code:
                    {
                        return Resources.ExtendedData_Name_ByCode;
                    }

                default:
                    {
                        return Resources.ExtendedData_Name_ByLayer;
                    }
            }
        }

        /// <summary>
        /// Gets the stroke thickness.
        /// </summary>
        /// <param name="style">The style.</param>
        /// <param name="layerStrokeThickness">The layer's stroke thickness.</param>
        /// <param name="shapeStyleQueryResult">The shape style query result.</param>
        /// <returns>The stroke thickness.</returns>
        internal static int GetStrokeThickness(object style, int layerStrokeThickness, ShapeStyleQueryResult shapeStyleQueryResult)
        {
            // Thickness uses the same three-way source choice as the colors, with the layer
            // thickness as the fallback for each missing style.
            var queryInfo = shapeStyleQueryResult.StrokeThickness ?? shapeStyleQueryResult.Default;
            var featureStyleSource = queryInfo.FeatureStyleSource;
            if (featureStyleSource == FeatureStyleSource.CodeStyle)
            {
                return style is null ? layerStrokeThickness : ((IFeatureStyle)style).StrokeThickness;
            }

            if (featureStyleSource == FeatureStyleSource.Code)
            {
                return queryInfo.CodeStyle is null ? layerStrokeThickness : queryInfo.CodeStyle.StrokeThickness;
            }

            return !(queryInfo.FeatureLayerStyle is null) ? queryInfo.FeatureLayerStyle.StrokeThickness : layerStrokeThickness;
        }

        /// <summary>
        /// Determines whether technical point has code attributes.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <returns><c>true</c> if the technical point has code attributes, otherwise <c>false</c>.</returns>
        internal static bool HasCodeAttributes(this object technicalPoint)
        {
            // A null point counts as having no attributes.
            if (!(technicalPoint is null))
            {
                var point = (IAbstractPoint)((ITechnicalPoint)technicalPoint).AbstractPoint;
                // Only the first code instance is inspected; attributes on later code instances do
                // not count.
                if (point != null && point.CodeInstances != null && point.CodeInstances.Any())
                {
                    var code = point.CodeInstances.FirstOrDefault();
                    if (!(code is null))
                    {
                        if (code.Attributes is null)
                        {
                            return false;
                        }

                        // An empty attribute collection gives false, just like a missing one.
                        return code.Attributes.Count > 0;
                    }
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Determines whether feature has code attributes.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns><c>true</c> if feature has code attributes, otherwise <c>false</c>.</returns>
        internal static bool HasCodeAttributes(this IFeature feature)
        {
            // The feature overload checks only the first code instance, as the point overload
            // does, and treats a null feature or empty code list as false.
            if (feature?.CodeInstances is null || !feature.CodeInstances.Any())
            {
                return false;
            }

            var code = feature.CodeInstances.FirstOrDefault();
            if (!(code is null))
            {
                if (code.Attributes is null)
                {
                    return false;
                }

                return code.Attributes.Count > 0;
            }

            return false;
        }

        /// <summary>
        /// Tries to get the block references on the technical point.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <param name="codeLookupTable">The code lookup table.</param>
        /// <param name="blockReferences">The blockReferences.</param>
        /// <returns><c>true</c> if the block references are found, otherwise <c>false</c>.</returns>
        internal static bool TryGetBlockReferences(this object technicalPoint, object codeLookupTable, out System.Collections.Generic.IList<IBlockReference> blockReferences)
        {
            // The out value stays null on every false return, so callers only need to read it
            // after a true result.
            blockReferences = null;
            if (technicalPoint is null)
            {
                return false;
            }

            // The argument must be an ITechnicalPoint, and its AbstractPoint an IAbstractPoint, or
            // the cast throws.
            var point = (IAbstractPoint)((ITechnicalPoint)technicalPoint).AbstractPoint;
            if (point is null)
            {
                return false;
            }

            if (point.CodeInstances is null || !point.CodeInstances.Any())
            {
                return false;
            }

            // Only the first code instance is looked up, always as CodeKind.Code, whatever kind
            // the point carries.
            var code = point.CodeInstances.FirstOrDefault();
            if (code is null)
            {
                return false;
            }

            if (codeLookupTable == null)
            {
                return false;
            }

            // The lookup table argument must be a CodeLookupTable; any other non-null object makes
            // the cast throw.
            if (!((CodeLookupTable)codeLookupTable).TryGet(code, CodeKind.Code, out CodeInfo codeInfo))
            {
                return false;
            }

            var codeFileItem = codeInfo.Code;
            if (codeFileItem is null)
            {
                return false;
            }

            // A code with a null block reference list gives false, while an empty list still gives
            // true with zero items.
            if (codeFileItem.BlockReferences is null)
            {
                return false;
            }

            blockReferences = codeFileItem.BlockReferences;
            return true;
        }

        /// <summary>
        /// Tries to get the code info instance on the data context.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="dataContext">The data context.</param>
        /// <param name="codeInfo">The code info instance.</param>
        /// <returns><c>true</c> if data context contains the code info instance, otherwise <c>false</c>.</returns>
        internal static bool TryGetCodeInfo(this object feature, object dataContext, out CodeInfo codeInfo)
        {
            // The out value is null whenever false is returned.
            codeInfo = null;
            if (feature is null)
            {
                return false;
            }

            // Point is the default kind for other overloads, but here anything that is not a line,
            // area or surface is looked up as CodeKind.Code.
            var codeKind = CodeKind.Code;
            // The type checks run in order, so an object that is both a line and an area is looked
            // up as a line.
            if (feature is ILine)
            {
                codeKind = CodeKind.Line;
            }
            else if (feature is IArea)
            {
                codeKind = CodeKind.Area;
            }
            else if (feature is ISurface)
            {
                codeKind = CodeKind.Surface;
            }

            // Only IFeature instances with a code list are looked up; anything else returns false
            // even when a kind was chosen above.
            if (feature is IFeature && ((IFeature)feature).CodeInstances != null)
            {
                var code = ((IFeature)feature).CodeInstances.FirstOrDefault();
                if (code == null)
                {
                    return false;
                }

                // A data context that is not a DataContext, or one with no code lookup table,
                // gives false rather than throwing.
                var codeLookupTable = (dataContext as DataContext)?.CodeLookupTable;
                return codeLookupTable != null && codeLookupTable.TryGet(code, codeKind, out codeInfo);
            }

            return false;
        }

        /// <summary>
        /// Tries to get the code info instance on the data context.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <param name="dataContext">The data context.</param>
        /// <param name="codeInfo">The code info instance.</param>
        /// <returns><c>true</c> if data context contains the code info instance, otherwise <c>false</c>.</returns>
        internal static bool TryGetCodeInfo(this ITechnicalPoint technicalPoint, object dataContext, out CodeInfo codeInfo)
        {
            codeInfo = null;
            if (technicalPoint is null)
            {
                return false;
            }

            // Uses a safe cast, so an abstract point of another type returns false here, while
            // TryGetBlockReferences would throw.
            var point = ((ITechnicalPoint)technicalPoint).AbstractPoint as IAbstractPoint;
            if (point is null || point.CodeInstances is null)
            {
                return false;
            }

            // An empty code list returns false before FirstOrDefault, keeping the null check below
            // for null entries only.
            if (!point.CodeInstances.Any())
            {
                return false;
            }

            var code = point.CodeInstances.FirstOrDefault();
            if (code is null)
            {
                return false;
            }

            var codeLookupTable = (dataContext as DataContext)?.CodeLookupTable;
            // Points are always looked up as CodeKind.Point, unlike the object overload, which
            // picks the kind from the feature type.
            return codeLookupTable != null && codeLookupTable.TryGet(code, CodeKind.Point, out codeInfo);
        }
        #endregion
    }
}
