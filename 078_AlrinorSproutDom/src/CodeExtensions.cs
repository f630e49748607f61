/*
 * Reads the shape style of the layer a code is assigned to, returning null when the code or its
 * layer is missing.
 */
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Media.Contracts;

namespace Alrinor.Sprout.Dom
{
    public static class CodeExtensions
    {
        public static IShapeStyle LayerStyle(this ICode code)
        {
            if (code == null)
            {
                return null;
            }
            Features.ILayer layer = code.Layer;
            if (layer == null)
            {
                return null;
            }
            return layer.Style;
        }
    }
}
