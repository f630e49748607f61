/*
 * Supplies two helpers nested in StringLineBuilder: an enumerator over a PointInfo's points and a
 * per-string-line accumulator of PointInfo entries. PointEnumerator tracks its progress in an
 * integer state field. It yields every point in its owner's BoundarySideSlope list or, when that
 * list is null or empty, the owner's single Point. StringLineConstructionInfo gathers entries into
 * segments: Add appends to the current segment and StartNewSegment opens a new one. GetShape turns
 * each segment of two or more points into a LineSegmentStrip and joins several strips into one
 * Polyline.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Common.Placeholders;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geomatics.Infrastructure {
  public abstract partial class StringLineBuilder {

    #region Classes

    private sealed partial class PointInfo {
      internal sealed partial class PointEnumerator : IEnumerable<IPoint3>, IEnumerable, IEnumerator<IPoint3>, IDisposable, IEnumerator {

        [DebuggerHidden]
        void IDisposable.Dispose() {
          // Only states -3 and 1 hold a live list enumerator, so Dispose does nothing in any other
          // state.
          if (state == -3 || state == 1) {
            DisposeEnumerator();
          }
        }

        bool IEnumerator.MoveNext() {
          // completed stays false if anything below throws, so the finally block disposes the
          // enumerator before the exception propagates.
          bool completed = false;
          try {
            bool result;
            // States: 0 is ready to start, -3 is walking the side-slope list, 1 is paused after a
            // side-slope point, 2 is paused after Owner.Point, and -1 is finished; GetEnumerator
            // checks for -2.
            switch (state) {
              case 0:
                state = -1;
                // A non-empty side-slope list replaces Owner.Point entirely; three side-slope
                // points yield exactly those three and never Owner.Point.
                if (Owner.BoundarySideSlope != null && Owner.BoundarySideSlope.Count > 0) {
                  pointEnumerator = Owner.BoundarySideSlope.GetEnumerator();
                  state = -3;
                  result = AdvanceSideSlope();
                }
                else {
                  current = Owner.Point;
                  // State 2 makes the next MoveNext return false, so the single point is yielded
                  // once.
                  state = 2;
                  result = true;
                }
                break;
              case 1:
                // Setting -3 before advancing means a throw from the list enumerator still reaches
                // DisposeEnumerator through Dispose.
                state = -3;
                result = AdvanceSideSlope();
                break;
              case 2:
                state = -1;
                result = false;
                break;
              default:
                result = false;
                break;
            }

            completed = true;
            return result;
          }
          finally {
            if (!completed) {
              ((IDisposable)this).Dispose();
            }
          }
        }

        /// <summary>
        /// On a point it stores it in current and pauses in state 1; at the end it disposes, leaves
        /// state at -1 and resets the field, so MoveNext returns false.
        /// </summary>
        private bool AdvanceSideSlope() {
          if (pointEnumerator.MoveNext()) {
            current = pointEnumerator.Current;
            state = 1;
            return true;
          }

          DisposeEnumerator();
          pointEnumerator = default(List<IPoint3>.Enumerator);
          return false;
        }

        private void DisposeEnumerator() {
          state = -1;
          pointEnumerator.Dispose();
        }

        IPoint3 IEnumerator<IPoint3>.Current {
          [DebuggerHidden]
          get { return current; }
        }

        [DebuggerHidden]
        void IEnumerator.Reset() {
          // Enumerating again requires a fresh enumerator from GetEnumerator.
          throw new NotSupportedException();
        }

        object IEnumerator.Current {
          [DebuggerHidden]
          get { return current; }
        }

        [DebuggerHidden]
        IEnumerator<IPoint3> IEnumerable<IPoint3>.GetEnumerator() {
          PointEnumerator result;

          // The object serves as its own enumerator only while in state -2 and only on the thread
          // that created it. Any other call gets a new instance in state 0 sharing the same Owner,
          // so repeated or concurrent enumerations keep separate state.
          if (state == -2 && initialThreadId == Environment.CurrentManagedThreadId) {
            state = 0;
            result = this;
          }
          else {
            result = new PointEnumerator(0);
            result.Owner = Owner;
          }

          return result;
        }

        [DebuggerHidden]
        IEnumerator IEnumerable.GetEnumerator() {
          return ((IEnumerable<IPoint3>)this).GetEnumerator();
        }

        internal static void EnsureLoaded() { StubHelper.Reset(); }

        /// <summary>
        /// Returns the same thread id that GetEnumerator compares against initialThreadId.
        /// </summary>
        internal static int GetCurrentThreadId() { return Environment.CurrentManagedThreadId; }

        internal static bool IsInstanceNull() { return Instance == null; }

        internal static PointEnumerator GetInstance() { return Instance; }
      }
    }

    private sealed partial class StringLineConstructionInfo {
      #region Attributes

      /// <summary>
      /// One list per segment, in the order StartNewSegment created them; segments with fewer than
      /// two points stay here but are ignored by GetShape and HasConstructionPoints.
      /// </summary>
      private readonly List<IList<PointInfo>>
        constructionPoints;

      /// <summary>
      /// Once set it is the last list in constructionPoints; null until Add or StartNewSegment
      /// first runs.
      /// </summary>
      private IList<PointInfo>
        currentSegment;

      private bool
        breakFlag;

      private ICrossSectionPoint
        crossSectionPoint;

      private Vector3D?
        crossVector;

      private Vector3D?
        direction;

      private bool
        isSideSlope;

      private double
        lastDistanceAlong;

      private readonly string
        material2;

      private readonly string
        name;

      private IPoint3
        pointOnCurve2;

      private readonly Octree<Triangle>
        targetSurface2;

      #endregion

      #region Constructor

      public StringLineConstructionInfo(string name, string material,
        Octree<Triangle> targetSurface) {
        constructionPoints = new
          List<IList<PointInfo>>();

        // NaN marks that no distance along has been recorded yet; every ordered comparison with
        // NaN is false.
        lastDistanceAlong = double.NaN;

        this.name = name;

        material2 = material;

        targetSurface2 = targetSurface;
      }

      #endregion

      #region Properties

      public bool Break {
        get { return breakFlag; }

        set { breakFlag = value; }
      }

      public ICrossSectionPoint CrossSectionPoint {
        get { return crossSectionPoint; }

        set { crossSectionPoint = value; }
      }

      public Vector3D? CrossVector {
        get { return crossVector; }

        set { crossVector = value; }
      }

      public Vector3D? Direction {
        get { return direction; }

        set { direction = value; }
      }

      public bool HasConstructionPoints {
        // Only segments of two or more points count, matching the filter in GetShape.
        get { return constructionPoints.Any(points => points.Count > 1); }
      }

      public bool IsSideSlope {
        get { return isSideSlope; }

        private set { isSideSlope = value; }
      }

      public PointInfo Last {
        get {
          // Only the current segment is consulted, so right after StartNewSegment this is null
          // even when earlier segments hold points.
          if (currentSegment != null && currentSegment.Count > 0) {
            return ListExtensions.Back(currentSegment);
          }

          return null;
        }
      }

      public double LastDistanceAlong {
        get { return lastDistanceAlong; }

        set { lastDistanceAlong = value; }
      }

      public string Material {
        get { return material2; }
      }

      public string Name {
        get { return name; }
      }

      public IPoint3 PointOnCurve {
        get { return pointOnCurve2; }

        set { pointOnCurve2 = value; }
      }

      public Octree<Triangle> TargetSurface {
        get { return targetSurface2; }
      }

      #endregion

      #region Methods

      public PointInfo Add(string name, IPoint3 point,
        ref Vector3D crossVector, ICrossSectionConstructionPoint
          crossSectionConstructionPoint) {
        // The first segment opens lazily, so callers need not call StartNewSegment before the
        // first Add.
        if (currentSegment == null) {
          StartNewSegment();
        }

        PointInfo pointInfo = new PointInfo();
        pointInfo.Name = name;
        pointInfo.Point = point;
        // The ref argument is only read here.
        pointInfo.CrossVector = crossVector;
        pointInfo.CrossSectionConstructionPoint = crossSectionConstructionPoint;

        currentSegment.Add(pointInfo);
        return pointInfo;
      }

      public ICurve GetShape() {
        List<LineSegmentStrip> strips = new List<LineSegmentStrip>();

        // Each segment becomes its own strip; segments of 3, 1 and 4 points give two strips, which
        // are then joined into one Polyline.
        foreach (IList<PointInfo> segment in constructionPoints) {
          SegmentContext context = new SegmentContext();
          context.ConstructionInfo = this;
          context.pointInfos = segment;

          if (context.pointInfos.Count <= 1) {
            continue;
          }

          // With a target surface, each PointInfo expands through BuildSideSlopePoints into a
          // sequence of points, flattened in order; without one, each entry's stored Point is used
          // directly.
          if (!ReferenceEquals(TargetSurface, null)) {
            strips.Add(LineSegmentStrip.CreateWithMaximalChordTolerance(
              context.pointInfos.SelectMany<PointInfo, Point3>(context.BuildSideSlopePoints), 0.001, 1d));
          }
          else {
            strips.Add(LineSegmentStrip.CreateWithMaximalChordTolerance(
              context.pointInfos.Select(pointInfo => pointInfo.Point), 0.001, 1d));
          }
        }

        // A single strip is returned as is. With no segments, or only short ones, the result is
        // FirstOrDefault's default.
        if (strips.Count >= 2) {
          return new Polyline(strips, DimensionKind.XYZ);
        }

        return strips.FirstOrDefault();
      }

      /// <summary>
      /// Later Add calls go into the new list and earlier segments stay unchanged; calling this
      /// twice in a row leaves an empty segment that GetShape skips.
      /// </summary>
      public void StartNewSegment() {
        currentSegment = new List<PointInfo>();
        constructionPoints.Add(currentSegment);
      }

      #endregion

      internal sealed partial class SegmentContext {
        /// <summary>
        /// GetShape builds a fresh context per segment so BuildSideSlopePoints can reach both the
        /// segment's entries and the owning construction info.
        /// </summary>
        public IList<PointInfo>
          pointInfos;

        public StringLineConstructionInfo ConstructionInfo;
      }
    }

    #endregion
  }
}
