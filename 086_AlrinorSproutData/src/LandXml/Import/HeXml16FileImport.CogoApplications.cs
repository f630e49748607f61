using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Geometry.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Geomatics.Math;

namespace Alrinor.Sprout.Data.LandXml.Import
{
   internal sealed partial class HeXml16FileImport : LandXml12FileImport
   {
      private ICogoResult CreateCogoResults( HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint )
      {
         if ( applicationGPSHiddenPoint == null )
            return null;

         var hiddenPoint = GetTechnicalPoint( applicationGPSHiddenPoint.GPSHiddenPointNumber );
         if ( hiddenPoint == null )
            return null;

         hiddenPoint.PointRole = PointRole.HiddenPoint;
         // The point is written back under its number after its role is changed, so the stored
         // entry carries the hidden-point role.
         TechnicalPoints[ applicationGPSHiddenPoint.GPSHiddenPointNumber ] = hiddenPoint;

         var cogoResult = new CogoPointResult();
         cogoResult.TechnicalPoint = hiddenPoint;
         return cogoResult;
      }

      private ICogoResult CreateCogoResults( ApplicationType applicationType )
      {
         // Any application type other than a hidden point yields no result.
         var applicationGPSHiddenPoint = applicationType as HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint;
         if ( applicationGPSHiddenPoint != null )
            return CreateCogoResults( applicationGPSHiddenPoint );

         return null;
      }

      private ICogoParameter CreateDoubleBearingCogoParameter( HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint )
      {
         if ( applicationGPSHiddenPoint == null )
            return null;

         var auxPoint1 = GetTechnicalPoint( applicationGPSHiddenPoint.GPSHiddenPointAuxPoint1 );
         if ( auxPoint1 == null )
            return null;

         var auxPoint2 = GetTechnicalPoint( applicationGPSHiddenPoint.GPSHiddenPointAuxPoint2 );
         if ( auxPoint2 == null )
            return null;

         var azimuthPoint1 = GetTechnicalPoint( applicationGPSHiddenPoint.GPSHiddenPointAzimuthPoint1 );
         // Azimuth points are optional. A missing one leaves its bearing to a measured value and
         // selects the two-point method below.
         var azimuthPoint2 = GetTechnicalPoint( applicationGPSHiddenPoint.GPSHiddenPointAzimuthPoint2 );

         var parameter = new CogoIntersectionParameter();
         parameter.DistanceKind = CogoDistanceKind.Horizontal;
         parameter.UseArbitraryCoordinateSystem = true;

         // A measured bearing wins; otherwise the bearing is taken towards the azimuth point
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
         if ( applicationGPSHiddenPoint.GPSHiddenPointBearing1Specified )
            parameter.Bearing1 = applicationGPSHiddenPoint.GPSHiddenPointBearing1.ToAngle( AngularUnit );
         else if ( azimuthPoint1 != null )
            parameter.Bearing1 = Numerics.ComputeAzimuth( auxPoint1.GetPosition(), azimuthPoint1.GetPosition() );
#endif

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
         if ( applicationGPSHiddenPoint.GPSHiddenPointBearing2Specified )
            parameter.Bearing2 = applicationGPSHiddenPoint.GPSHiddenPointBearing2.ToAngle( AngularUnit );
         else if ( azimuthPoint2 != null )
            parameter.Bearing2 = Numerics.ComputeAzimuth( auxPoint2.GetPosition(), azimuthPoint2.GetPosition() );
#endif

         // Four-point is used only when both azimuth points exist. With one or neither present,
         // the method falls back to direction-direction between the two auxiliary points, using
         // whichever bearings were set above.
         if ( azimuthPoint1 != null && azimuthPoint2 != null )
         {
#if OTHER_DOMAIN_VERSION
            parameter.SetMethod( CogoIntersectionMethod.FourPoint );
#endif
            parameter.Point1 = auxPoint1;
            parameter.Point2 = azimuthPoint1;
            parameter.Point3 = auxPoint2;
            parameter.Point4 = azimuthPoint2;
         }
         else
         {
#if OTHER_DOMAIN_VERSION
            parameter.SetMethod( CogoIntersectionMethod.DirectionDirection );
#endif
            parameter.Point1 = auxPoint1;
            parameter.Point2 = auxPoint2;
         }

         ProcessHeightCalculationParameters( applicationGPSHiddenPoint, parameter );
         return parameter;
      }

