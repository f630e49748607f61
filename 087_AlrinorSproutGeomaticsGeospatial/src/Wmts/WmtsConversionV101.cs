/*
 * Converts deserialized WMTS 1.0.x capabilities objects into the library's own layer, tile matrix
 * set, style, dimension and resource models. Each public entry point takes a loosely typed object,
 * casts it to the generated schema type it expects, and delegates nested elements to private
 * Create helpers. Those helpers return null for unusable input, and the caller skips that element
 * instead of failing. Numeric text is parsed with the caller's NumberStyles and format provider,
 * so the same culture rules apply to corners, bounding boxes and tile sizes.
 * TryGetWmtsGetTileOperationEncoding is separate and supplies the encoding-to-URL map that
 * CreateWmtsLayer takes.
 */
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts
{
    internal abstract class WmtsConversionV101
    {
        /// <summary>
        /// Written to only by TryGetWmtsGetTileOperationEncoding, at debug level, when the GetTile
        /// lookup stops early.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Builds a layer or returns null when the input is null or its identifier is missing or
        /// empty. The one object is cast to three schema types in turn, so it must be a layer type
        /// that derives from all of them.
        /// </summary>
        internal static WmtsLayer CreateWmtsLayer(object layerType, IDictionary<WmtsOperationEncoding, string> supportedEncodings, System.Globalization.NumberStyles numberStyles, object formatProvider)
        {
            if (layerType == null) return null;

            V101.CodeType1 identifier = ((V100.DatasetDescriptionSummaryBaseType)layerType).Identifier;
            if ((identifier == null) || string.IsNullOrEmpty(identifier.Value)) return null;

            // Title and abstract come from the first language string only; other translations are
            // dropped.
            WmtsLayer wmtsLayer = new WmtsLayer(identifier.Value, supportedEncodings)
            {
                Title = WmtsConversionV101.ToString(((V100.DescriptionType)layerType).Title),
                Description = WmtsConversionV101.ToString(((V100.DescriptionType)layerType).Abstract)
            };

            V100.Style[] styles = ((V100.LayerType)layerType).Style;
            if (styles != null)
            {
                // Styles are keyed by name, so the layer's AddWmtsStyle decides what happens when
                // two styles share an identifier.
                foreach (V100.Style style in styles)
                {
                    WmtsStyle wmtsStyle = CreateWmtsStyle(style);
                    if (wmtsStyle != null) wmtsLayer.AddWmtsStyle(wmtsStyle.Name, wmtsStyle);
                }
            }

            V100.Dimension[] dimensions = ((V100.LayerType)layerType).Dimension;
            if (dimensions != null)
            {
                foreach (V100.Dimension dimension in dimensions)
                {
                    WmtsDimension wmtsDimension = CreateWmtsDimension(dimension);
                    if (wmtsDimension != null) wmtsLayer.AddWmtsDimension(wmtsDimension.Name, wmtsDimension);
                }
            }

            V100.URLTemplateType[] resources = ((V100.LayerType)layerType).ResourceURL;
            if (resources != null)
            {
                foreach (V100.URLTemplateType resource in resources)
                {
                    WmtsResource wmtsResource = CreateWmtsResource(resource);
                    // Resource templates are kept in document order; every non-null entry is
                    // added, since CreateWmtsResource does not reject incomplete ones.
                    if (wmtsResource != null) wmtsLayer.Resources.Add(wmtsResource);
                }
            }


            // Only the first WGS84 box is used; a box whose corners fail to parse leaves the
            // layer's bounding box unset.
            V101.WGS84BoundingBoxType[] bb = ((V100.DatasetDescriptionSummaryBaseType)layerType).WGS84BoundingBox;
            if (bb != null)
            {
                GeographicBoundingBox bbox = WmtsConversionV101.CreateGeographicBoundingBox(bb, numberStyles, formatProvider);
                if (bbox != null) wmtsLayer.GeographicBoundingBox = bbox;
            }

            return wmtsLayer;
        }

        /// <summary>
        /// Returns null for a null input or a missing or empty identifier; otherwise a set is
        /// always returned, even if no tile matrix survives conversion.
        /// </summary>
        internal static WmtsTileMatrixSet CreateWmtsTileMatrixSet(object tileMatrixSet, System.Globalization.NumberStyles numberStyles, object formatProvider)
        {
            if (tileMatrixSet == null) return null;

            V101.CodeType1 identifier = ((V101.TileMatrixSet)tileMatrixSet).Identifier;
            if ((identifier == null) || string.IsNullOrEmpty(identifier.Value)) return null;

            WmtsTileMatrixSet wmtsTileMatrixSet = new WmtsTileMatrixSet(identifier.Value)
            {
                Title = ToString(((V101.TileMatrixSet)tileMatrixSet).Title),
                Description = ToString(((V101.TileMatrixSet)tileMatrixSet).Abstract),
                CrsCode = ((V101.TileMatrixSet)tileMatrixSet).SupportedCRS
            };

            V101.BoundingBoxType bb = ((V101.TileMatrixSet)tileMatrixSet).BoundingBox;
            if (bb != null)
            {
                GeographicBoundingBox boundingBox = WmtsConversionV101.CreateGeographicBoundingBox(bb, numberStyles, formatProvider);
                if (boundingBox != null)
                {
                    // The CRS from the bounding box element is copied onto the box, so its corners
                    // can be read in that CRS, not only WGS84.
                    boundingBox.CrsCode = bb.crs;
                    wmtsTileMatrixSet.GeographicBoundingBox = boundingBox;
                }
            }

            V100.TileMatrix[] tileMatrix = ((V101.TileMatrixSet)tileMatrixSet).TileMatrix;
            if (tileMatrix != null)
            {
                // Matrices are added in document order; an entry rejected by CreateWmtsTileMatrix
                // is skipped, and later ones are still added.
                for (int i = 0; i < tileMatrix.Length; i++)
                {
                    WmtsTileMatrix wmtsTileMatrix = CreateWmtsTileMatrix(tileMatrix[i], numberStyles, formatProvider);
                    if (wmtsTileMatrix == null) continue;
                    wmtsTileMatrixSet.AddTileMatrix(wmtsTileMatrix);
                }
            }

            return wmtsTileMatrixSet;
        }

        /// <summary>
        /// Returns the first entry's value, or an empty string when the sequence is null or empty,
        /// so callers can assign the result without a null check on the sequence.
        /// </summary>
        internal static string ToString(IEnumerable<V100.LanguageStringType> languageStringType)
        {
            if (languageStringType == null) return string.Empty;

            V100.LanguageStringType lt = languageStringType.FirstOrDefault();
            if (lt == null) return string.Empty;

            return lt.Value;
        }

        /// <summary>
        /// Finds the GetTile operation and maps each supported encoding to its request URL. On a
        /// false return the out value is null if the search stopped early, and an empty dictionary
        /// if no usable encoding was found.
        /// </summary>
        internal static bool TryGetWmtsGetTileOperationEncoding(object wmtsCapabilitites, out IDictionary<WmtsOperationEncoding, string> wmtsGetTileOperations)
        {
            V100.Operation[] operations = null;

            wmtsGetTileOperations = null;
            V100.OperationsMetadata operationsMetadata = ((V101.CapabilitiesBaseType)wmtsCapabilitites).OperationsMetadata;
            if (operationsMetadata == null)
            {
                Logger.Debug(System.Globalization.CultureInfo.InvariantCulture, @"OperationsMetadata are null!");
                return false;
            }

            operations = operationsMetadata.Operation;
            if ((operations == null) || (operations.Length == 0))
            {
                Logger.Debug(System.Globalization.CultureInfo.InvariantCulture, @"OperationMetadata is null or contains no elements!");
                return false;
            }

            // The operation name is compared case-sensitively, so only the exact text "GetTile"
            // matches.
            V100.Operation getTileOperation = operations.Where(op => string.Equals(@"GetTile", op.name)).FirstOrDefault();
            if (getTileOperation == null)
            {
                Logger.Debug(System.Globalization.CultureInfo.InvariantCulture, @"GetTile operation is missing!");
                return false;
            }

            V100.DCP[] dcp = getTileOperation.DCP;
            if (dcp == null) return false;

            // Only the first DCP entry is read; further DCP entries are ignored.
            V100.DCP firstDcp = dcp.FirstOrDefault();
            if (firstDcp == null) return false;

            V100.HTTP http = firstDcp.Item;
            if (http == null) return false;
            if (http.ItemsElementName == null) return false;
            if (http.Items == null) return false;

            // The binding must list at least one Get element name, or nothing is collected.
            if (!http.ItemsElementName.Any(i => i == V100.ItemsChoiceType.Get)) return false;

            wmtsGetTileOperations = new Dictionary<WmtsOperationEncoding, string>();

            // Every request method item that has constraints is scanned, and for each one only
            // constraints named exactly "encoding" are read.
            using (IEnumerator<V100.RequestMethodType> gets = http.Items.OfType<V100.RequestMethodType>().Where(i => i.Constraint != null).GetEnumerator())
            {
                while (gets.MoveNext())
                {
                    V100.RequestMethodType get = gets.Current;
                    string href = get.href;

                    using (IEnumerator<V100.DomainType> constraints = get.Constraint.Where(c => string.Equals(@"encoding", c.name)).GetEnumerator())
                    {
                        while (constraints.MoveNext())
                        {
                            using (IEnumerator<V100.ValueType> values = constraints.Current.AllowedValues.OfType<V100.ValueType>().GetEnumerator())
                            {
                                while (values.MoveNext())
                                {
                                    WmtsOperationEncoding encoding = ToWmtsOperationEncoding(values.Current.Value);
                                    // TryAdd keeps the first URL seen for an encoding. For
                                    // example, if two items both allow KVP, the first item's href
                                    // is kept and the second is ignored. Unrecognized values map
                                    // to Unknown and are dropped.
                                    if (encoding != WmtsOperationEncoding.Unknown) wmtsGetTileOperations.TryAdd(encoding, href);
                                }
                            }
                        }
                    }
                }
            }

            return wmtsGetTileOperations.Count() > 0;
        }

        /// <summary>
        /// Uses only the first box of the sequence and returns null when the sequence is null or
        /// empty.
        /// </summary>
        private static GeographicBoundingBox CreateGeographicBoundingBox(IEnumerable<V101.WGS84BoundingBoxType> wgs84BoundingBox, System.Globalization.NumberStyles numberStyles, object formatProvider)
        {
            if (wgs84BoundingBox == null) return null;

            V101.WGS84BoundingBoxType bb = wgs84BoundingBox.FirstOrDefault();
            if (bb == null) return null;

            return WmtsConversionV101.CreateGeographicBoundingBox(bb, numberStyles, formatProvider);
        }

        /// <summary>
        /// Returns null if either corner is missing or fails to parse. The input is cast to
        /// BoundingBoxType, so both the WGS84 and the generic box types pass through here.
        /// </summary>
        private static GeographicBoundingBox CreateGeographicBoundingBox(object boundingBox, System.Globalization.NumberStyles numberStyles, object formatProvider)
        {
            if (boundingBox == null) return null;

            if (((V101.BoundingBoxType)boundingBox).LowerCorner == null) return null;
            if (((V101.BoundingBoxType)boundingBox).UpperCorner == null) return null;

            Vector3D lowerLeft;
            if (!Conversion.TryParseVector3(((V101.BoundingBoxType)boundingBox).LowerCorner, numberStyles, formatProvider, out lowerLeft)) return null;

            Vector3D upperRight;
            if (!Conversion.TryParseVector3(((V101.BoundingBoxType)boundingBox).UpperCorner, numberStyles, formatProvider, out upperRight)) return null;

            // The parsed X component is stored as latitude and Y as longitude. For example, a
            // lower corner that parses to X=47, Y=8 gives south 47 and west 8. Z is discarded.
            GeographicBoundingBox result = new GeographicBoundingBox
            {
                WestBoundLongitude = lowerLeft.Y,
                SouthBoundLatitude = lowerLeft.X,
                EastBoundLongitude = upperRight.Y,
                NorthBoundLatitude = upperRight.X
            };

            return result;
        }

        /// <summary>
        /// Returns null when the input is null, the identifier is missing or empty, or the Value
        /// array is null. An empty array still yields a dimension, just with no values.
        /// </summary>
        private static WmtsDimension CreateWmtsDimension(object dimension)
        {
            if (dimension == null) return null;

            V101.CodeType1 id = ((V100.Dimension)dimension).Identifier;
            if (id == null) return null;
            if (string.IsNullOrEmpty(id.Value)) return null;

            string[] values = ((V100.Dimension)dimension).Value;

            WmtsDimension d = new WmtsDimension
            {
                Name = id.Value,
                Title = ToString(((V100.DescriptionType)dimension).Title),
                Description = ToString(((V100.DescriptionType)dimension).Abstract),
                Default = ((V100.Dimension)dimension).Default
            };

            // This check runs after the dimension is built, so a null value list throws the built
            // object away.
            if (values == null) return null;
            if (values.Length > 0)
            {
                // Values are copied as given, in order, with no parsing or removal of duplicates.
                for (int i = 0; i < values.Length; i++)
                {
                    string value = values[i];
                    d.Values.Add(value);
                }
            }

            return d;
        }

        /// <summary>
        /// The only rejected input is null. Format and template are copied without checks, so
        /// either may be null or empty on the result.
        /// </summary>
        private static WmtsResource CreateWmtsResource(object resourceUrl)
        {
            if (resourceUrl == null) return null;

            WmtsResource resourceKind = new WmtsResource
            {
                Format = ((V100.URLTemplateType)resourceUrl).format,
                Template = ((V100.URLTemplateType)resourceUrl).template,
                ResourceKind = ToWmtsResourceKind(((V100.URLTemplateType)resourceUrl).resourceType)
            };

            return resourceKind;
        }

        /// <summary>
        /// Returns null for a null input or a missing or empty identifier. IsDefault is true only
        /// when the flag is both specified and set.
        /// </summary>
        private static WmtsStyle CreateWmtsStyle(object style)
        {
            if (style == null) return null;

            V101.CodeType1 identifier = ((V100.Style)style).Identifier;
            if (identifier == null) return null;
            if (string.IsNullOrEmpty(identifier.Value)) return null;

            WmtsStyle result = new WmtsStyle(identifier.Value)
            {
                Title = WmtsConversionV101.ToString(((V100.DescriptionType)style).Title),
                Description = WmtsConversionV101.ToString(((V100.DescriptionType)style).Abstract),
                IsDefault = ((V100.Style)style).isDefaultSpecified ? ((V100.Style)style).isDefault : false
            };

            // A style with no title shows its identifier as its title.
            if (string.IsNullOrEmpty(result.Title)) result.Title = result.Name;

            if (((V100.Style)style).LegendURL == null) return result;
            if (((V100.Style)style).LegendURL.Length == 0) return result;

            // Picks the first legend with a non-empty href; if none has one, LegendUrl stays null.
            result.LegendUrl = ((V100.Style)style).LegendURL.FirstOrDefault(l => !string.IsNullOrEmpty(l.href))?.href;

            return result;
        }

        /// <summary>
        /// Returns null when the identifier or top-left corner is missing, the corner fails to
        /// parse, or either of its X and Y is NaN.
        /// </summary>
        private static WmtsTileMatrix CreateWmtsTileMatrix(object tileMatrix, System.Globalization.NumberStyles numberStyles, object formatProvider)
        {
            if (tileMatrix == null) return null;

            V101.CodeType1 identifier = ((V100.TileMatrix)tileMatrix).Identifier;
            if (identifier == null) return null;
            if (string.IsNullOrEmpty(identifier.Value)) return null;

            if (((V100.TileMatrix)tileMatrix).TopLeftCorner == null) return null;

            WmtsTileMatrix result = new WmtsTileMatrix
            {
                Name = identifier.Value
            };

            Vector3D point;
            if (!Conversion.TryParseVector3(((V100.TileMatrix)tileMatrix).TopLeftCorner, numberStyles, formatProvider, out point))
            {
                return null;
            }
            if (double.IsNaN(point.X) || double.IsNaN(point.Y)) return null;

            result.TopLeftCornerX = point.X;
            result.TopLeftCornerY = point.Y;

            int tileWidth;
            // Each size field is parsed on its own. Text that fails to parse leaves that property
            // unassigned, and the matrix is still returned.
            if (int.TryParse(((V100.TileMatrix)tileMatrix).TileWidth, numberStyles, (IFormatProvider)formatProvider, out tileWidth)) result.TileWidth = tileWidth;

            int tileHeight;
            if (int.TryParse(((V100.TileMatrix)tileMatrix).TileHeight, numberStyles, (IFormatProvider)formatProvider, out tileHeight)) result.TileHeight = tileHeight;

            int matrixWidth;
            if (int.TryParse(((V100.TileMatrix)tileMatrix).MatrixWidth, numberStyles, (IFormatProvider)formatProvider, out matrixWidth)) result.MatrixWidth = matrixWidth;

            int matrixHeight;
            if (int.TryParse(((V100.TileMatrix)tileMatrix).MatrixHeight, numberStyles, (IFormatProvider)formatProvider, out matrixHeight)) result.MatrixHeight = matrixHeight;

            // Copied as a number, with no parsing or range check.
            result.ScaleDenominator = ((V100.TileMatrix)tileMatrix).ScaleDenominator;

            return result;
        }

        /// <summary>
        /// The value must be a string, because the cast fails on any other type. Matching is exact
        /// and case-sensitive, so "kvp" maps to Unknown.
        /// </summary>
        private static WmtsOperationEncoding ToWmtsOperationEncoding(object value)
        {
            string encoding = (string)value;
            if (string.IsNullOrEmpty(encoding)) return WmtsOperationEncoding.Unknown;

            if (string.Equals(encoding, @"KVP")) return WmtsOperationEncoding.KVP;
            if (string.Equals(encoding, @"RESTful")) return WmtsOperationEncoding.RESTful;
            if (string.Equals(encoding, @"SOAP")) return WmtsOperationEncoding.SOAP;
            // REST_ALIAS is treated as a second name for RESTful, so both fill the same map entry
            // and the first URL seen wins.
            if (string.Equals(encoding, @"REST_ALIAS")) return WmtsOperationEncoding.RESTful;
            return WmtsOperationEncoding.Unknown;
        }

        /// <summary>
        /// Only FeatureInfo and tile have counterparts; every other schema value becomes Undefined.
        /// </summary>
        private static WmtsResourceKind ToWmtsResourceKind(V100.URLTemplateTypeResourceType resourceType)
        {
            switch (resourceType)
            {
                case V100.URLTemplateTypeResourceType.FeatureInfo: return WmtsResourceKind.FeatureInfo;
                case V100.URLTemplateTypeResourceType.tile: return WmtsResourceKind.Tile;
                default:
                    break;
            }
            return WmtsResourceKind.Undefined;
        }
    }
}
