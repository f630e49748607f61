/*
 * Sorts labels into up to six child drawables keyed by a small index that encodes text style and
 * billboard kind. Each child is created on first need as a billboarded or plain indexed label
 * drawable with the matching primitive type. Add routes every label to its child, while Commit,
 * Freeze and IsDirty are forwarded to all children.
 */
using System;
using System.Linq;
using SharpDX;
using SharpDX.Toolkit.Graphics;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Utility.Collections;
using XnaContracts = Alrinor.Sprout.Graphics.Xna.Contracts;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal sealed class XnaLabels : XnaDrawableDictionary<int, IXnaLabels>, IXnaLabels, Contracts.IXnaLazyBufferedDrawables
    {
        private readonly XnaGeometryLayer geometryLayer;

        internal XnaLabels(XnaGeometryLayer geometryLayer) : base(System.Collections.Generic.EqualityComparer<int>.Default)
        {
            if (geometryLayer == null)
            {
                throw new ArgumentNullException("geometryLayer");
            }

            this.geometryLayer = geometryLayer;
        }

        public bool IsDirty
        {
            get { return this.Any(kv => kv.Value.IsDirty); }
        }

        internal XnaGeometryLayer GeometryLayer
        {
            get { return this.geometryLayer; }
        }

        public void Add(Label label, XnaShapeStyle style, XnaDrawableOptions options)
        {
            var index = XnaLabels.ToIndex(label);

            // Labels that share an index go to the same child, and CreateDrawable is supplied to
            // build that child when it does not yet exist.
            this.AddAndBindOrGet(index, this.CreateDrawable)
                .Add(label, style, options);
        }

        public void Commit()
        {
            this.ParallelForEach(kv => kv.Value.Commit());
        }

        public void Freeze()
        {
            this.ParallelForEach(kv => kv.Value.Freeze());
        }

        private static void QueryLabelAttributesFromIndex(int index,
                                                          out XnaContracts.BillboardKind billboardKind,
                                                          out PrimitiveType primitiveType)
        {
            // Indices 0 to 2 are filled text drawn as triangles, and 3 to 5 are outlined text
            // drawn as lines.
            primitiveType = index < 3 ? PrimitiveType.TriangleList : PrimitiveType.LineList;

            // The remainder recovers the billboard kind encoded by ToIndex; the default branch
            // cannot be reached for non-negative indices.
            switch (index % 3)
            {
            case 0:
            {
                billboardKind = XnaContracts.BillboardKind.None;
                break;
            }
            case 1:
            {
                billboardKind = XnaContracts.BillboardKind.Spherical;
                break;
            }
            case 2:
            {
                billboardKind = XnaContracts.BillboardKind.Cylindrical;
                break;
            }
            default:
            {
                throw new InvalidOperationException();
            }
            }
        }

        /// <summary>
        /// Encodes a label as 3 for outlined text, plus 1 for spherical or 2 for cylindrical
        /// billboards, giving 0 to 5. An outlined cylindrical label yields 3 + 2 = 5, which
        /// QueryLabelAttributesFromIndex decodes to LineList and Cylindrical. Any text style other
        /// than Outlined lands in the filled range 0 to 2.
        /// </summary>
        private static int ToIndex(Label label)
        {
            var index = 0;

            if (label.TextStyle == TextStyle.Outlined)
            {
                index += 3;
            }

            if (label.BillboardKind == BillboardKind.Spherical)
            {
                index += 1;
            }
            else if (label.BillboardKind == BillboardKind.Cylindrical)
            {
                index += 2;
            }

            return index;
        }

        private IXnaLabels CreateDrawable(int index)
        {
            XnaContracts.BillboardKind billboardKind;
            PrimitiveType primitiveType;

            XnaLabels.QueryLabelAttributesFromIndex(index, out billboardKind, out primitiveType);

            // Spherical and cylindrical kinds need the billboarded drawable, and kind None uses
            // the plain indexed one.
            if (billboardKind != XnaContracts.BillboardKind.None)
            {
                return new XnaIndexedLabelsBillboarded(this.GeometryLayer, primitiveType, billboardKind);
            }

            return new XnaIndexedLabels(this.GeometryLayer, primitiveType);
        }
    }
}
