/*
 * Works out the effective shape style for a feature or other styleable object by choosing among
 * several candidate sources: the object's own style, its layer's style, the styles attached to its
 * code and code group and their layers, and the default layer from the layer factory. The public
 * overloads fill in whatever the caller leaves out, namely the feature's layer, its code info
 * (falling back to point code info) and its style picker, and they all end in two private methods.
 * Without a picker, one fallback chain picks the whole style. With a picker, a base style is
 * resolved first, and then each of the five stroke and shading attributes is taken from the source
 * the picker names for it. The query info is passed by ref and rewritten as each chain steps
 * along, so the entries stored in the out query result record which source answered.
 */
using System;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using LCodeInfo = Alrinor.Sprout.Dom.Coding.CodeInfo;
using LCodeInfoFactory = Alrinor.Sprout.Dom.Coding.CodeInfoFactory;

namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// 用于图形样式工厂。
    /// </summary>
    public sealed class ShapeStyleFactory
    {
        /// <summary>
        /// Supplies the code info used for the code and code-group lookups when a caller does not
        /// pass one.
        /// </summary>
        private readonly LCodeInfoFactory codeInfoFactory;//代码信息工厂
        /// <summary>
        /// Supplies the default layer, whose style is the last fallback whenever the feature, style
        /// and layer sources all give null.
        /// </summary>
        private readonly ILayerFactory layerFactory;//图层工厂

        /// <summary>
        /// 使用指定的代码信息工厂、图层工厂初始化<see cref="ShapeStyleFactory"/>类的新实例。
        /// </summary>
        /// <param name="codeInfoFactory">代码信息工厂。</param>
        /// <param name="layerFactory">图层工厂。</param>
        ///<exception cref="ArgumentNullException">
        /// codeInfoFactory 和/或 layerFactory  为 null。
        /// </exception>
        public ShapeStyleFactory(LCodeInfoFactory codeInfoFactory, ILayerFactory layerFactory)
        {
            // Both dependencies are checked here, so every later lookup can use them without null
            // checks.
            if (codeInfoFactory == null)
                throw new ArgumentNullException("codeInfoFactory");

            if (layerFactory == null)
                throw new ArgumentNullException("layerFactory");

            this.codeInfoFactory = codeInfoFactory;
            this.layerFactory = layerFactory;
        }

        /// <summary>
        /// Unlike GetShapeStyle, this skips every per-feature source and returns only the style of
        /// the layer that the factory treats as the feature's default.
        /// </summary>
        public IShapeStyle GetDefaultShapeStyle(IFeature feature)
        {
            return this.layerFactory.GetDefaultLayer(feature).Style;
        }

        /// <summary>
        /// 获取要素的实际样式。根据要素样式提取器和代码样式提取器分别获取样式，然后依照要素样式提取器指定的提取顺序决定实际样式。
        /// </summary>
        /// <param name="feature">对象。</param>
        /// <param name="queryResult">输出形状样式查询结果。</param>
        /// <returns>要素的实际样式。</returns>
        public IShapeStyle GetShapeStyle(IFeature feature, out ShapeStyleQueryResult queryResult)
        {
            // Code info comes from GetCodeInfo, and GetPointCodeInfo is asked only when that
            // returns null. The feature's own layer and picker are used.
            return this.GetShapeStyle(feature, feature.Layer, this.codeInfoFactory.GetCodeInfo(feature) ?? this.codeInfoFactory.GetPointCodeInfo(feature), feature.StylePicker, out queryResult);
        }

        /// <summary>
        /// 获取要素的实际样式。根据要素样式提取器和代码样式提取器分别获取样式，然后依照要素样式提取器指定的提取顺序决定实际样式。
        /// </summary>
        /// <param name="feature">要素。</param>
        /// <param name="layer">图层。</param>
        /// <param name="queryResult">输出形状样式查询结果。</param>
        /// <returns>要素的实际样式。</returns>
        public IShapeStyle GetShapeStyle(IFeature feature, ILayer layer, out ShapeStyleQueryResult queryResult)
        {
            // Same as the feature-only overload, except that the caller's layer replaces
            // feature.Layer.
            return this.GetShapeStyle(feature, layer, this.codeInfoFactory.GetCodeInfo(feature) ?? this.codeInfoFactory.GetPointCodeInfo(feature), feature.StylePicker, out queryResult);
        }

        /// <summary>
        /// 获取要素的实际样式。根据要素样式提取器和代码样式提取器分别获取样式，然后依照要素样式提取器指定的提取顺序决定实际样式。
        /// </summary>
        /// <param name="feature">要素。</param>
        /// <param name="layer">图层。</param>
        /// <param name="codeInfo">代码信息。</param>
        /// <param name="queryResult">输出形状样式查询结果。</param>
        /// <returns>要素的实际样式。</returns>
        public IShapeStyle GetShapeStyle(IFeature feature, ILayer layer, LCodeInfo codeInfo, out ShapeStyleQueryResult queryResult)
        {
            // The caller's code info is used exactly as given, even when null, so no point-code
            // fallback is tried.
            return this.GetShapeStyle(feature, layer, codeInfo, feature.StylePicker, out queryResult);
        }

        /// <summary>
        /// 根据指定的要素样式提取器获取要素的实际样式。根据要素样式提取器和代码样式提取器分别获取样式，然后依照要素样式提取器指定的提取顺序决定实际样式。
        /// </summary>
        /// <param name="feature">要素。</param>
        /// <param name="stylePicker">要素样式提取器。</param>
        /// <param name="queryResult">输出形状样式查询结果。</param>
        /// <returns>要素的实际样式。</returns>
        public IShapeStyle GetShapeStyle(IFeature feature, IFeatureStylePicker stylePicker, out ShapeStyleQueryResult queryResult)
        {
            // The caller's picker overrides feature.StylePicker, while the layer and code info are
            // derived from the feature.
            return this.GetShapeStyle(feature, feature.Layer, this.codeInfoFactory.GetCodeInfo(feature) ?? this.codeInfoFactory.GetPointCodeInfo(feature), stylePicker, out queryResult);
        }

        /// <summary>
        /// 根据指定的要素样式提取器获取要素的实际样式。根据要素样式提取器和代码样式提取器分别获取样式，然后依照要素样式提取器指定的提取顺序决定实际样式。
        /// </summary>
        /// <param name="feature">要素。</param>
        /// <param name="layer">图层。</param>
        /// <param name="stylePicker">要素样式提取器。</param>
        /// <param name="queryResult">输出形状样式查询结果。</param>
        /// <returns>要素的实际样式。</returns>
        public IShapeStyle GetShapeStyle(IFeature feature, ILayer layer, IFeatureStylePicker stylePicker, out ShapeStyleQueryResult queryResult)
        {
            // Only the code info is derived here, with the same point-code fallback as the shorter
            // overloads.
            return this.GetShapeStyle(feature, layer, this.codeInfoFactory.GetCodeInfo(feature) ?? this.codeInfoFactory.GetPointCodeInfo(feature), stylePicker, out queryResult);
        }

        /// <summary>
        /// 根据指定的要素样式提取器和设计库获取要素的实际样式。根据要素样式提取器和代码样式提取器分别获取样式，然后依照要素样式提取器指定的提取顺序决定实际样式。
        /// </summary>
        /// <param name="feature">要素。</param>
        /// <param name="layer">图层。</param>
        /// <param name="codeInfo">代码信息。</param>
        /// <param name="stylePicker">要素样式提取器。</param>
        /// <param name="queryResult">输出形状样式查询结果。</param>
        /// <returns>要素的实际样式。</returns>
        public IShapeStyle GetShapeStyle(IFeature feature, ILayer layer, LCodeInfo codeInfo, IFeatureStylePicker stylePicker, out ShapeStyleQueryResult queryResult)
        {
            // Every feature overload ends here, and the full query is built from these arguments.
            if (feature == null)
                throw new ArgumentNullException("feature");

            // With no picker there are no per-attribute sources, so the whole style comes from one
            // Default chain.
            if (stylePicker == null)
            {
                queryResult = new ShapeStyleQueryResult()
                {
                    Default = new ShapeStyleQueryInfo(feature, layer, codeInfo)
                };

                // Passing the result's own Default field by ref lets the chain write the source it
                // settled on straight into the returned query result.
                return this.GetShapeStyle(ref queryResult.Default);
            }

            // With a picker, a local query info is used, and the private overload copies it into
            // each slot of the result.
            var qi = new ShapeStyleQueryInfo(feature, layer, codeInfo);
            return this.GetShapeStyle(ref qi, stylePicker, out queryResult);
        }

        /// <summary>
        /// Styleable counterpart of the feature overload; it also bypasses all per-object sources.
        /// </summary>
        public IShapeStyle GetDefaultShapeStyle(IStyleable styleable)
        {
            return this.layerFactory.GetDefaultLayer(styleable).Style;
        }

        /// <summary>
        /// 获取对象的实际样式。根据对象样式提取器和代码样式提取器分别获取样式，然后依照对象样式提取器指定的提取顺序决定实际样式。
        /// </summary>
        /// <param name="styleable">对象。</param>
        /// <param name="queryResult">输出形状样式查询结果。</param>
        /// <returns>要素的实际样式。</returns>
        public IShapeStyle GetShapeStyle(IStyleable styleable, out ShapeStyleQueryResult queryResult)
        {
            if (styleable == null)
                throw new ArgumentNullException("styleable");

            // This is an explicit cast, so a picker of any other type throws InvalidCastException
            // instead of being treated as missing.
            IFeatureStylePicker stylePicker = (IFeatureStylePicker)styleable.StylePicker;
            IShapeStyle style;

            // Same split as the feature path: a missing picker leaves only the Default entry
            // filled.
            if (stylePicker == null)
            {
                queryResult = new ShapeStyleQueryResult()
                {
                    Default = new ShapeStyleQueryInfo(styleable)
                };

                style = this.GetShapeStyle(ref queryResult.Default);
            }
            else
            {
                // The picker is non-null here, so the overload's own null check cannot fire.
                style = this.GetShapeStyle(styleable, stylePicker, out queryResult);
            }

            return style;
        }

        /// <summary>
        /// 根据指定的要素样式提取器获取要素的实际样式。根据对象样式提取器和代码样式提取器分别获取样式，然后依照对象样式提取器指定的提取顺序决定实际样式。
        /// </summary>
        /// <param name="styleable">对象。</param>
        /// <param name="stylePicker">要素样式提取器。</param>
        /// <param name="queryResult">输出形状样式查询结果。</param>
        /// <returns>要素的实际样式。</returns>
        public IShapeStyle GetShapeStyle(IStyleable styleable, IFeatureStylePicker stylePicker, out ShapeStyleQueryResult queryResult)
        {
            if (styleable == null)
                throw new ArgumentNullException("styleable");

            if (stylePicker == null)
                throw new ArgumentNullException("stylePicker");

            // The query info is built from the styleable alone, with no separate layer or code
            // info.
            var qi = new ShapeStyleQueryInfo(styleable);
            return this.GetShapeStyle(ref qi, stylePicker, out queryResult);
        }

        /// <summary>
        /// Resolves a base style, then overwrites the five attributes one at a time, each from the
        /// source the picker names for it.
        /// </summary>
        private IShapeStyle GetShapeStyle(ref ShapeStyleQueryInfo qi, IFeatureStylePicker stylePicker, out ShapeStyleQueryResult queryResult)
        {
            // The base style comes from whatever source qi holds on entry, and every attribute
            // whose lookup gives null keeps this base value.
            var featureStyle = new FeatureStyle(this.GetShapeStyle(ref qi));
            // Default records qi as it stands after the base lookup. The code and code-group
            // sub-sources set during that lookup stay in qi and steer the per-attribute lookups
            // below.
            queryResult = new ShapeStyleQueryResult()
            {
                Default = qi
            };

            // Only FeatureStyleSource is reset for each attribute, while CodeStyleSource and
            // CodeGroupStyleSource keep whatever earlier lookups settled on.
            qi.FeatureStyleSource = stylePicker.StrokeColorSource;
            var style = this.GetShapeStyle(ref qi);
            // When the lookup gives null, the base stroke color stays and the StrokeColor slot of
            // the result is left unset.
            if (style != null)
            {
                featureStyle.StrokeColor = style.StrokeColor;
                queryResult.StrokeColor = qi;
            }

            // Each source is compared only with the one just before it. For example, with color
            // and pattern both Layer, the pattern reuses the color's style object, but Layer,
            // Code, Layer performs three lookups.
            if (stylePicker.StrokePatternSource != stylePicker.StrokeColorSource)
            {
                qi.FeatureStyleSource = stylePicker.StrokePatternSource;
                style = this.GetShapeStyle(ref qi);
            }
            // When the lookup was skipped, this repeats the previous attribute's outcome,
            // including a null that leaves the pattern at its base value.
            if (style != null)
            {
                featureStyle.StrokePattern = style.StrokePattern;
                queryResult.StrokePattern = qi;
            }

            // Compared with the pattern source rather than the color source, so only consecutive
            // equal sources share a lookup.
            if (stylePicker.StrokeThicknessSource != stylePicker.StrokePatternSource)
            {
                qi.FeatureStyleSource = stylePicker.StrokeThicknessSource;
                style = this.GetShapeStyle(ref qi);
            }
            if (style != null)
            {
                featureStyle.StrokeThickness = style.StrokeThickness;
                queryResult.StrokeThickness = qi;
            }

            // The shading color is chained after the stroke thickness, so a shared source carries
            // over from stroke to shading too.
            if (stylePicker.ShadingColorSource != stylePicker.StrokeThicknessSource)
            {
                qi.FeatureStyleSource = stylePicker.ShadingColorSource;
                style = this.GetShapeStyle(ref qi);
            }
            if (style != null)
            {
                featureStyle.ShadingColor = style.ShadingColor;
                queryResult.ShadingColor = qi;
            }

            // This is the last link in the chain, and the shading pattern may reuse the
            // shading-color lookup.
            if (stylePicker.ShadingPatternSource != stylePicker.ShadingColorSource)
            {
                qi.FeatureStyleSource = stylePicker.ShadingPatternSource;
                style = this.GetShapeStyle(ref qi);
            }
            if (style != null)
            {
                featureStyle.ShadingPattern = style.ShadingPattern;
                queryResult.ShadingPattern = qi;
            }

            // The result is a new FeatureStyle, while the picked source styles themselves are
            // never written to.
            return featureStyle;
        }

        /// <summary>
        /// Walks a fallback chain chosen by qi.FeatureStyleSource and leaves qi set to the source
        /// that answered. Code and CodeGroup chains can return null, while Default, Style and Layer
        /// fall back to the default layer.
        /// </summary>
        private IShapeStyle GetShapeStyle(ref ShapeStyleQueryInfo qi)
        {
            IShapeStyle style;

            switch (qi.FeatureStyleSource)
            {
                // The order is code, then code group (for features only), then the object's style,
                // its layer and finally the default layer.
                case FeatureStyleSource.Default:
                    // Non-feature styleables skip both code lookups and start at their own style.
                    if (qi.Styleable is IFeature)
                    {
                        qi.FeatureStyleSource = FeatureStyleSource.Code;
                        style = this.GetShapeStyle(ref qi);
                        if (style != null)
                            return style;

                        qi.FeatureStyleSource = FeatureStyleSource.CodeGroup;
                        style = this.GetShapeStyle(ref qi);
                        if (style != null)
                            return style;
                    }

                    // Each step sets the source before reading it, so qi names the step that
                    // produced the returned style.
                    qi.FeatureStyleSource = FeatureStyleSource.Style;
                    style = qi.FeatureStyle;
                    if (style != null)
                        return style;

                    qi.FeatureStyleSource = FeatureStyleSource.Layer;
                    style = qi.FeatureLayerStyle;
                    if (style != null)
                        return style;

                    // When this fallback is reached, qi is left at Layer.
                    return this.GetDefaultShapeStyle(qi.Styleable);

                case FeatureStyleSource.Style:
                    style = qi.FeatureStyle;
                    if (style != null)
                        return style;

                    // This is marked Layer even when the default layer's style is what comes back.
                    qi.FeatureStyleSource = FeatureStyleSource.Layer;
                    return qi.FeatureLayerStyle ?? this.GetDefaultShapeStyle(qi.Styleable);

                // The Layer case never falls back to the object's own style, only to the default
                // layer.
                case FeatureStyleSource.Layer:
                    style = qi.FeatureLayerStyle;
                    if (style != null)
                        return style;

                    return this.GetDefaultShapeStyle(qi.Styleable);

                // The outcome depends on the code sub-source, which persists in qi across calls.
                case FeatureStyleSource.Code:
                    switch (qi.CodeStyleSource)
                    {
                        case FeatureStyleSource.Default:
                            // This is marked Style before the style is read, so on a later call
                            // the lookup goes straight to CodeStyle.
                            qi.CodeStyleSource = FeatureStyleSource.Style;
                            style = qi.CodeStyle;
                            if (style != null)
                                return style;

                            // When the code has no style of its own, its group is asked before the
                            // code's layer.
                            qi.FeatureStyleSource = FeatureStyleSource.CodeGroup;
                            style = this.GetShapeStyle(ref qi);
                            if (style != null)
                                return style;

                            // Both sources are restored after the group gave null, so qi ends
                            // saying the code layer answered, even when that layer style is null.
                            qi.FeatureStyleSource = FeatureStyleSource.Code;
                            qi.CodeStyleSource = FeatureStyleSource.Layer;
                            return qi.CodeLayerStyle;
                        // Here Code is treated the same as Style and means the code's own style.
                        case FeatureStyleSource.Style:
                        case FeatureStyleSource.Code:
                            return qi.CodeStyle;
                        case FeatureStyleSource.Layer:
                            return qi.CodeLayerStyle;
                        // Hands off to the code-group chain, so FeatureStyleSource changes to
                        // CodeGroup.
                        case FeatureStyleSource.CodeGroup:
                            qi.FeatureStyleSource = FeatureStyleSource.CodeGroup;
                            return this.GetShapeStyle(ref qi);
                    }

                    // Any other code sub-source gives null, which a caller reads as no style from
                    // this source.
                    return null;

                // The outcome depends on the code-group sub-source, which also persists in qi
                // across calls.
                case FeatureStyleSource.CodeGroup:
                    switch (qi.CodeGroupStyleSource)
                    {
                        // Whichever style is found is recorded, so a later call reads the same
                        // member directly.
                        case FeatureStyleSource.Default:
                            style = qi.CodeGroupStyle;
                            if (style != null)
                            {
                                qi.CodeGroupStyleSource = FeatureStyleSource.Style;
                                return style;
                            }

                            // The group's layer style is returned even when null, and it is not
                            // followed by the default layer.
                            qi.CodeGroupStyleSource = FeatureStyleSource.Layer;
                            return qi.CodeGroupLayerStyle;
                        case FeatureStyleSource.Style:
                            return qi.CodeGroupStyle;
                        case FeatureStyleSource.Layer:
                            return qi.CodeGroupLayerStyle;
                        // Code is not a valid sub-source for a code group and raises
                        // InvalidDataException, including from the recursive calls in the Default
                        // and Code chains.
                        case FeatureStyleSource.Code:
                            throw new System.IO.InvalidDataException();
                        case FeatureStyleSource.CodeGroup:
                            return qi.CodeGroupStyle;
                    }

                    // Any other code-group sub-source gives null.
                    return null;
            }

            // A FeatureStyleSource that none of the cases cover also gives null.
            return null;
        }
    }
}
