/*
 * Groups point drawables behind one IXnaPoints entry. Ordinary additions go to a default
 * position-color drawable created on first use, while a collection of more than 32766 points gets
 * a new drawable of its own. IsDirty reports whether any member is dirty, and Commit and Freeze
 * run on every member in parallel. Clearing forgets the default, so the next addition creates and
 * binds a fresh one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Graphics.Xna.Contracts;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal sealed partial class XnaPoints : XnaDrawableList<IXnaPoints>, IXnaPoints, IXnaLazyBufferedDrawables
    {
        private IXnaPoints defaultPoints;

        /// <summary>
        /// An empty group reports not dirty, since Any over no members is false.
        /// </summary>
        public bool IsDirty => this.Any(d => d.IsDirty);

        internal XnaGeometryLayer GeometryLayer { get; }

        private IXnaPoints DefaultPoints
        {
            get
            {
                // Creation and binding happen under the lock, so concurrent callers share a single
                // default drawable and it is bound only once.
                lock (SyncRoot)
                {
                    if (defaultPoints == null)
                    {
                        defaultPoints = new XnaPointsPositionColor(GeometryLayer);

                        AddAndBind(defaultPoints);
                    }
                }

                return defaultPoints;
            }
        }

        public void Add(IPoint3 point, XnaShapeStyle style, XnaDrawableOptions options)
        {
            DefaultPoints.Add(point, style, options);
        }

        public void Add(IEnumerable<IPoint3> points, XnaShapeStyle style, XnaDrawableOptions options)
        {
            // Only an ICollection reports its count here; any other enumerable, however long, goes
            // to the default drawable. Example: a list of 40000 points gets its own drawable,
            // while a list of 32766 points does not.
            if (points is ICollection<IPoint3> pointCollection && pointCollection.Count > 32766)
            {
                var drawable = CreateDrawable(style);

                AddAndBind(drawable);

                drawable.Add(points, style, options);

                // For plain points the new drawable is passed to the Value of
                // options.ExclusiveDrawable; the colored overload below does not make this call.
                options.ExclusiveDrawable.Value(drawable);
            }
            else
            {
                DefaultPoints.Add(points, style, options);
            }
        }

        public void Add(IColoredPoint3 point, XnaShapeStyle style, XnaDrawableOptions options)
        {
            DefaultPoints.Add(point, style, options);
        }

        public void Add(IEnumerable<IColoredPoint3> points, XnaShapeStyle style, XnaDrawableOptions options)
        {
            if (points is ICollection<IColoredPoint3> pointCollection && pointCollection.Count > 32766)
            {
                var drawable = CreateDrawable(style);

                AddAndBind(drawable);

                drawable.Add(points, style, options);
            }
            else
            {
                DefaultPoints.Add(points, style, options);
            }
        }

        public override void ClearAndDispose()
        {
            base.ClearAndDispose();
            // Forgetting the default makes DefaultPoints build and bind a new one on the next Add.
            this.defaultPoints = null;
        }

        public override void ClearAndUnbind()
        {
            base.ClearAndUnbind();
            this.defaultPoints = null;
        }

        public void Commit()
        {
            this.ParallelForEach(d => d.Commit());
        }

        public void Freeze()
        {
            this.ParallelForEach(d => d.Freeze());
        }

        private IXnaPoints CreateDrawable(XnaShapeStyle style)
        {
            // Every drawable made here is a position-color drawable on the same geometry layer,
            // whatever the style.
            if (style == null)
            {
                throw new ArgumentNullException(nameof(style));
            }

            return new XnaPointsPositionColor(GeometryLayer);
        }
    }
}
