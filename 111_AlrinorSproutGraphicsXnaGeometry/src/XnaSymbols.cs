/*
 * Groups symbols by billboard kind, keeping one IXnaSymbols drawable per kind and creating it the
 * first time a symbol of that kind is added. Each drawable is built for the owning geometry layer,
 * with the kind translated into the rendering contract's enum. The collection counts as dirty when
 * any child is, and Commit and Freeze are forwarded to every child.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using BillboardKind = Alrinor.Sprout.Geometry.Contracts.BillboardKind;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal sealed class XnaSymbols : XnaDrawableDictionary<BillboardKind, IXnaSymbols>, IXnaSymbols, IXnaLazyBufferedDrawables
    {
        #region Private Fields

        private readonly XnaGeometryLayer geometryLayer;

        #endregion


        #region Constructors and Finalizer

        internal XnaSymbols(XnaGeometryLayer geometryLayer) : base(System.Collections.Generic.EqualityComparer<BillboardKind>.Default)
        {
            if (geometryLayer == null)
            {
                throw new ArgumentNullException("geometryLayer");
            }

            this.geometryLayer = geometryLayer;
        }

        #endregion


        #region Public Properties

        public bool IsDirty
        {
            get
            {
                // False for an empty collection, since Any then finds no dirty child.
                return this.Any((kv) => kv.Value.IsDirty);
            }
        }

        internal XnaGeometryLayer GeometryLayer
        {
            get
            {
                return this.geometryLayer;
            }
        }

        #endregion


        #region Public Methods

        public void Add(Symbol symbol, XnaShapeStyle style)
        {
            if (symbol == null)
            {
                throw new ArgumentNullException("symbol");
            }

            // CreateDrawable is the factory used when no drawable exists yet for the symbol's
            // kind; the symbol and its style are then added to that child.
            var xnaSymbols = this.AddAndBindOrGet(symbol.BillboardKind, this.CreateDrawable);
            xnaSymbols.Add(symbol, style);
        }

        public void Commit()
        {
            // Fans out to every child through ParallelForEach rather than a plain loop.
            this.ParallelForEach((kv) => kv.Value.Commit());
        }

        public void Freeze()
        {
            this.ParallelForEach((kv) => kv.Value.Freeze());
        }

        #endregion


        #region Helper Methods

        /// <summary>
        /// Translates the geometry BillboardKind, which is the using alias, into the Xna Contracts
        /// enum member of the same name; any other value throws.
        /// </summary>
        private static Contracts.BillboardKind ToXnaBillboardKind(BillboardKind billboardKind)
        {
            switch (billboardKind)
            {
                case BillboardKind.None:
                    return Contracts.BillboardKind.None;
                case BillboardKind.Cylindrical:
                    return Contracts.BillboardKind.Cylindrical;
                case BillboardKind.Spherical:
                    return Contracts.BillboardKind.Spherical;
                default:
                    throw new InvalidOperationException("Unknown BillboardKind. This code cannot be reached.");
            }
        }

        private IXnaSymbols CreateDrawable(BillboardKind billboardKind)
        {
            return new XnaIndexedSymbols(this.GeometryLayer, ToXnaBillboardKind(billboardKind));
        }

        #endregion
    }
}
