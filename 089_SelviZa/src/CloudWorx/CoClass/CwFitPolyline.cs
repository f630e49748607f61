/*
 * Configures and runs a polyline section fit in one of two input modes: a list of curve objects,
 * or a raw list of 3D vertices with a parallel list of integer vertex type codes. Adding a curve
 * empties the raw lists, and setting coded polylines empties the curves. ExecuteTool still checks
 * the raw lists first, so they win whenever both are non-empty. During ExecuteTool, SectionFitter
 * or SectionFitterRaw reads the slice plane and tolerance properties. The raw path edits
 * CurvePoints and CurvePointTypes in place, and GetCodedPolylines then reads them back.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Utils;
using SelviZa.LinearAlgebra;
using Cm = SelviZa.CloudWorx.Cyclone.Com;
using CmCore = SelviZa.CycloneModel.Core;

namespace SelviZa.CloudWorx.CoClass
{
   [ClassInterface( ClassInterfaceType.None )]
   [ComDefaultInterface( typeof( ICwFitPolyline ) )]
   public class CwFitPolyline : CwFitFromPoints, ICwFitPolyline, ICwFitFromPoints
   {
      /// <summary>
      /// Curve objects that SectionFitter reads and rewrites in place when a fit succeeds.
      /// </summary>
      private readonly List<ICwCurve3d> _Curves;
      /// <summary>
      /// Raw vertex list kept index-aligned with _CurvePointTypes, so entry i of one describes
      /// entry i of the other.
      /// </summary>
      private readonly IList<Point3D> _CurvePoints;
      private readonly IList<Int32> _CurvePointTypes;
      /// <summary>
      /// Starts as a default-constructed plane until SetPlane or SetSlicePlane replaces it; both
      /// fitters project onto it.
      /// </summary>
      private ICwPlaneWithBasis _SlicePlane;

      private bool _ShapeIsFixed;
      private Double _CurveAccuracy;
      private Double _IntersectionTolerance;
      private Double _PerpendularityTolerance;
      private Double _AngularGridSpacing;
      private Double _SpatialGridSpacing;

      public IList<ICwCurve3d> Curves { get { return _Curves; } }

      public IList<Point3D> CurvePoints { get { return _CurvePoints; } }

      public IList<Int32> CurvePointTypes { get { return _CurvePointTypes; } }

      public ICwPlaneWithBasis SlicePlane { get { return _SlicePlane; } }

      public CwFitPolyline( CwProject owner )
         : base( owner )
      {
         _Curves = new List<ICwCurve3d>();
         _CurvePoints = new List<Point3D>();
         _CurvePointTypes = new List<Int32>();
         _SlicePlane = new CwPlaneWithBasis();
      }


      /// <summary>
      /// Only the curve list is emptied; raw coded points stay, and since ExecuteTool prefers them
      /// they still drive the next run.
      /// </summary>
      public void ClearCurves()
      {
         _Curves.Clear();
      }

      /// <summary>
      /// Switches to curve mode: emptying the raw lists lets ExecuteTool reach the curve path.
      /// </summary>
      public void AddCurve( ICwCurve3d iCurve )
      {
         _CurvePoints.Clear();
         _CurvePointTypes.Clear();
         _Curves.Add( iCurve );
      }

      public void SetCodedPolylines( CwDouble3D[] curvePoints, Int32[] curvePointTypes )
      {
         // Clears the curve objects and replaces the raw lists with the new vertex set.
         _Curves.Clear();

         // Both arrays must have equal length, for example 5 points need 5 type codes; otherwise
         // ArgumentException is thrown.
         if( curvePoints.Length != curvePointTypes.Length )
            throw new ArgumentException( "curvePoints" );

         _CurvePoints.Clear();
         _CurvePointTypes.Clear();

         for( Int32 i = 0, cnt = curvePoints.Length ; i < cnt ; i++ )
         {
            _CurvePoints.Add( CwConvert.ToPoint3D( curvePoints[i] ) );
            _CurvePointTypes.Add( curvePointTypes[i] );
         }
      }

      public void GetCodedPolylines( out CwDouble3D[] curvePoints, out Int32[] curvePointTypes )
      {
         // The output arrays are fresh copies sized to the current raw list, which is empty in
         // curve mode.
         Int32 cnt = _CurvePoints.Count;

         curvePoints = new CwDouble3D[cnt];
         curvePointTypes = new Int32[cnt];

         for( Int32 i = 0 ; i < cnt ; i++ )
         {
            curvePoints[i] = CwConvert.TOCW( _CurvePoints[i] );
            curvePointTypes[i] = _CurvePointTypes[i];
         }
      }

      public void SetPlane( ICwPlane iSlicePlane, Double thickness )
      {
         Point3D origin = CwConvert.ToPoint3D( iSlicePlane.Origin );
         Vector3D zAxis = CwConvert.ToVector3D( iSlicePlane.Normal );

         // The normalized plane normal becomes the basis z axis, and the x axis is derived from it
         // and then normalized as well.
         zAxis = zAxis.UnitVector();
         Vector3D xAxis = zAxis.PerpendicularVectorAligned();
         xAxis = xAxis.UnitVector();

         _SlicePlane = new CwPlaneWithBasis( origin, zAxis, xAxis );
      }

      public void SetSlicePlane( ICwPlaneWithBasis iSlicePlane )
      {
         // Stores the given basis as is, without normalizing it.
         _SlicePlane = iSlicePlane;
      }

      public Boolean ShapeIsFixed
      {
         get { return _ShapeIsFixed; }
         set { _ShapeIsFixed = value; }
      }
      
      public Double CurveAccuracy
      {
         get { return _CurveAccuracy; }
         set { _CurveAccuracy = value; }
      }
      
      public Double IntersectionTolerance
      {
         get { return _IntersectionTolerance; }
         set { _IntersectionTolerance = value; }
      }
      
      public Double PerpendularityTolerance
      {
         get { return _PerpendularityTolerance; }
         set { _PerpendularityTolerance = value; }
      }

      public Double AngularGridSpacing
      {
         get { return _AngularGridSpacing; }
         set { _AngularGridSpacing = value; }
      }

      public Double SpatialGridSpacing
      {
         get { return _SpatialGridSpacing; }
         set { _SpatialGridSpacing = value; }
      }

      public override Object ExecuteTool( ICwProgressUpdaterSink progressCb )
      {
         // Fitting goes through the Cyclone fitting tools, so other owners get
         // NotSupportedException.
         if( Owner.IsCyclone )
         {
            if( _CurvePoints.Count > 0 )
            {
               // In raw mode the fitter rewrites _CurvePoints and _CurvePointTypes itself, so the
               // result carries no geometry objects, only the quality.
               SectionFitterRaw sectionFitter = new SectionFitterRaw( this );
               ICwFitQuality fitQuality;

               if( sectionFitter.Execute( out fitQuality ) )
               {
                  IList<ICwGeometricObj> geoms = new List<ICwGeometricObj>();
                  return new CwFitResult( geoms, fitQuality );
               }
               else
                  return new CwFitResult();
            }
            else if( _Curves.Count > 0 )
            {
               SectionFitter sectionFitter = new SectionFitter( this );
               ICwFitQuality fitQuality;

               // On success the curves in _Curves have already been modified, so they are returned
               // as the result geometry; each must also implement ICwGeometricObj or the cast
               // throws.
               if( sectionFitter.Execute( out fitQuality ) )
               {
                  IList<ICwGeometricObj> geoms = new List<ICwGeometricObj>();
                  foreach( ICwCurve3d crv in _Curves )
                     geoms.Add( (ICwGeometricObj) crv );
                  return new CwFitResult( geoms, fitQuality );
               }
               else
                  return new CwFitResult();
            }
            else
               return new CwFitResult();
         }
         else
            throw new NotSupportedException();
      }
   }
}
