/*
 * Fits a set of curve objects to scan points in a slice plane and writes the fitted shapes back
 * into those curves. The constructor flattens every supported curve into a list of typed vertices,
 * each tagged with the index of its curve. Execute projects those vertices and the fitter's scan
 * points into 2D plane coordinates and hands them to the Cyclone polyline fitter. It then lifts
 * the returned vertices back into 3D, regroups them by curve and rewrites each curve from its
 * group. Vertex order carries the structure: a line is start then end, a polyline is its starts
 * then an end, an open arc is start, interior point and end, and a closed circle is center then
 * rim point.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Utils;
using SelviZa.LinearAlgebra;
using Cm = SelviZa.CloudWorx.Cyclone.Com;
using CmCore = SelviZa.CycloneModel.Core;

namespace SelviZa.CloudWorx.CoClass
{
   internal class SectionFitter
   {
      /// <summary>
      /// One flattened vertex: EntityPos is the index into _Curves of the curve it came from, and
      /// VertexType is one of the PT_ codes.
      /// </summary>
      private class PolylineVertex
      {
         public readonly Int32 EntityPos;
         public Int32 VertexType;
         public Point3D Point;

         public PolylineVertex( Int32 entityId, Int32 vertexType, Point3D point )
         {
            EntityPos = entityId;
            VertexType = vertexType;
            Point = point;
         }
      }
      /// <summary>
      /// Vertex type codes exchanged with the Cyclone fitter. PT_END_CURVE and PT_POINT_ON_CIRCLE
      /// are the only codes that close a curve, and PutCurvePoints relies on this to split the
      /// fitted list into curves.
      /// </summary>
      private const Int32 PT_START_LINE = 1;
      private const Int32 PT_START_ARC = 2;
      private const Int32 PT_POINT_ON_ARC = 4;
      private const Int32 PT_END_CURVE = 5;
      private const Int32 PT_CIRCLE_CENTER = 6;
      private const Int32 PT_POINT_ON_CIRCLE = 7;

      private readonly CwFitPolyline _Fitter;
      private readonly IList<ICwCurve3d> _Curves;
      /// <summary>
      /// Built from the fitter's slice plane values at construction, so a later plane change on the
      /// fitter does not affect this instance.
      /// </summary>
      private readonly CmCore.CmPlaneWBasis _SlicePlane;

      /// <summary> Polyline, that is created from ICwCurves. </summary>
      private readonly List<PolylineVertex> mPolylines;

      public SectionFitter( CwFitPolyline fitter )
      {
         _Fitter = fitter;
         _Curves = _Fitter.Curves;
         ICwPlaneWithBasis slicePlane = _Fitter.SlicePlane;
         _SlicePlane = new CmCore.CmPlaneWBasis( CwConvert.ToPoint3D( slicePlane.Origin ),
            CwConvert.ToVector3D( slicePlane.Normal ),
            CwConvert.ToVector3D( slicePlane.FirstOrt ) );

         // The capacity is only a hint: three vertices per curve covers lines, arcs and circles,
         // while polylines may add more.
         mPolylines = new List<PolylineVertex>( Math.Max( 32, _Curves.Count * 3 ) );

         // Flattening happens once here, so curves changed after construction are not seen by
         // Execute.
         ConvertCurves();
      }

      /// <summary>
      /// Execute a fit method described in FitMethod on Curves.
      /// The Curves will be updated, if the fitting was successful.
      /// </summary>
      /// <param name="fitQuality">ICwFitQuality</param>
      public Boolean Execute( out ICwFitQuality fitQuality )
      {
         // Both lists are in slice-plane 2D coordinates, and curvePoints is index-aligned with
         // mPolylines.
         IList<Point2D> hintPoints = GetHintPoints();
         IList<Point2D> curvePoints;
         IList<Int32> curvePointTypes;
         GetCurvePoints( out curvePoints, out curvePointTypes );

         // A fit is tried only with more than 20 scan points and at least two vertices; otherwise
         // fitQuality is null and false is returned.
         if( hintPoints.Count > 20 && curvePoints.Count >= 2 )
         {
            Double maxError = _Fitter.MaxRMSError;
            Boolean isFixed = _Fitter.ShapeIsFixed;
            Double curveAccuracy = _Fitter.CurveAccuracy;
            Double intersectionTolerance = _Fitter.IntersectionTolerance;
            Double perpTolerance = _Fitter.PerpendularityTolerance;
            Double angularGridSpacing = _Fitter.AngularGridSpacing;
            Double spatialGridSpacing = _Fitter.SpatialGridSpacing;

            // Through ref, FitPolylineCurve2d may replace both lists with a different number of
            // vertices and different type codes.
            Cm.CmFittingTools fittingTools = new Cm.CmFittingTools( _Fitter.Owner.CycloneProject );

            // the results will be stored in curvePoints, curvePointTypes.
            if( fittingTools.FitPolylineCurve2d( hintPoints, isFixed, maxError,
               curveAccuracy, intersectionTolerance, perpTolerance,
               angularGridSpacing, spatialGridSpacing, 
               ref curvePoints, ref curvePointTypes ) )
            {
               // PutCurvePoints must rebuild mPolylines before ApplyCurves reads it.
               PutCurvePoints( curvePoints, curvePointTypes );

               ApplyCurves();

               // The reported deviation is the configured MaxRMSError limit, not a value measured
               // here, and the count is the number of scan points.
               fitQuality = new CwFitQuality( true, maxError, hintPoints.Count );
               return true;
            }
         }

         fitQuality = null;
         return false;
      }

      /// <summary> Convert the ICwCurves of this Tool to a polyline. </summary>
      private void ConvertCurves()
      {
         mPolylines.Clear();

         // The loop index is stored in each vertex, tying it to _Curves[entityId]; curve types not
         // matched below add no vertices.
         for( Int32 entityId = 0 ; entityId < _Curves.Count ; entityId++ )
         {
            ICwCurve3d curve = _Curves[entityId];

            if( curve is ICwLine3d )
            {
               ICwLine3d line = (ICwLine3d) curve;
               mPolylines.Add( new PolylineVertex( entityId, PT_START_LINE, CwConvert.ToPoint3D( line.StartPoint ) ) );
               mPolylines.Add( new PolylineVertex( entityId, PT_END_CURVE, CwConvert.ToPoint3D( line.EndPoint ) ) );
            }
            else if( curve is ICwPolyline3d )
            {
               ICwPolyline3d polyline = (ICwPolyline3d) curve;
               // A polyline with N vertices gives N-1 PT_START_LINE entries followed by one
               // PT_END_CURVE, so 4 vertices give codes 1,1,1,5.
               for( Int32 i = 0 ; i < polyline.VertexCount - 1 ; i++ )
                  mPolylines.Add( new PolylineVertex( entityId, PT_START_LINE, CwConvert.ToPoint3D( polyline.Vertex( i ) ) ) );
               mPolylines.Add( new PolylineVertex( entityId, PT_END_CURVE, CwConvert.ToPoint3D( polyline.Vertex( polyline.VertexCount - 1 ) ) ) );
            }
            else if( curve is ICwArc3d )
            {
               // Cast to the concrete class to reach Center, Radius, the axes and the angles.
               CwArc3d arc = (CwArc3d) curve;

               if( arc.IsClosed )
               {
                  // A closed arc is coded as its center plus one rim point on the arc's X axis;
                  // ApplyCurve later recovers the radius from their distance.
                  Point3D circlePoint3d = arc.Center + arc.Radius * arc.XAxis;
                  mPolylines.Add( new PolylineVertex( entityId, PT_CIRCLE_CENTER, arc.Center ) );
                  mPolylines.Add( new PolylineVertex( entityId, PT_POINT_ON_CIRCLE, circlePoint3d ) );
               }
               else
               {
                  // The interior point lies at half of EndAngle in the arc's X/Y basis; for
                  // EndAngle = pi this is Center + Radius * YAxis.
                  Point3D arcPointOnArc = arc.Center +
                     arc.Radius * Math.Cos( arc.EndAngle / 2.0 ) * arc.XAxis +
                     arc.Radius * Math.Sin( arc.EndAngle / 2.0 ) * arc.YAxis;
                  mPolylines.Add( new PolylineVertex( entityId, PT_START_ARC, arc.StartPoint ) );
                  mPolylines.Add( new PolylineVertex( entityId, PT_POINT_ON_ARC, arcPointOnArc ) );
                  mPolylines.Add( new PolylineVertex( entityId, PT_END_CURVE, arc.EndPoint ) );
               }
            }
            else if( curve is ICwPlanarPolyline )
            {
               CwPlanarPolyline pPoly = (CwPlanarPolyline) curve;

               for( Int32 i = 0 ; i < pPoly.VertexCount - 1 ; i++ )
                  mPolylines.Add( new PolylineVertex( entityId, PT_START_LINE, pPoly.Vertex3D( i ) ) );
               mPolylines.Add( new PolylineVertex( entityId, PT_END_CURVE, pPoly.Vertex3D( pPoly.VertexCount - 1 ) ) );
            }
         }
      }

      /// <summary> Apply the result of the polyline to the target objects. </summary>
      private void ApplyCurves()
      {
         // Walks mPolylines run by run, where a run is a stretch of consecutive vertices with the
         // same EntityPos.
         Int32 i = 0;

         while( i < mPolylines.Count )
         {
            Int32 cur = i;
            PolylineVertex pt = mPolylines[cur];
            Int32 curveId = pt.EntityPos;

            ++cur;
            // cur ends one past the run; for example, entities 0,0,1,1,1 give cur = 2 for the run
            // starting at 0.
            while( cur < mPolylines.Count )
            {
               pt = mPolylines[cur];
               if( pt.EntityPos != curveId )
                  break;
               ++cur;
            }

            // ApplyCurve returns the position after the vertices it consumed, or its start
            // position when it rejects the run. Any result other than the run end is logged and
            // the run is skipped, so one bad curve does not stop the rest.
            i = ApplyCurve( i );
            if( i != cur )
            {
               CwLog.WriteLine( "Exception in SectionFitter.ApplyCurve: curve startPos does not match.");
               i = cur;
            }
         }
      }

      private Int32 ApplyCurve( Int32 startPos )
      {
         PolylineVertex pVxt = mPolylines[startPos];

         Int32 curveId = pVxt.EntityPos;
         // PutCurvePoints sets EntityPos to -1 for fitted runs beyond the original run count, so
         // such runs are left unapplied.
         if( curveId < 0 || curveId >= _Curves.Count )
            return startPos;

         ICwCurve3d icurve = _Curves[curveId];

         // The existing curve's type picks the branch, so a fitted run must keep the vertex codes
         // of that type or it is rejected.
         if( icurve is ICwLine3d )
         {
            if( pVxt.VertexType != PT_START_LINE ) return startPos;
            Point3D startPoint = pVxt.Point;

            pVxt = mPolylines[startPos + 1];
            if( pVxt.VertexType != PT_END_CURVE ) return startPos;
            Point3D endPoint = pVxt.Point;

            CwLine3d line = (CwLine3d) icurve;
            line.Set( startPoint, endPoint );
            return startPos + 2;
         }
         else if( icurve is ICwPolyline3d )
         {
            List<Point3D> points = new List<Point3D>();
            // Collects PT_START_LINE points until the PT_END_CURVE that closes the run, and any
            // other code aborts without changing the curve; for codes 1,1,5 starting at position 4
            // the result is 7.
            while( pVxt.EntityPos == curveId )
            {
               if( pVxt.VertexType == PT_START_LINE )
               {
                  points.Add( pVxt.Point );
                  ++startPos;
                  pVxt = mPolylines[startPos];
               }
               else if( pVxt.VertexType == PT_END_CURVE )
               {
                  points.Add( pVxt.Point );
                  ++startPos;
                  break;
               }
               else
                  return startPos;
            }

            CwPolyline3d polyLine = (CwPolyline3d) icurve;
            polyLine.Set( points );
            return startPos;
         }
         else if( icurve is ICwPlanarPolyline )
         {
            List<Point3D> points = new List<Point3D>();
            while( pVxt.EntityPos == curveId )
            {
               if( pVxt.VertexType == PT_START_LINE )
               {
                  points.Add( pVxt.Point );
                  ++startPos;
                  pVxt = mPolylines[startPos];
               }
               else if( pVxt.VertexType == PT_END_CURVE )
               {
                  points.Add( pVxt.Point );
                  ++startPos;
                  break;
               }
               else
                  return startPos;
            }

            CwPlanarPolyline polyLine = (CwPlanarPolyline) icurve;
            polyLine.Set( points );
            return startPos;
         }
         else if( icurve is ICwArc3d )
         {
            // An open arc is rebuilt from three points: start, interior point and end.
            if( pVxt.VertexType == PT_START_ARC )
            {
               Point3D startPoint = pVxt.Point;

               pVxt = mPolylines[startPos + 1];
               if( pVxt.VertexType != PT_POINT_ON_ARC ) return startPos;
               Point3D pointOnArc = pVxt.Point;

               pVxt = mPolylines[startPos + 2];
               if( pVxt.VertexType != PT_END_CURVE ) return startPos;
               Point3D endPoint = pVxt.Point;

               CwArc3d arc = (CwArc3d) icurve;
               arc.Set( startPoint, pointOnArc, endPoint );

               return startPos + 3;
            }
            else if( pVxt.VertexType == PT_CIRCLE_CENTER )
            {
               Point3D center = pVxt.Point;

               pVxt = mPolylines[startPos + 1];
               if( pVxt.VertexType != PT_POINT_ON_CIRCLE ) return startPos;
               Point3D pointOnCircle = pVxt.Point;

               // A rebuilt circle takes its orientation from the slice plane's rotation matrix,
               // not from the old arc's axes, and always sweeps a full 2*pi.
               Quaternion rotation = new Quaternion( _SlicePlane.GetRotationMatrix() );
               Vector3D col1 = pointOnCircle - center;
               Double radius = col1.Length;

               CwArc3d arc = (CwArc3d) icurve;
               arc.Set( center, rotation, radius, 2.0 * Math.PI );

               return startPos + 2;
            }
         }

         // Unknown curve types and unexpected codes end here; returning startPos makes ApplyCurves
         // log and skip the run.
         return startPos;
      }

      /// <summary> Hintpoints are the points to be fitted. The fit will be good, if points are
      /// just inside the Curves. </summary>
      /// <returns> List of points(2d) </returns>
      private IList<Point2D> GetHintPoints()
      {
         // The base class fills the list with the scan points to fit; 4000 is only an initial
         // capacity.
         List<Point3D> points = new List<Point3D>( 4000 );
         _Fitter.GetPoints( points );

         List<Point2D> hintPoints = new List<Point2D>( points.Count );
         foreach( Point3D p in points )
            hintPoints.Add( _SlicePlane.Project( p ) );

         return hintPoints;
      }

      /// <summary> Converts the polyline array into CurvePoints(2d). </summary>
      /// <param name="curvePoints"> on exit: curve points on the _SlicePlane </param>
      /// <param name="curvePointTypes"> on exit: point types on the _SlicePlane </param>
      private void GetCurvePoints( out IList<Point2D> curvePoints,
         out IList<Int32> curvePointTypes )
      {
         curvePoints = new List<Point2D>( mPolylines.Count );
         curvePointTypes = new List<Int32>( mPolylines.Count );

         // Same order as mPolylines, so code i describes point i.
         foreach( PolylineVertex pt in mPolylines )
         {
            curvePoints.Add( _SlicePlane.Project( pt.Point ) );
            curvePointTypes.Add( pt.VertexType );
         }
      }

      /// <summary> Updates the polyline array with new 2D coordinates. </summary>
      private void PutCurvePoints( IList<Point2D> curvePoints,
         IList<Int32> curvePointTypes )
      {
         Debug.Assert( curvePoints.Count == curvePointTypes.Count );

         // A result longer than the current vertex list is rejected and mPolylines is left
         // unchanged; a shorter result is accepted.
         if( curvePoints.Count > mPolylines.Count )
         {
            CwLog.WriteLine( "Exception in SectionFitter.PutCurvePoints. vertex count mismatch after fitting. Results not applied.");
            return;
         }

         // The fitted vertices replace the whole list; the k-th fitted run keeps the curve index of
         // the k-th original run.
         List<Int32> runIds = new List<Int32>();
         // runIds lists the curve index of each run in order, so entities 0,0,1,1,1 give [0,1].
         foreach( PolylineVertex v in mPolylines )
            if( runIds.Count == 0 || runIds[runIds.Count - 1] != v.EntityPos )
               runIds.Add( v.EntityPos );

         List<PolylineVertex> fitted = new List<PolylineVertex>( curvePoints.Count );
         Int32 run = 0;
         // Each point is lifted back to 3D on the slice plane. For example, fitted codes 1,5,6,7
         // with runIds [0,1] get EntityPos 0,0,1,1, and any further run would get -1.
         for( Int32 i = 0 ; i < curvePoints.Count ; i++ )
         {
            Int32 entityPos = run < runIds.Count ? runIds[run] : -1;
            fitted.Add( new PolylineVertex( entityPos, curvePointTypes[i], _SlicePlane.Point3d( curvePoints[i] ) ) );
            if( curvePointTypes[i] == PT_END_CURVE || curvePointTypes[i] == PT_POINT_ON_CIRCLE )
               ++run;
         }
         // mPolylines is replaced only after the whole fitted list is built.
         mPolylines.Clear();
         mPolylines.AddRange( fitted );
      }
   }
}
