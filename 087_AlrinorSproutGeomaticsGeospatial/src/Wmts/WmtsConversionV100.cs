/*
 * Turns parsed WMTS 1.0.0 capabilities objects into the library's own layer, tile-matrix-set and
 * encoding models. Each entry point takes the parsed node as a plain object, casts it to the
 * expected capabilities type, and returns null (or false) when a required identifier or section is
 * missing. The caller gets the encoding-to-URL map from TryGetWmtsGetTileOperationEncoding first,
 * because CreateWmtsLayer needs that map as input. Nested builders for styles, dimensions,
 * resources, tile matrices and bounding boxes each drop an element they cannot read, so the parent
 * object is still built without it. The number style and format provider the caller passes are
 * used for all numeric text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100;
using Alrinor.Sprout.Math;
namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts;

internal abstract class WmtsConversionV100
{
    private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Builds a layer from a capabilities layer node; a node that is not a LayerType throws
    /// InvalidCastException at the first cast. Returns null when the node is null or its identifier
    /// is missing or empty. Any child style, dimension or resource whose builder returns null is
    /// left out.
    /// </summary>
    internal static WmtsLayer CreateWmtsLayer(object layerType, IDictionary<WmtsOperationEncoding, string> supportedEncodings, System.Globalization.NumberStyles numberStyles, object formatProvider)
    {
        if (layerType == null)
        {
            return null;
        }

        CodeType identifier = ((DatasetDescriptionSummaryBaseType)layerType).Identifier;
        if (identifier == null || string.IsNullOrEmpty(identifier.Value))
        {
            return null;
        }

        WmtsLayer wmtsLayer = new WmtsLayer(identifier.Value, supportedEncodings)
        {
            Title = ToString(((DescriptionType)layerType).Title),
            Description = ToString(((DescriptionType)layerType).Abstract)
        };
        Style[] style = ((LayerType)layerType).Style;
        if (style != null)
        {
            Style[] array = style;
            foreach (Style style2 in array)
            {
                WmtsStyle wmtsStyle = CreateWmtsStyle(style2);
                if (wmtsStyle != null)
                {
                    // Styles are keyed by name, which CreateWmtsStyle guarantees is non-empty.
                    wmtsLayer.AddWmtsStyle(wmtsStyle.Name, wmtsStyle);
                }
            }
        }

        Dimension[] dimension = ((LayerType)layerType).Dimension;
        Dimension[] array2;
        if (dimension != null)
        {
            array2 = dimension;
            foreach (Dimension dimension2 in array2)
            {
                WmtsDimension wmtsDimension = CreateWmtsDimension(dimension2);
                if (wmtsDimension != null)
                {
                    wmtsLayer.AddWmtsDimension(wmtsDimension.Name, wmtsDimension);
                }
            }
        }

        URLTemplateType[] resourceURL = ((LayerType)layerType).ResourceURL;
        if (resourceURL != null)
        {
            foreach (URLTemplateType resourceUrl in resourceURL)
            {
                WmtsResource wmtsResource = CreateWmtsResource(resourceUrl);
                if (wmtsResource != null)
                {
                    wmtsLayer.Resources.Add(wmtsResource);
                }
            }
        }

        // Only the first WGS84 box in the array is read. If its corners cannot be parsed, the
        // layer keeps whatever GeographicBoundingBox it was created with.
        WGS84BoundingBoxType[] wgS84BoundingBox = ((DatasetDescriptionSummaryBaseType)layerType).WGS84BoundingBox;
        if (wgS84BoundingBox != null)
        {
            GeographicBoundingBox geographicBoundingBox = CreateGeographicBoundingBox(wgS84BoundingBox, numberStyles, formatProvider);
            if (geographicBoundingBox != null)
            {
                wmtsLayer.GeographicBoundingBox = geographicBoundingBox;
            }
        }

        return wmtsLayer;
    }

    /// <summary>
    /// Builds a tile matrix set, returning null for a null node or an empty identifier. Unlike the
    /// layer box, the set's bounding box also carries the CRS code from the source box. Tile
    /// matrices that fail to build are skipped rather than failing the whole set.
    /// </summary>
    internal static WmtsTileMatrixSet CreateWmtsTileMatrixSet(object tileMatrixSet, System.Globalization.NumberStyles numberStyles, object formatProvider)
    {
        if (tileMatrixSet == null)
        {
            return null;
        }

        CodeType identifier = ((TileMatrixSet)tileMatrixSet).Identifier;
        if (identifier == null || string.IsNullOrEmpty(identifier.Value))
        {
            return null;
        }

        WmtsTileMatrixSet wmtsTileMatrixSet = new WmtsTileMatrixSet(identifier.Value)
        {
            Title = ToString(((DescriptionType)tileMatrixSet).Title)
        };
        wmtsTileMatrixSet.Description = ToString(((DescriptionType)tileMatrixSet).Abstract);
        wmtsTileMatrixSet.CrsCode = ((TileMatrixSet)tileMatrixSet).SupportedCRS;
        BoundingBoxType boundingBoxType = ((TileMatrixSet)tileMatrixSet).BoundingBox;
        if (boundingBoxType != null)
        {
            GeographicBoundingBox geographicBoundingBox = CreateGeographicBoundingBox(boundingBoxType, numberStyles, formatProvider);
            if (geographicBoundingBox != null)
            {
                geographicBoundingBox.CrsCode = boundingBoxType.crs;
                wmtsTileMatrixSet.GeographicBoundingBox = geographicBoundingBox;
            }
        }

        TileMatrix[] tileMatrix = ((TileMatrixSet)tileMatrixSet).TileMatrix;
        // Matrices are added in document order, so the set keeps the source's order of zoom
        // levels.
        for (int num = 0; num < tileMatrix.Length; num++)
        {
            WmtsTileMatrix wmtsTileMatrix = CreateWmtsTileMatrix(tileMatrix[num], numberStyles, formatProvider);
            if (wmtsTileMatrix != null)
            {
                wmtsTileMatrixSet.AddTileMatrix(wmtsTileMatrix);
            }
        }

        return wmtsTileMatrixSet;
    }

    /// <summary>
    /// Returns the text of the first language string only, so other translations are ignored. A
    /// null or empty sequence yields string.Empty rather than null.
    /// </summary>
    internal static string ToString(IEnumerable<LanguageStringType> languageStringType)
    {
        if (languageStringType == null)
        {
            return string.Empty;
        }

        LanguageStringType languageStringType2 = languageStringType.FirstOrDefault();
        if (languageStringType2 == null)
        {
            return string.Empty;
        }

        return languageStringType2.Value;
    }

    /// <summary>
    /// The out map is set to null up front, so every early false return leaves it null. It is a
    /// non-null dictionary only once the walk reaches the constraint loop. The walk goes
    /// capabilities, then operations metadata, then the operation whose name matches a fixed
    /// string, then its first DCP, then the HTTP element.
    /// </summary>
    internal static bool TryGetWmtsGetTileOperationEncoding(object wmtsCapabilitites, out IDictionary<WmtsOperationEncoding, string> wmtsGetTileOperations)
    {
        OperationsMetadata operationsMetadata = ((CapabilitiesBaseType)wmtsCapabilitites).OperationsMetadata;
        wmtsGetTileOperations = null;
        if (operationsMetadata == null)
        {
            Logger.Debug(System.Globalization.CultureInfo.InvariantCulture, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10800));
            return false;
        }

        Operation[] operation = operationsMetadata.Operation;
        if (operation == null || operation.Length == 0)
        {
            Logger.Debug(System.Globalization.CultureInfo.InvariantCulture, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10862));
            return false;
        }

        // The name comparison uses string.Equals, so it is ordinal and case-sensitive.
        Operation operation2 = operation.FirstOrDefault((Operation op) => string.Equals(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11218), op.name));
        if (operation2 == null)
        {
            Logger.Debug(System.Globalization.CultureInfo.InvariantCulture, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10908));
            return false;
        }

        DCP[] dCP2 = operation2.DCP;
        if (dCP2 == null)
        {
            return false;
        }

        DCP dCP = dCP2.FirstOrDefault();
        if (dCP == null)
        {
            return false;
        }

        // A DCP item that is not an HTTP element throws InvalidCastException here instead of
        // returning false.
        HTTP hTTP = (HTTP)dCP.Item;
        if (hTTP == null)
        {
            return false;
        }

        RequestMethodType[] items = hTTP.Items;
        if (items == null)
        {
            return false;
        }

        if (hTTP.ItemsElementName == null)
        {
            return false;
        }

        // This only requires at least one Get entry among the element names. The loop below still
        // reads every request method that has constraints, whatever its element kind.
        if (!System.Linq.Enumerable.Any(hTTP.ItemsElementName, (ItemsChoiceType i) => i == ItemsChoiceType.Get))
        {
            return false;
        }

        wmtsGetTileOperations = new Dictionary<WmtsOperationEncoding, string>();
        foreach (RequestMethodType requestMethod in items.Where((RequestMethodType i) => i.Constraint != null))
        {
            string href = requestMethod.href;
            // Only constraints whose name equals a fixed string are read. Each allowed value in
            // them is mapped to an encoding.
            foreach (DomainType constraint in requestMethod.Constraint.Where((DomainType c) => string.Equals(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(17522), c.name)))
            {
                foreach (V100.ValueType allowedValue in constraint.AllowedValues.OfType<V100.ValueType>())
                {
                    WmtsOperationEncoding wmtsOperationEncoding = ToWmtsOperationEncoding(allowedValue.Value);
                    if (wmtsOperationEncoding != WmtsOperationEncoding.Unknown)
                    {
                        // TryAdd keeps the first href seen for an encoding. If two request methods
                        // both allow the same encoding, the later URL is dropped.
                        wmtsGetTileOperations.TryAdd(wmtsOperationEncoding, href);
                    }
                }
            }
        }

        // Returns true only when at least one recognised encoding was found; the map is still
        // returned, empty, when none was.
        return wmtsGetTileOperations.Count > 0;
    }

    private static GeographicBoundingBox CreateGeographicBoundingBox(IEnumerable<WGS84BoundingBoxType> wgs84BoundingBox, NumberStyles numberStyles, object formatProvider)
    {
        if (wgs84BoundingBox == null)
        {
            return null;
        }

        // Only the first box is used; an empty sequence gives null.
        WGS84BoundingBoxType wGS84BoundingBoxType = wgs84BoundingBox.FirstOrDefault();
        if (wGS84BoundingBoxType == null)
        {
            return null;
        }

        return CreateGeographicBoundingBox((object)wGS84BoundingBoxType, numberStyles, formatProvider);
    }

    /// <summary>
    /// Both corners must be present and parse as vectors, otherwise the result is null. Each
    /// corner's X component becomes a latitude and its Y a longitude. For example, a lower corner
    /// parsed as (X=47, Y=8) gives SouthBoundLatitude 47 and WestBoundLongitude 8. The upper corner
    /// fills North and East the same way.
    /// </summary>
    private static GeographicBoundingBox CreateGeographicBoundingBox(object boundingBox, NumberStyles numberStyles, object formatProvider)
    {
        if (boundingBox == null || ((BoundingBoxType)boundingBox).LowerCorner == null || ((BoundingBoxType)boundingBox).UpperCorner == null || !Conversion.TryParseVector3(((BoundingBoxType)boundingBox).LowerCorner, numberStyles, formatProvider, out var res) || !Conversion.TryParseVector3(((BoundingBoxType)boundingBox).UpperCorner, numberStyles, formatProvider, out var res2))
        {
            return null;
        }

        return new GeographicBoundingBox
        {
            WestBoundLongitude = res.Y,
            SouthBoundLatitude = res.X,
            EastBoundLongitude = res2.Y,
            NorthBoundLatitude = res2.X
        };
    }

    /// <summary>
    /// Builds a dimension, returning null when its identifier is missing or empty. The default
    /// value is copied as given, without checking it against the listed values.
    /// </summary>
    private static WmtsDimension CreateWmtsDimension(Dimension dimension)
    {
        if (dimension == null)
        {
            return null;
        }

        CodeType identifier = dimension.Identifier;
        if (identifier == null)
        {
            return null;
        }

        if (string.IsNullOrEmpty(identifier.Value))
        {
            return null;
        }

        WmtsDimension wmtsDimension = new WmtsDimension
        {
            Name = identifier.Value,
            Title = ToString(dimension.Title),
            Description = ToString(dimension.Abstract),
            Default = dimension.Default
        };
        string[] value = dimension.Value;
        // Values keep their source order, and duplicates are kept.
        for (int i = 0; i < value.Length; i++)
        {
            string item = value[i];
            wmtsDimension.Values.Add(item);
        }

        return wmtsDimension;
    }

    /// <summary>
    /// Copies format, template and resource kind without checking them. Any non-null URL template
    /// therefore yields a resource.
    /// </summary>
    private static WmtsResource CreateWmtsResource(URLTemplateType resourceUrl)
    {
        if (resourceUrl == null)
        {
            return null;
        }

        return new WmtsResource
        {
            Format = resourceUrl.format,
            Template = resourceUrl.template,
            ResourceKind = ToWmtsResourceKind(resourceUrl.resourceType)
        };
    }

    private static WmtsStyle CreateWmtsStyle(Style style)
    {
        if (style == null)
        {
            return null;
        }

        CodeType identifier = style.Identifier;
        if (identifier == null)
        {
            return null;
        }

        if (string.IsNullOrEmpty(identifier.Value))
        {
            return null;
        }

        WmtsStyle wmtsStyle = new WmtsStyle(identifier.Value)
        {
            Title = ToString(style.Title),
            Description = ToString(style.Abstract)
        };
        // A style counts as default only when the flag is both present and true; an absent flag
        // means not default.
        wmtsStyle.IsDefault = style.isDefaultSpecified && style.isDefault;
        // An empty title falls back to the identifier, so every returned style has a non-empty
        // title.
        if (string.IsNullOrEmpty(wmtsStyle.Title))
        {
            wmtsStyle.Title = wmtsStyle.Name;
        }

        // With no legend entries the style is returned with LegendUrl left unset.
        if (style.LegendURL == null || style.LegendURL.Length == 0)
        {
            return wmtsStyle;
        }

        WmtsStyle wmtsStyle2 = wmtsStyle;
        // Takes the first legend with a non-empty href and skips blank ones. LegendUrl becomes
        // null when every legend href is empty.
        LegendURL legendURL = style.LegendURL.FirstOrDefault((LegendURL l) => !string.IsNullOrEmpty(l.href));
        string text;
        if (legendURL != null)
        {
            text = legendURL.href;
        }
        else
        {
            text = null;
        }

        wmtsStyle2.LegendUrl = text;
        return wmtsStyle;
    }

    /// <summary>
    /// Returns null when the identifier is empty, the top-left corner is missing, or that corner
    /// does not parse to finite X and Y. NaN in either axis is rejected because the corner anchors
    /// all tile positions.
    /// </summary>
    private static WmtsTileMatrix CreateWmtsTileMatrix(TileMatrix tileMatrix, System.Globalization.NumberStyles numberStyles, object formatProvider)
    {
        if (tileMatrix == null)
        {
            return null;
        }

        CodeType identifier = tileMatrix.Identifier;
        if (identifier == null || string.IsNullOrEmpty(identifier.Value))
        {
            return null;
        }

        if (tileMatrix.TopLeftCorner == null)
        {
            return null;
        }

        WmtsTileMatrix wmtsTileMatrix = new WmtsTileMatrix
        {
            Name = identifier.Value
        };
        if (!Conversion.TryParseVector3(tileMatrix.TopLeftCorner, numberStyles, formatProvider, out Vector3D res) || double.IsNaN(res.X) || double.IsNaN(res.Y))
        {
            return null;
        }

        wmtsTileMatrix.TopLeftCornerX = res.X;
        wmtsTileMatrix.TopLeftCornerY = res.Y;
        // The caller's provider arrives as object and is cast here; a value that is not an
        // IFormatProvider throws InvalidCastException.
        IFormatProvider provider = (IFormatProvider)formatProvider;
        // Each size field is parsed on its own. A field that fails to parse leaves that property
        // unchanged rather than rejecting the matrix.
        if (int.TryParse(tileMatrix.TileWidth, numberStyles, provider, out var result))
        {
            wmtsTileMatrix.TileWidth = result;
        }

        if (int.TryParse(tileMatrix.TileHeight, numberStyles, provider, out var result2))
        {
            wmtsTileMatrix.TileHeight = result2;
        }

        if (int.TryParse(tileMatrix.MatrixWidth, numberStyles, provider, out var matrixWidth))
        {
            wmtsTileMatrix.MatrixWidth = matrixWidth;
        }

        if (int.TryParse(tileMatrix.MatrixHeight, numberStyles, provider, out var matrixHeight))
        {
            wmtsTileMatrix.MatrixHeight = matrixHeight;
        }

        // The scale denominator is copied as given, with no range check.
        wmtsTileMatrix.ScaleDenominator = tileMatrix.ScaleDenominator;
        return wmtsTileMatrix;
    }

    /// <summary>
    /// Matches the text exactly and case-sensitively against fixed strings. Two different strings
    /// both map to RESTful. Null, empty or unmatched text gives Unknown, which the caller skips.
    /// </summary>
    private static WmtsOperationEncoding ToWmtsOperationEncoding(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return WmtsOperationEncoding.Unknown;
        }

        if (value == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10970))
        {
            return WmtsOperationEncoding.KVP;
        }

        if (value == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10980))
        {
            return WmtsOperationEncoding.SOAP;
        }

        if (value == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10992))
        {
            return WmtsOperationEncoding.RESTful;
        }

        if (value == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11010))
        {
            return WmtsOperationEncoding.RESTful;
        }

        return WmtsOperationEncoding.Unknown;
    }

    /// <summary>
    /// Tile and FeatureInfo map to their own kinds; any other resource type becomes Undefined.
    /// </summary>
    private static WmtsResourceKind ToWmtsResourceKind(URLTemplateTypeResourceType resourceType)
    {
        if (resourceType != URLTemplateTypeResourceType.tile)
        {
            if (resourceType == URLTemplateTypeResourceType.FeatureInfo)
            {
                return WmtsResourceKind.FeatureInfo;
            }

            return WmtsResourceKind.Undefined;
        }

        return WmtsResourceKind.Tile;
    }
}