      private ICogoParameter CreateDoubleDistanceCogoParameter( HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint )
      {
         if ( applicationGPSHiddenPoint == null )
            return null;

         var auxPoint1 = GetTechnicalPoint( applicationGPSHiddenPoint.GPSHiddenPointAuxPoint1 );
         if ( auxPoint1 == null )
            return null;

         var auxPoint2 = GetTechnicalPoint( applicationGPSHiddenPoint.GPSHiddenPointAuxPoint2 );
         if ( auxPoint2 == null )
            return null;

         var parameter = new CogoIntersectionParameter();
         parameter.DistanceKind = CogoDistanceKind.Horizontal;
#if OTHER_DOMAIN_VERSION
         parameter.SetMethod( CogoIntersectionMethod.DistanceDistance );
#endif
         parameter.Point1 = auxPoint1;
         parameter.Point2 = auxPoint2;
         parameter.UseArbitraryCoordinateSystem = true;

         // A horizontal distance is taken as is; otherwise it is reduced from the slope distance
         if ( applicationGPSHiddenPoint.GPSHiddenPointHorDist1Specified )
         {
            parameter.Distance1 = applicationGPSHiddenPoint.GPSHiddenPointHorDist1.ToDistance( LinearUnit );
         }
         else if ( applicationGPSHiddenPoint.GPSHiddenPointSlopeDist1Specified && applicationGPSHiddenPoint.GPSHiddenPointVertAngle1Specified )
         {
            var slopeDistance1 = applicationGPSHiddenPoint.GPSHiddenPointSlopeDist1.ToDistance( LinearUnit );
            // The vertical angle is converted to its complement before the cosine is taken. For a
            // slope of 10 and a vertical angle of 80 degrees, the complement is 10 degrees and the
            // distance becomes 10 × cos(10°) ≈ 9.85. Abs keeps the distance positive.
            var angle1ToHorizontal = ( System.Math.PI / 2 ) - applicationGPSHiddenPoint.GPSHiddenPointVertAngle1.ToAngle( AngularUnit );
            parameter.Distance1 = slopeDistance1 * System.Math.Abs( System.Math.Cos( angle1ToHorizontal ) );
         }
         else
         {
            // Without a horizontal distance, or a slope distance together with its vertical angle,
            // there is nothing to intersect, so no parameter is built and the application is not
            // recorded.
            return null;
         }

         if ( applicationGPSHiddenPoint.GPSHiddenPointHorDist2Specified )
         {
            parameter.Distance2 = applicationGPSHiddenPoint.GPSHiddenPointHorDist2.ToDistance( LinearUnit );
         }
         else if ( applicationGPSHiddenPoint.GPSHiddenPointSlopeDist2Specified && applicationGPSHiddenPoint.GPSHiddenPointVertAngle2Specified )
         {
            var slopeDistance2 = applicationGPSHiddenPoint.GPSHiddenPointSlopeDist2.ToDistance( LinearUnit );
            var angle2ToHorizontal = ( System.Math.PI / 2 ) - applicationGPSHiddenPoint.GPSHiddenPointVertAngle2.ToAngle( AngularUnit );
            parameter.Distance2 = slopeDistance2 * System.Math.Abs( System.Math.Cos( angle2ToHorizontal ) );
         }
         else
         {
            return null;
         }

         // The result-selection method is set only when a location is given. Otherwise it keeps
         // the parameter's default.
         if ( !string.IsNullOrEmpty( applicationGPSHiddenPoint.GPSHiddenPointLocation ) )
            parameter.ResultSelectionMethod = LandXmlFileImport.ToCogoResultSelectionMethod( applicationGPSHiddenPoint.GPSHiddenPointLocation );

         ProcessHeightCalculationParameters( applicationGPSHiddenPoint, parameter );
         return parameter;
      }

