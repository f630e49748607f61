/*
 * Gathers, for one styleable item, the places a shape style may come from: the item itself, its
 * layer and its code and code group data. Source selectors for feature, code and code group record
 * which of these applies. Getters read code styles from CodeInfo and feature styles from the item
 * or its layer, returning null when nothing is available.
 */
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;

namespace Alrinor.Sprout.Dom.Features
{
    public struct ShapeStyleQueryInfo
    {
        /// <summary>
        /// Code and code group sources come from codeInfo, or Default when it is null; the feature
        /// source always starts as Default.
        /// </summary>
        internal ShapeStyleQueryInfo(IStyleable feature, ILayer layer, CodeInfo codeInfo)
        {
            Styleable = feature;
            Layer = layer;
            CodeInfo = codeInfo;
            CodeStyleSource = codeInfo?.CodeStyleSource ?? FeatureStyleSource.Default;
            CodeGroupStyleSource = codeInfo?.CodeGroupStyleSource ?? FeatureStyleSource.Default;
            FeatureStyleSource = FeatureStyleSource.Default;
        }

        /// <summary>
        /// With no layer or code info, the four code style getters return null and
        /// FeatureLayerStyle falls back to the item's own LayerStyle().
        /// </summary>
        internal ShapeStyleQueryInfo(IStyleable styleable)
        {
            Styleable = styleable;
            Layer = null;
            FeatureStyleSource = FeatureStyleSource.Default;
            CodeStyleSource = FeatureStyleSource.Default;
            CodeGroupStyleSource = FeatureStyleSource.Default;
            CodeInfo = null;
        }

        public readonly IStyleable Styleable;
        public readonly CodeInfo CodeInfo;
        public readonly ILayer Layer;
        /// <summary>
        /// These fields can be changed after construction; since this is a struct, a change made on
        /// a copy does not reach the original.
        /// </summary>
        public FeatureStyleSource CodeGroupStyleSource;
        public FeatureStyleSource CodeStyleSource;
        public FeatureStyleSource FeatureStyleSource;

        public IShapeStyle CodeGroupLayerStyle => 
            CodeInfo?.CodeGroupLayerStyle;

        public IShapeStyle CodeGroupStyle =>
            CodeInfo?.CodeGroupStyle;

        public IShapeStyle CodeLayerStyle => 
            CodeInfo?.CodeLayerStyle;

        public IShapeStyle CodeStyle => 
            CodeInfo?.CodeStyle;

        public IShapeStyle FeatureLayerStyle
        {
            get
            {
                IStyleable f = Styleable;
                ILayer l = Layer;
                IShapeStyle ret = null;

                // The explicit Layer wins: a non-null Layer uses its Style even when the item is
                // also set.
                if (l != null)
                {
                    ret = l.Style;
                }
                else if (f != null)
                {
                    ret = f.LayerStyle();
                }
                return ret;
            }
        }

        public IShapeStyle FeatureStyle
        {
            get
            {
                IShapeStyle style = null;
                var f = Styleable;

                if (f != null) style = f.Style;

                // A block reference with no style of its own takes its block's style, cast to
                // IShapeStyle.
                if (style == null)
                {
                    if (f is IBlockReference blockReference && blockReference.Block != null)
                    {
                        style = (IShapeStyle)blockReference.Block.Style;
                    }
                }

                return style;
            }
        }

    }
}
