/*
 * Pairs a styled shape with a layer identifier and a drawable kind that can be changed later. The
 * constructor rejects a null style and replaces a missing layer identifier with a fallback from
 * the string table.
 */
using System;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Graphics.Xna.Geometry;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
namespace Alrinor.Sprout.Interactivity
{
    public partial class LayeredStyledShape : StyledShape
    {
        private readonly IObjectReference _objectReference;
        private XnaGeometryLayer.DrawableKind _drawableKind;
        private readonly string _layerId;
        internal LayeredStyledShape(IShape shape, IShapeStyle shapeStyle, string layerId) : base(shape, shapeStyle)
        {
            if (shapeStyle == null)
            {
                throw new ArgumentNullException(Localization.StringTable._19922faa154a43a5a05d26217e4483ce);
            }

            // Null and empty both fall back to the string-table id, but a whitespace-only layerId
            // is kept as given.
            if (string.IsNullOrEmpty(layerId))
            {
                _layerId = Localization.StringTable._a546a11c921143b6935b5e489abbe19a;
            }
            else
            {
                _layerId = layerId;
            }
        }

        public IObjectReference ObjectReference => _objectReference;

        /// <summary>
        /// Unlike the read-only properties, this one has a setter, so the drawable kind can change
        /// after construction.
        /// </summary>
        public XnaGeometryLayer.DrawableKind DrawableKind { get => _drawableKind; set => _drawableKind = value; }

        public string LayerId => _layerId;
    }
}
