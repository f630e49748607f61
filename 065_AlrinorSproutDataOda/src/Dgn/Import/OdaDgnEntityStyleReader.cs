/*
 * Turns DGN symbology into the application's layers and feature styles. The constructor reads the
 * database once, filling a color palette, a map from line-style entry id to name, and a map from
 * level entry id to Layer; later calls only read these caches. Per-element lookups resolve
 * by-layer values through the element's level record and by-block values through an optional
 * shared cell reference. Each lookup reports through an out parameter whether the value came from
 * the feature or the theme. Colors are palette indices, so every color path ends in
 * GetColorByIndex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Media;
using NLog;
using Teigha.Core;
using Teigha.TG;
using Color = Alrinor.Sprout.Media.Color;

namespace Alrinor.Sprout.Data.Oda.Dgn.Import
{
    internal sealed class OdaDgnEntityStyleReader
    {
        /// <summary>
        /// These sentinels are compared against an element's color index, fill color index and line
        /// weight to mean by-layer and by-block. Line style ids arrive as int and use their own
        /// pair of sentinels.
        /// </summary>
        private const uint ByLayer = 0xFFFFFFFF;
        private const uint ByBlock = 0xFFFFFFFE;
        private const int LineStyleByLayer = 0x7FFFFFFF;
        private const int LineStyleByBlock = 0x7FFFFFFE;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The palette is kept in color-table order, so a color index is a list position, which
        /// GetColorByIndex relies on.
        /// </summary>
        private readonly List<Color> colors = new List<Color>();

        /// <summary>
        /// Keyed by level entry id. Levels numbered 0 all map to the shared layerZero instance,
        /// which GetLayer also returns for unknown ids.
        /// </summary>
        private readonly Dictionary<uint, Layer> layers = new Dictionary<uint, Layer>();
        private readonly Layer layerZero;
        /// <summary>
        /// Maps a line style entry id to its name; GetStrokePattern turns these names into
        /// patterns.
        /// </summary>
        private readonly Dictionary<uint, string> lineStyleNames = new Dictionary<uint, string>();

        internal OdaDgnEntityStyleReader(OdDgDatabase odDgDatabase)
        {
            layerZero = new Layer
            {
                Name = "0",
                LayerKind = LayerKind.Symbolic,
                Style = Settings.Instance.LayerZeroStyle
            };

            // Falls back to the library's default palette when the database has no color table;
            // the null check below guards the case where that is also null.
            uint[] palette = odDgDatabase.getColorTable(OpenMode.kForRead)?.Palette ?? OdDgColorTable.DefaultPalette;
            if (palette != null)
            {
                foreach (uint c in palette)
                {
                    colors.Add(Color.FromRgb(c));
                }
            }

            // Built-in names for a few low ids are added first. Table records below go through
            // AddOrUpdate rather than Add, which would throw on a duplicate of one of these ids.
            lineStyleNames.Add(0x01, "DOT");
            lineStyleNames.Add(0x02, "DOT");
            lineStyleNames.Add(0x03, "DOT");
            lineStyleNames.Add(0x04, "DASHED");
            lineStyleNames.Add(0x06, "DOTTED");

            OdaDgnUtilities.ExecuteWithChildren<OdDgLineStyleTableRecord>(odDgDatabase.getLineStyleTable(OpenMode.kForRead),
                odDgLineStyleTableRecord =>
                    lineStyleNames.AddOrUpdate(odDgLineStyleTableRecord.getEntryId(), odDgLineStyleTableRecord.getName()));

            // Each level becomes a Symbolic layer styled from the level's element color, weight
            // and line style. This runs after the palette and the line-style map are filled,
            // because CreateFeatureStyle looks values up in both.
            OdaDgnUtilities.ExecuteWithChildren<OdDgLevelTableRecord>(odDgDatabase.getLevelTable(OpenMode.kForRead),
                odDgLevelTableRecord =>
                {
                    Layer layer = new Layer
                    {
                        Name = odDgLevelTableRecord.getName(),
                        Description = odDgLevelTableRecord.getDescription(),
                        DrawOrder = (int)odDgLevelTableRecord.getPriority(),
                        IsVisible = odDgLevelTableRecord.getIsDisplayedFlag(),
                        IsLocked = odDgLevelTableRecord.getLockedFlag(),
                        IsPlottable = odDgLevelTableRecord.getIsPlotFlag(),
                        IsFrozen = odDgLevelTableRecord.getIsFrozenFlag(),
                        LayerKind = LayerKind.Symbolic,
                        Style = CreateFeatureStyle(odDgLevelTableRecord)
                    };
                    // Level number 0 is replaced by the shared layerZero, discarding the layer
                    // just built, so its name and style come from Settings rather than the file.
                    if (odDgLevelTableRecord.getNumber() == 0)
                    {
                        layer = layerZero;
                    }
                    // TryAdd keeps the first layer for a repeated entry id rather than throwing.
                    layers.TryAdd(odDgLevelTableRecord.getEntryId(), layer);
                });
        }

        /// <summary>
        /// Exposes the cached layers; layerZero appears here only if a level numbered 0 was found.
        /// </summary>
        public IEnumerable<Layer> Layers => this.layers.Values;

        /// <summary>
        /// Builds the style for one element and, through stylePicker, records which source each
        /// style part came from. Point strings get only a stroke color. Other elements also get a
        /// line style name, thickness and pattern, and they get a shading color only when filled.
        /// odDgSharedCellReference may be null, in which case by-block values stay unresolved.
        /// </summary>
        public FeatureStyle CreateFeatureStyle(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference, out FeatureStylePicker stylePicker)
        {
            FeatureStyle featureStyle = new FeatureStyle();

            if (odDgGraphicsElement is OdDgPointString3d || odDgGraphicsElement is OdDgPointString2d)
            {
                featureStyle.StrokeColor = GetStrokeColor(odDgGraphicsElement, odDgSharedCellReference, out FeatureStyleSource strokeColorSource);

                stylePicker = new FeatureStylePicker(strokeColorSource);
            }
            else
            {
                // The entry id is cast to uint to match the map's keys; when no name is found,
                // LineStyleName is left unset.
                if (lineStyleNames.TryGetValue((uint)odDgGraphicsElement.getLineStyleEntryId(), out string lineStyleName))
                {
                    featureStyle.LineStyleName = lineStyleName;
                }
                featureStyle.StrokeColor = GetStrokeColor(odDgGraphicsElement, odDgSharedCellReference, out FeatureStyleSource strokeColorSource);

                featureStyle.StrokeThickness = GetStrokeThickness(odDgGraphicsElement, odDgSharedCellReference, out FeatureStyleSource strokeThicknessSource);
                featureStyle.StrokePattern = GetStrokePattern(odDgGraphicsElement, odDgSharedCellReference, out FeatureStyleSource strokePatternSource);

                stylePicker = new FeatureStylePicker(strokeColorSource)
                {
                    StrokeThicknessSource = strokeThicknessSource,
                    StrokePatternSource = strokePatternSource
                };

                // Only always-filled elements get a resolved shading color. For any other element
                // the shading source is marked Feature, and ShadingColor keeps whatever new
                // FeatureStyle sets.
                if (odDgGraphicsElement.getFillType() == OdDgElementFillType.kFillAlways)
                {
                    featureStyle.ShadingColor = GetShadingColor(odDgGraphicsElement, odDgSharedCellReference, out FeatureStyleSource shadingColorSource);
                    stylePicker.ShadingColorSource = shadingColorSource;

                    // When transparency is given as alpha, that alpha replaces the shading color's
                    // alpha and keeps its RGB: a fill resolved to (10,20,30) with alpha 128
                    // becomes ARGB (128,10,20,30).
                    OdCmTransparency transparency = odDgGraphicsElement.getTransparency();
                    if (transparency.isByAlpha())
                    {
                        featureStyle.ShadingColor = Color.FromArgb(transparency.alpha(), featureStyle.ShadingColor.R, featureStyle.ShadingColor.G, featureStyle.ShadingColor.B);
                    }
                }
                else
                {
                    stylePicker.ShadingColorSource = FeatureStyleSource.Feature;
                }
            }

            return featureStyle;
        }

        /// <summary>
        /// Averages the palette colors of the mesh face points channel by channel, using integer
        /// division and skipping points whose index is negative or past the palette. Two points
        /// with palette colors (255,0,0) and (0,0,255) give (127,0,127). A null array, or one with
        /// no usable index, yields black.
        /// </summary>
        public Color GetColor(VerticesArray verticesArray)
        {
            Color defaultColor = Color.FromRgb(0, 0, 0);

            if (verticesArray == null)
            {
                return defaultColor;
            }

            int totalRed = 0;
            int totalGreen = 0;
            int totalBlue = 0;
            int count = 0;

            foreach (OdDgMeshFaceLoops.FacePoint point in verticesArray)
            {
                if (point.m_colorIndex >= 0 && point.m_colorIndex <= colors.Count && point.m_colorIndex != -2 && point.m_colorIndex != -1)
                {
                    Color color = GetColorByIndex((uint)point.m_colorIndex);
                    totalRed += color.R;
                    totalGreen += color.G;
                    totalBlue += color.B;
                    count++;
                }
            }

            if (count > 0)
            {
                defaultColor.R = (byte)(totalRed / count);
                defaultColor.G = (byte)(totalGreen / count);
                defaultColor.B = (byte)(totalBlue / count);
            }

            return defaultColor;
        }

        /// <summary>
        /// Unknown level ids fall back to layerZero, so callers always get a layer.
        /// </summary>
        public Layer GetLayer(uint levelEntryId)
        {
            if (!layers.TryGetValue(levelEntryId, out Layer layer))
            {
                return layerZero;
            }

            return layer;
        }

        /// <summary>
        /// This method is static because a weight is a plain number, not a palette index. By-layer
        /// reads the level's element line weight unless the level is number 0 or cannot be opened.
        /// By-block recurses once into the shared cell reference, passing null as that call's
        /// reference so nesting stops after one level. A sentinel that stays unresolved is returned
        /// cast to int.
        /// </summary>
        private static int GetStrokeThickness(
            OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference, out FeatureStyleSource styleSource)
        {
            styleSource = FeatureStyleSource.Theme;

            uint lineWeight = odDgGraphicsElement.getLineWeight();
            switch (lineWeight)
            {
                case ByLayer:
                    try
                    {
                        using (OdDgElementId odDgElementId = odDgGraphicsElement.getLevelId())
                        {
                            if (odDgElementId != null)
                            {
                                // Feature is set as soon as the level id exists, even if the level
                                // turns out to be number 0 or fails to open below.
                                styleSource = FeatureStyleSource.Feature;
                                using (OdDgLevelTableRecord odDgLevelTableRecord = (OdDgLevelTableRecord)odDgElementId.safeOpenObject())
                                {
                                    if (odDgLevelTableRecord.getNumber() != 0)
                                    {
                                        lineWeight = odDgLevelTableRecord.getElementLineWeight();
                                    }
                                }
                            }
                        }
                    }
                    catch (OdError odError)
                    {
                        // An OdError from opening the level is logged at debug level, and the
                        // by-layer sentinel is kept.
                        Logger.Debug(odError);
                    }
                    break;
                case ByBlock:
                    if (odDgSharedCellReference != null)
                    {
                        // The nested call's source is discarded, so a by-block weight reports
                        // Theme.
                        return GetStrokeThickness(odDgSharedCellReference, null, out FeatureStyleSource _);
                    }
                    break;
            }

            return (int)lineWeight;
        }

        /// <summary>
        /// Builds a level's default style: its line style name (null if unknown), its element color
        /// from the palette, transparent shading, its element line weight and the pattern for its
        /// line style. A null record gives null.
        /// </summary>
        private IFeatureStyle CreateFeatureStyle(OdDgLevelTableRecord odDgLevelTableRecord)
        {
            if (odDgLevelTableRecord == null)
            {
                return null;
            }

            lineStyleNames.TryGetValue(odDgLevelTableRecord.getElementLineStyleEntryId(), out string lineStyleName);
            Color color = GetColorByIndex(odDgLevelTableRecord.getElementColorIndex());

            return new FeatureStyle
            {
                LineStyleName = lineStyleName,
                StrokeColor = color,
                ShadingColor = Color.Transparent,
                StrokeThickness = (int)odDgLevelTableRecord.getElementLineWeight(),
                StrokePattern = GetStrokePattern(odDgLevelTableRecord.getElementLineStyleEntryId())
            };
        }

        /// <summary>
        /// Any index at or beyond the palette size falls back to the configured layer-zero color,
        /// for example index 300 with a 256-entry palette.
        /// </summary>
        private Color GetColorByIndex(uint colorIndex)
        {
            if (colorIndex >= colors.Count)
            {
                return Settings.Instance.LayerZeroColor;
            }
            return colors[(int)colorIndex];
        }

        /// <summary>
        /// Resolves the fill color index the same way GetStrokeColor resolves the stroke color.
        /// By-layer uses the level's element color; if the level is number 0 or cannot be opened,
        /// the Color.ByLayer marker is returned instead. By-block recurses into the shared cell, or
        /// returns Color.ByBlock when there is none.
        /// </summary>
        private Color GetShadingColor(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference, out FeatureStyleSource styleSource)
        {
            styleSource = FeatureStyleSource.Theme;
            uint colorIndex = odDgGraphicsElement.getFillColorIndex();
            switch (colorIndex)
            {
                case ByLayer:
                    // Feature is reported for every by-layer outcome, including the Color.ByLayer
                    // fallback.
                    styleSource = FeatureStyleSource.Feature;
                    try
                    {
                        using (OdDgElementId odDgElementId = odDgGraphicsElement.getLevelId())
                        {
                            if (odDgElementId != null)
                            {
                                using (OdDgLevelTableRecord odDgLevelTableRecord = (OdDgLevelTableRecord)odDgElementId.safeOpenObject())
                                {
                                    if (odDgLevelTableRecord.getNumber() != 0)
                                    {
                                        return GetColorByIndex(odDgLevelTableRecord.getElementColorIndex());
                                    }
                                }
                            }
                        }
                    }
                    catch (OdError odError)
                    {
                        Logger.Debug(odError);
                    }
                    return Color.ByLayer;

                case ByBlock:
                    if (odDgSharedCellReference != null)
                    {
                        return GetShadingColor(odDgSharedCellReference, null, out FeatureStyleSource _);
                    }
                    return Color.ByBlock;

                default:
                    return GetColorByIndex(colorIndex);
            }
        }

        /// <summary>
        /// Resolves the element's color index to a palette color. Plain indices come straight from
        /// the palette with source Theme. By-layer reads the level's element color with source
        /// Feature. By-block asks the shared cell reference once and keeps Theme.
        /// </summary>
        private Color GetStrokeColor(
            OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference, out FeatureStyleSource styleSource)
        {
            styleSource = FeatureStyleSource.Theme;
            uint colorIndex = odDgGraphicsElement.getColorIndex();

            switch (colorIndex)
            {
                case ByLayer:
                    styleSource = FeatureStyleSource.Feature;
                    try
                    {
                        using (OdDgElementId odDgElementId = odDgGraphicsElement.getLevelId())
                        {
                            if (odDgElementId != null)
                            {
                                using (OdDgLevelTableRecord odDgLevelTableRecord = (OdDgLevelTableRecord)odDgElementId.safeOpenObject())
                                {
                                    // Level number 0 is not consulted; the method falls through to
                                    // the Color.ByLayer marker instead.
                                    if (odDgLevelTableRecord.getNumber() != 0)
                                    {
                                        return GetColorByIndex(odDgLevelTableRecord.getElementColorIndex());
                                    }
                                }
                            }
                        }
                    }
                    catch (OdError odError)
                    {
                        Logger.Debug(odError);
                    }
                    return Color.ByLayer;

                case ByBlock:
                    if (odDgSharedCellReference != null)
                    {
                        return GetStrokeColor(odDgSharedCellReference, null, out FeatureStyleSource _);
                    }
                    return Color.ByBlock;

                default:
                    return GetColorByIndex(colorIndex);
            }
        }

        /// <summary>
        /// Chooses the line style entry id to use, then maps it to a pattern. By-block recurses
        /// once into the shared cell reference. By-layer takes the level's element line style, with
        /// source Feature. In every other case, including a failed by-layer lookup or by-block
        /// without a cell, the element's own id is used, so an unresolved sentinel yields 0 unless
        /// the name map holds that id.
        /// </summary>
        private int GetStrokePattern(
            OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference, out FeatureStyleSource styleSource)
        {
            uint? lineStyleEntryId = null;
            styleSource = FeatureStyleSource.Theme;
            switch (odDgGraphicsElement.getLineStyleEntryId())
            {
                case LineStyleByBlock:
                    if (odDgSharedCellReference != null)
                    {
                        return GetStrokePattern(odDgSharedCellReference, null, out FeatureStyleSource _);
                    }
                    break;

                case LineStyleByLayer:
                    try
                    {
                        using (OdDgElementId odDgElementId = odDgGraphicsElement.getLevelId())
                        {
                            if (odDgElementId != null)
                            {
                                using (OdDgLevelTableRecord odDgLevelTableRecord = (OdDgLevelTableRecord)odDgElementId.safeOpenObject())
                                {
                                    // Unlike the color and weight paths, level number 0 is not
                                    // skipped here.
                                    styleSource = FeatureStyleSource.Feature;
                                    lineStyleEntryId = odDgLevelTableRecord.getElementLineStyleEntryId();
                                }
                            }
                        }
                    }
                    catch (OdError odError)
                    {
                        Logger.Debug(odError);
                    }
                    break;
            }

            // The nullable keeps "not resolved" apart from every real id, including 0.
            if (!lineStyleEntryId.HasValue)
            {
                lineStyleEntryId = (uint)odDgGraphicsElement.getLineStyleEntryId();
            }

            return GetStrokePattern(lineStyleEntryId.Value);
        }

        /// <summary>
        /// Matches the line style name against four known names without regard to case, each mapped
        /// to a fixed pattern value; unknown ids or names give 0. For example, id 0x04 is DASHED by
        /// default and yields 0xF2F2, unless the line style table renamed it.
        /// </summary>
        private int GetStrokePattern(uint lineStyleEntryId)
        {
            if (lineStyleNames.TryGetValue(lineStyleEntryId, out string lineStyleName))
            {
                string upperName = lineStyleName.ToUpperInvariant();
                switch (upperName)
                {
                    case "DOTTED":
                        return 0xFAFA;
                    case "DASHED":
                        return 0xF2F2;
                    case "DOT":
                        return 0xF0F0;
                    case "IV":
                        return 0xAAAA;
                }
            }
            return 0x0000;
        }
    }
}
