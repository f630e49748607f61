using System;
using System.Collections.Generic;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    /// <summary>
    /// Orders styles so that draw batches sharing line mode, pattern and optionally colour end up
    /// next to each other.
    /// </summary>
    internal sealed class XnaShapeStyleComparer : IComparer<XnaShapeStyle>
    {
        #region Private Fields

        private readonly bool includeVertexColor;

        #endregion


        #region Constructors and Finalizer

        public XnaShapeStyleComparer(bool includeVertexColor)
        {
            this.includeVertexColor = includeVertexColor;
        }
        #endregion


        #region IComparer<XnaShapeStyle> Interface Implementation

        public int Compare(XnaShapeStyle x, XnaShapeStyle y)
        {
            // Null styles throw instead of sorting first, so callers must filter nulls before
            // sorting.
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }

            if (y == null)
            {
                throw new ArgumentNullException("y");
            }


            // It's assumed that only one style per Dictionary<XnaShapeStyle, someType> exists, i.e. there are no equal, yet not the same Styles
            // therefore x and y are only equal to 0, if their reference is the same
            if (ReferenceEquals(x, y))

            {
                return 0;
            }


            // Styles that are not one pixel lines are sorted before one pixel lines
            if (x.IsOnePixelLine != y.IsOnePixelLine)
            {
                if (!x.IsOnePixelLine)
                {
                    return -1;
                }

                return +1;
            }

            // This branch is always reached here, because differing line modes already returned
            // above.
            if (x.IsOnePixelLine == y.IsOnePixelLine)
            {
                // Then sorting by the stroke pattern definition
                var d = string.Compare(x.StrokePatternDefinition, y.StrokePatternDefinition, StringComparison.InvariantCulture);
                if (d != 0)
                {
                    return d;
                }

                // Then sorting by the stroke pattern
                if (x.StrokePattern != y.StrokePattern)
                {
                    if (x.StrokePattern < y.StrokePattern)
                    {
                        return -1;
                    }

                    return +1;
                }


                // Finally sorting by the ABGR value of the vertex color, if requested
                if (this.includeVertexColor && x.VertexColor != y.VertexColor)
                {
                    // Equal ABGR values with unequal colours still return +1, so the result can
                    // depend on argument order.
                    if (x.VertexColor.ToAbgr() < y.VertexColor.ToAbgr())
                    {
                        return -1;
                    }

                    return +1;
                }
            }
            return 0;
        }

        #endregion
    }
}
