/*
 * Groups line strips. Each Add call builds a fresh strip drawable for the given style, binds it
 * into this list and fills it with the points. Commit, Freeze and IsDirty fan out to every strip
 * held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal sealed class XnaCurveStrips : XnaDrawableList<IXnaLineStrip>, IXnaLineStrip, Contracts.IXnaLazyBufferedDrawables
    {
        private readonly XnaGeometryLayer geometryLayer;

        internal XnaCurveStrips(XnaGeometryLayer geometryLayer)
        {
            if (geometryLayer == null)
            {
                throw new ArgumentNullException("geometryLayer");
            }

            this.geometryLayer = geometryLayer;
        }

        public bool IsDirty
        {
            // Any dirty child makes the whole list dirty, and an empty list reports clean.
            get { return this.Any(d => d.IsDirty); }
        }

        internal XnaGeometryLayer GeometryLayer
        {
            get { return this.geometryLayer; }
        }

        public void Add(IEnumerable<IPoint3> points,
                        bool close,
                        XnaShapeStyle style,
                        XnaDrawableOptions options)
        {
            // A new strip is created on every call, so points from separate calls are never joined
            // into one strip.
            var l = this.CreateDrawable(style);
            this.AddAndBind(l);
            l.Add(points, close, style, options);
            // The strip is handed to the callback held in options.ExclusiveDrawable only after it
            // has been filled.
            options.ExclusiveDrawable.Value(l);
        }

        public void Commit()
        {
            this.ParallelForEach(d => d.Commit());
        }

        public void Freeze()
        {
            this.ParallelForEach(d => d.Freeze());
        }

        private IXnaLineStrip CreateDrawable(XnaShapeStyle style)
        {
            if (style == null)
            {
                throw new ArgumentNullException("style");
            }

            // Only solid one-pixel styles get a drawable, an XnaLineStripPosition coloured with
            // the style's vertex colour; every other style throws NotImplementedException.
            if (style.IsSolidLine && style.IsOnePixelLine)
            {
                return new XnaLineStripPosition(this.GeometryLayer, style.VertexColor);
            }

            if (style.IsOnePixelLine)
            {
                throw new NotImplementedException();
            }

            throw new NotImplementedException();
        }
    }
}
