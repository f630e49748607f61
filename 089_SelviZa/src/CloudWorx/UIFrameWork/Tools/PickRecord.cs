/*
 * Turns a screen position or a 3D point into a read-only ICuPointRecord that pairs a world point
 * with its screen position in a viewport. Each constructor fills the pair from whichever side is
 * known, using the viewport camera to project, and records through HasPoint whether the point came
 * from picked data. The static factories choose the constructor. The screen version first tries
 * the viewport's pick action, and the point version first tries to snap to a scanned point near
 * the seed.
 */
using SelviZa.LinearAlgebra;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.CoClass;
using SelviZa.CloudWorx.UIFramework.Interface;

namespace SelviZa.CloudWorx.UIFramework.Tools
{
    class PickRecord : SelviZa.CloudWorx.UIFramework.Interface.ICuPointRecord
    {
        #region Members

        readonly bool _HasPoint;
        readonly Point3D _Point;
        readonly Point2D _ViewPoint;
        readonly ICuRenderingViewport _Viewport;
        readonly ICwPointRecord _PickRecord;

        #endregion

        #region Properties

        public bool HasPoint
        {
            get { return _HasPoint; }
        }

        public LinearAlgebra.Point3D Point
        {
            get { return _Point; }
        }

        public LinearAlgebra.Point2D ViewPoint
        {
            get { return _ViewPoint; }
        }

        public ICuRenderingViewport Viewport
        {
            get { return _Viewport; }
        }

        public ICwPointRecord CwPickRecord
        {
            get { return _PickRecord; }
        }

        #endregion

        #region Constructors

        public PickRecord(ICuRenderingViewport viewport, int sx, int sy)
        {
            // Nothing was picked here: HasPoint is false and Point is only the camera's
            // unprojection of the screen position.
            _HasPoint = false;
            _PickRecord = null;
            _Viewport = viewport;
            _ViewPoint = new LinearAlgebra.Point2D(sx, sy);
            _Point = viewport.ViewCamera.ScreenToWorld(sx, sy);
        }

        public PickRecord(ICuRenderingViewport viewport, ICwPointRecord record)
        {
            _HasPoint = true;
            _Viewport = viewport;
            _PickRecord = record;
            _Point = record.Point.ToPoint3D();
            // Point comes from the picked record and is projected back to the screen; only X and Y
            // of that projection are kept.
            Point3D vp = viewport.ViewCamera.WorldToScreen(_Point);
            _ViewPoint = new LinearAlgebra.Point2D(vp.X, vp.Y);
        }

        public PickRecord(ICuRenderingViewport viewport, Point3D point)
        {
            _HasPoint = true;
            _Viewport = viewport;
            _PickRecord = null;
            _Point = point;
            Point3D vp = viewport.ViewCamera.WorldToScreen(point);
            _ViewPoint = new LinearAlgebra.Point2D(vp.X, vp.Y);
        }

        #endregion

        #region Public Methods

        public static ICuPointRecord CreatePointRecord(ICuRenderingViewport viewport, int sx, int sy, bool pick)
        {
            ICuPointRecord point;
            // The conditions short-circuit, so Pick runs only when pick is true and a view action
            // exists. A successful pick returns that action's own record unchanged, and every
            // other case falls back to an unpicked record at the screen position.
            if (pick && viewport.ViewAction != null && viewport.ViewAction.Pick(sx, sy, 0, out point))
                return point;
            else
                return new PickRecord(viewport, sx, sy);
        }

        public static ICuPointRecord CreatePointRecord(ICuRenderingViewport viewport, Point3D point)
        {
            ICwProject p = viewport.Model.Document.ProjectData;
            if (p != null && p.PointSources.Count > 0)
            {
                // The snap radius is 5% of the first point source's scale, e.g. a scale of 2.0
                // gives a radius of 0.1; snapping is skipped when no point source exists.
                double pickRadius = 0.05 * p.PointSources[0].Scale;
                ICwPointRecord cw_point = p.PickPointNearSeed(point.TOCW(), pickRadius);
                if (cw_point != null && cw_point.HasPoint)
                    return new PickRecord(viewport, cw_point);
            }

            // Reached when there is no project, no point source or no scanned point near the seed; the given point
            // is kept as is but still marked HasPoint.
            return new PickRecord(viewport, point);
        }	
        #endregion
    }
}
