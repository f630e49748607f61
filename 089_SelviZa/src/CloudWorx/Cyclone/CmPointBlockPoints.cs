using System;
using System.Collections.Generic;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
    /// <summary>
    /// The point queries of a block: its points and visible points, picking, fences, clippings and
    /// clashes, and the per-point visibility, display colors and cloud types that drawing uses.
    /// </summary>
    public abstract partial class CmPointBlock
    {
        public int GetNumPoints()
        {
            return _LoadSize;
        }

        public int GetPoints(List<Point3D> points)
        {
            for (int i = 0; i < _LoadSize; i++)
                points.Add(GetPoint(i));
            return _LoadSize;
        }

        private bool IsPointVisible(int i)
        {
            return _Visibles == null || _Visibles[i];
        }

        public int GetNumVisiblePoints()
        {
            int n = 0;
            for (int i = 0; i < _LoadSize; i++)
                if (IsPointVisible(i)) n++;
            return n;
        }

        public int GetVisiblePoints(List<Point3D> points)
        {
            int n = 0;
            for (int i = 0; i < _LoadSize; i++)
            {
                if (!IsPointVisible(i)) continue;
                points.Add(GetPoint(i));
                n++;
            }
            return n;
        }

        /// <summary>
        /// Makes every point visible (or hidden) again.
        /// </summary>
        protected void InitVisibleBits(bool visible)
        {
            _Visibles = new bool[_LoadSize];
            for (int i = 0; i < _LoadSize; i++)
                _Visibles[i] = visible;
            _IsVboxDirty = true;
        }

        /// <summary>
        /// The box around the visible points, recomputed when the points or their visibility
        /// changed.
        /// </summary>
        protected void CalcVBox()
        {
            if (!_IsVboxDirty) return;
            _IsVboxDirty = false;
            _Vbox.Invalidate();
            for (int i = 0; i < _LoadSize; i++)
                if (IsPointVisible(i))
                    _Vbox.Add(GetPoint(i));
        }

        /// <summary>
        /// Prepares the drawing data: with flag bit 1 the display color and cloud type of every
        /// point from the point cloud it belongs to (its appearance color, intensity map or own
        /// colors), with bit 2 after a visibility change. The LOD manager learns of the change.
        /// </summary>
        public void OptimizeForRenderer(int flag)
        {
            if (_LoadSize == 0) return;
            if ((flag & 1) != 0)
            {
                _DispColors = new RGBA[_LoadSize];
                if (_CloudTypes == null || _CloudTypes.Length < _LoadSize)
                    InitCloudTypes();
                CmPointViewMgr viewMgr = OwnerProject.PointViewManagers.GetPointViewMgr(ViewRef);
                for (int i = 0; i < _LoadSize; i++)
                {
                    CmPointCloud cloud = (viewMgr != null && _SetIds != null) ? viewMgr.MapIdToPointset.GetPointset(_SetIds[i]) : null;
                    _DispColors[i] = DisplayColor(cloud, i);
                    if (cloud != null)
                        _CloudTypes[i] = (byte)cloud.CloudType;
                }
            }
            OnClippingChange();
        }

        private RGBA DisplayColor(CmPointCloud cloud, int i)
        {
            if (cloud == null)
                return HasColors ? GetColor(i) : RGBA.White;
            if (cloud.ActualMapMode == IntensityMapMode.IMAP_APPR)
                return cloud.GetDispColor();
            if (cloud.ActualMapMode == IntensityMapMode.IMAP_ON && HasIntensities)
                return cloud.Colorer.ToRgbColor(GetIntensity(i));
            if (HasColors)
                return GetColor(i);
            if (HasIntensities)
                return cloud.Colorer.ToRgbColor(GetIntensity(i));
            return cloud.GetDispColor();
        }

        /// <summary>
        /// Shows the points inside the clip manager's clippings (all points when it has none)
        /// and outside every demolish volume. Returns whether any point changed.
        /// </summary>
        public bool ApplyClipping(CmClipManager clipManager, CmDemolishManager demolishManager)
        {
            if (_LoadSize == 0) return false;
            if (_Visibles == null || _Visibles.Length != _LoadSize)
                InitVisibleBits(true);
            bool clipped = clipManager != null && clipManager.Clippings.Count > 0;
            bool demolished = demolishManager != null && demolishManager.Count > 0;
            bool changed = false;
            for (int i = 0; i < _LoadSize; i++)
            {
                Point3D point = GetPoint(i);
                bool visible = (!clipped || clipManager.Contains(point)) &&
                               (!demolished || !demolishManager.Contains(point));
                if (visible != _Visibles[i])
                {
                    _Visibles[i] = visible;
                    changed = true;
                }
            }
            if (changed)
                OnClippingChange();
            return changed;
        }

        /// <summary>
        /// Picks the visible point nearest to the ray origin within the error of the ray (an
        /// angle for a perspective view, a distance else), when it is nearer than the record's
        /// pick. Returns whether this block gave the pick.
        /// </summary>
        public bool PickPoint(Point3D pickorg, Vector3D pickray, double error, bool perspective, CmPickRecord pickRec)
        {
            Vector3D ray = pickray.UnitVector();
            double best = pickRec.HasPick ? (pickRec.PickPoint - pickorg).Length : double.MaxValue;
            int found = -1;
            for (int i = 0; i < _LoadSize; i++)
            {
                if (!IsPointVisible(i)) continue;
                Vector3D v = GetPoint(i) - pickorg;
                double t = v.Dot(ray);
                if (t <= 0.0) continue;
                double off = (v - t * ray).Length;
                double tolerance = perspective ? Math.Tan(error) * t : error;
                if (off > tolerance || v.Length >= best) continue;
                best = v.Length;
                found = i;
            }
            if (found < 0) return false;
            SetPick(found, pickRec);
            return true;
        }

        /// <summary>
        /// Picks the visible point nearest to the given point within the range, when it is nearer
        /// than the record's pick. Returns whether this block gave the pick.
        /// </summary>
        public bool PickPointNear(Point3D point, double pickRange, CmPickRecord pickRec)
        {
            double best = pickRec.HasPick ? (pickRec.PickPoint - point).Length : pickRange;
            int found = -1;
            for (int i = 0; i < _LoadSize; i++)
            {
                if (!IsPointVisible(i)) continue;
                double d = (GetPoint(i) - point).Length;
                if (d > pickRange || d >= best) continue;
                best = d;
                found = i;
            }
            if (found < 0) return false;
            SetPick(found, pickRec);
            return true;
        }

        internal void SetPick(int index, CmPickRecord pickRec)
        {
            pickRec.HasPick = true;
            pickRec.PickPoint = GetPoint(index);
            pickRec.Intensity = GetIntensity(index);
            pickRec.Color = GetColor(index);
            pickRec.Normal = new Vector3D(0.0, 0.0, 0.0);
        }

        /// <summary>
        /// The visible points (of the given point set, when one is given) that the view shows
        /// inside the fence, with the point sets they belong to.
        /// </summary>
        public void SegmentByFence(CmView view, CmFenceData fence, CmDbRef pointSet, List<Point3D> fencePoints, CmSet<CmDbRef> fenceRefs)
        {
            CmTransform toScreen = view.Camera.GetTransformToScreen();
            for (int i = 0; i < _LoadSize; i++)
            {
                if (!IsPointVisible(i)) continue;
                CmDbRef pointRef = GetPointRef(i);
                if (!pointSet.IsNull && pointRef != pointSet) continue;
                Point3D point = GetPoint(i);
                if (!fence.Contains(toScreen * point)) continue;
                fencePoints.Add(point);
                fenceRefs.Add(pointRef);
            }
        }

        /// <summary>
        /// The visible points inside every one of the clippings, with the point sets they belong to.
        /// </summary>
        public void SegmentByClippings(IList<ICmClipping> clippings, IList<Point3D> clipPoints, CmSet<CmDbRef> clipRefs)
        {
            for (int i = 0; i < _LoadSize; i++)
            {
                if (!IsPointVisible(i)) continue;
                Point3D point = GetPoint(i);
                bool inside = true;
                foreach (ICmClipping clipping in clippings)
                    inside &= clipping.Contains(point);
                if (!inside) continue;
                clipPoints.Add(point);
                clipRefs.Add(GetPointRef(i));
            }
        }

        /// <summary>
        /// The points marked as clashing (or, without showClash, the ones not clashing), inside
        /// the clipping when one is given.
        /// </summary>
        public void GetClashingPoints(ICmClipping clipping, bool showClash, IList<Point3D> points)
        {
            if (_ExtClashes == null) return;
            for (int i = 0; i < _LoadSize; i++)
            {
                if ((_ExtClashes[i] != 0) != showClash) continue;
                Point3D point = GetPoint(i);
                if (clipping != null && !clipping.Contains(point)) continue;
                points.Add(point);
            }
        }
    }
}