      private void GetAndProcessCogoApplication( ApplicationType applicationType, Func<ApplicationType, ICogoParameter> createCogoParameter, Func<ApplicationType, ICogoResult> createCogoResult )
      {
         if ( string.IsNullOrEmpty( applicationType?.ApplicationNumber ) )
            return;

         // The application number is the key, so several hidden-point records with the same number
         // share one application. Only the first one creates it and supplies its time and
         // parameter. Later records only add their result.
         if ( !CogoApplications.TryGetValue( applicationType.ApplicationNumber, out var cogoApplication ) )
         {
            cogoApplication = new CogoApplication();

            // The start time takes priority over the end time. Both are marked as local time, and
            // with neither present the time is left unset.
            if ( applicationType.ApplicationStartDateTimeSpecified )
               cogoApplication.DateTime = DateTime.SpecifyKind( applicationType.ApplicationStartDateTime, DateTimeKind.Local );
            else if ( applicationType.ApplicationEndDateTimeSpecified )
               cogoApplication.DateTime = DateTime.SpecifyKind( applicationType.ApplicationEndDateTime, DateTimeKind.Local );

            cogoApplication.Parameter = createCogoParameter?.Invoke( applicationType );
            // An application whose parameter cannot be built is never stored. A later record with
            // the same number therefore gets another chance to create it.
            if ( cogoApplication.Parameter == null )
               return;

            CogoApplications.TryAdd( applicationType.ApplicationNumber, cogoApplication );
         }

         // This also runs when the application already existed, which is how results from repeated
         // records with one number accumulate. A null result adds nothing.
         cogoApplication.Results.AddIfNotNull( createCogoResult?.Invoke( applicationType ) );
      }
      private GPSHiddenPointMethodType GetGPSHiddenPointMethod( HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint )
      {
         if ( applicationGPSHiddenPoint == null )
            return GPSHiddenPointMethodType.Unknown;

         // Exact zero counts as not measured, so a record with both horizontal distances present
         // but one of them 0 falls through to the bearing test.
         if ( applicationGPSHiddenPoint.GPSHiddenPointHorDist1Specified
              && applicationGPSHiddenPoint.GPSHiddenPointHorDist2Specified
              && applicationGPSHiddenPoint.GPSHiddenPointHorDist1 != 0d
              && applicationGPSHiddenPoint.GPSHiddenPointHorDist2 != 0d )
            return GPSHiddenPointMethodType.DoubleDistance;

         if ( applicationGPSHiddenPoint.GPSHiddenPointBearing1Specified
              && applicationGPSHiddenPoint.GPSHiddenPointBearing2Specified
              && applicationGPSHiddenPoint.GPSHiddenPointBearing1 != 0d
              && applicationGPSHiddenPoint.GPSHiddenPointBearing2 != 0d )
            return GPSHiddenPointMethodType.DoubleBearing;

         // Chainage is checked after both intersection methods, so a record that also has two
         // non-zero distances or bearings is classified by those first.
         if ( applicationGPSHiddenPoint.GPSHiddenPointChainageSpecified )
            return GPSHiddenPointMethodType.ChainageAndOffset;

         // Bearing and distance needs the distance together with either an azimuth, or an angle
         // and an offset.
         if ( applicationGPSHiddenPoint.GPSHiddenPointDistanceSpecified
              && ( applicationGPSHiddenPoint.GPSHiddenPointAzimuthSpecified
                   || ( applicationGPSHiddenPoint.GPSHiddenPointAngleSpecified && applicationGPSHiddenPoint.GPSHiddenPointOffsetSpecified ) ) )
            return GPSHiddenPointMethodType.BearingAndDistance;

         // Unknown covers both a null record and a record that none of the checks above recognise.
         return GPSHiddenPointMethodType.Unknown;
      }
   }
}
