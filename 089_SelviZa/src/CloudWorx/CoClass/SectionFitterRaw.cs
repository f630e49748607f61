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
   /// <summary>
   /// Same fit as SectionFitter but on the raw coded vertex list of CwFitPolyline, which it edits
   /// in place instead of rebuilding curve objects.
   /// </summary>
   internal class SectionFitterRaw
   {
      private readonly CwFitPolyline _Fitter;
      /// <summary>
      /// These are the fitter's own lists, not copies, so PutCurvePoints changes what
      /// GetCodedPolylines returns.
      /// </summary>
      private readonly IList<Point3D> _CurvePoints;
      private readonly IList<Int32> _CurvePointTypes;
      private readonly CmCore.CmPlaneWBasis _SlicePlane;

      public SectionFitterRaw( CwFitPolyline fitter )
      {
         _Fitter = fitter;
         _CurvePoints = _Fitter.CurvePoints;
         _CurvePointTypes = _Fitter.CurvePointTypes;
         ICwPlaneWithBasis slicePlane = _Fitter.SlicePlane;
         _SlicePlane = new CmCore.CmPlaneWBasis( CwConvert.ToPoint3D( slicePlane.Origin ),
            CwConvert.ToVector3D( slicePlane.Normal ),
            CwConvert.ToVector3D( slicePlane.FirstOrt ) );
      }

      /// <summary>
      /// Execute a fit method described in FitMethod on Curves.
      /// The Curves will be updated, if the fitting was successful.
      /// </summary>
      /// <param name="fitQuality">ICwFitQuality</param>
      public Boolean Execute( out ICwFitQuality fitQuality )
      {
         IList<Point2D> hintPoints = GetHintPoints();
         IList<Point2D> curvePoints;
         IList<Int32> curvePointTypes;
         GetCurvePoints( out curvePoints, out curvePointTypes );

         // Same guard as SectionFitter: more than 20 scan points and at least two vertices, or the
         // fit is not attempted.
         if( hintPoints.Count > 20 && curvePoints.Count >= 2 )
         {
            Double maxError = _Fitter.MaxRMSError;
            Boolean isFixed = _Fitter.ShapeIsFixed;
            Double curveAccuracy = _Fitter.CurveAccuracy;
            Double intersectionTolerance = _Fitter.IntersectionTolerance;
            Double perpTolerance = _Fitter.PerpendularityTolerance;
            Double angularGridSpacing = _Fitter.AngularGridSpacing;
            Double spatialGridSpacing = _Fitter.SpatialGridSpacing;

            Cm.CmFittingTools fittingTools = new Cm.CmFittingTools( _Fitter.Owner.CycloneProject );

            // the results will be stored in curvePoints, curvePointTypes.
            if( fittingTools.FitPolylineCurve2d( hintPoints, isFixed, maxError,
               curveAccuracy, intersectionTolerance, perpTolerance,
               angularGridSpacing, spatialGridSpacing, 
               ref curvePoints, ref curvePointTypes ) )
            {
               PutCurvePoints( curvePoints, curvePointTypes );

               // Deviation is the requested MaxRMSError; the point count is the number of
               // projected scan points.
               if( curvePoints.Count == _CurvePoints.Count )
               {
                  fitQuality = new CwFitQuality( true, maxError, hintPoints.Count );
                  return true;
               }
            }
         }

         fitQuality = null;
         return false;
      }

      /// <summary> Hintpoints are the points to be fitted. The fit will be good, if points are
      /// just inside the Curves. </summary>
      /// <returns> List of points(2d) </returns>
      private IList<Point2D> GetHintPoints()
      {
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
         // Assumes the types list is at least as long as the points list, which SetCodedPolylines
         // keeps true.
         Int32 count = _CurvePoints.Count;

         curvePoints = new List<Point2D>( count );
         curvePointTypes = new List<Int32>( count );

         for( Int32 i = 0 ; i < count ; i++ )
         {
            curvePoints.Add( _SlicePlane.Project( _CurvePoints[i] ) );
            curvePointTypes.Add( _CurvePointTypes[i] );
         }
      }

      /// <summary> Updates the polyline array with new 2D coordinates. </summary>
      private void PutCurvePoints( IList<Point2D> curvePoints,
         IList<Int32> curvePointTypes )
      {
         Debug.Assert( curvePoints.Count == curvePointTypes.Count );

         // A result longer than the stored list is rejected entirely; a shorter one replaces the
         // whole list.
         if( curvePoints.Count > _CurvePoints.Count )
         {
            CwLog.WriteLine( "Exception in SectionFitter.PutCurvePoints. vertex count mismatch after fitting. Results not applied." );
            return;
         }

         for( Int32 i = 0 ; i < curvePoints.Count ; i++ )
         {
            _CurvePoints[i] = _SlicePlane.Point3d( curvePoints[i] );
            _CurvePointTypes[i] = curvePointTypes[i];
         }
         while( _CurvePoints.Count > curvePoints.Count )
         {
            _CurvePoints.RemoveAt( _CurvePoints.Count - 1 );
            _CurvePointTypes.RemoveAt( _CurvePointTypes.Count - 1 );
         }
      }
   }
}
