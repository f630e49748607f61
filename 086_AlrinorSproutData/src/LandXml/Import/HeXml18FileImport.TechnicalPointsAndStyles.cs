using System;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media;
using GeodeticDatumKind = Alrinor.Sprout.Data.LandXml.HeXml.V18.GeodeticDatumKind;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal sealed partial class HeXml18FileImport : LandXml12FileImport
  {
    private void ProcessTechnicalPoint( ITechnicalPoint technicalPoint, HexagonLandXMLPoint hexagonPoint )
    {
      PointRole pointRole = hexagonPoint.subclassSpecified
        ? ToPointRole( hexagonPoint.pointType, hexagonPoint.subclass )
        : ToPointRole( hexagonPoint.pointType );
      // An unsolved role leaves whatever role the point already had.
      if ( pointRole != PointRole.Unsolved )
        technicalPoint.PointRole = pointRole;

      // Position may not be a Position instance; when the cast yields null, coordinates, subclass
      // trimming and quality are all skipped, but role, codes, description, images and averaging
      // still apply.
      Position position = technicalPoint.Position as Position;
      if ( hexagonPoint.Coordinates != null )
      {
        CoordinateTypeCoordinates coordinates = ( CoordinateTypeCoordinates )hexagonPoint.Coordinates;
        if ( position != null )
        {
#if OTHER_DOMAIN_VERSION
          position.TimeStamp = coordinates.timeStamp;
#endif

          // Only the original datum and coordinate kind recorded in the file pick which coordinate
          // set is read; any other combination leaves the position untouched apart from its time
          // stamp.
          GeodeticDatumKind datum = coordinates.originalGeodeticDatum;
          if ( datum == GeodeticDatumKind.WGS84 )
          {
            CoordSysKind wgs84CoordSys = coordinates.originalCoordSysKind;
            if ( wgs84CoordSys == CoordSysKind.Cartesian )
              this.ProcessPosition( position, coordinates.WGS84.Cartesian );
            else if ( wgs84CoordSys == CoordSysKind.Ellipsoidal )
              this.ProcessPosition( position, coordinates.WGS84.Geodetic );
          }
          else if ( datum == GeodeticDatumKind.Local )
          {
            var coordSys = coordinates.originalCoordSysKind;
            switch ( coordSys )
            {
              case CoordSysKind.Cartesian:
                this.ProcessPosition( position, coordinates.Local.Cartesian );
                break;
              case CoordSysKind.Ellipsoidal:
                this.ProcessPosition( position, coordinates.Local.Geodetic );
                break;
              // Grid and vertical share one overload, which receives the coordinate kind so it can
              // tell the two apart.
              case CoordSysKind.Grid:
              case CoordSysKind.Vertical:
                this.ProcessPosition( position, coordinates.Local.Grid, coordinates.originalCoordSysKind );
                break;
            }
          }

          // Trimming runs after the coordinates are read, so a height-only point drops any X and Y
          // the file also carried, and a position-only point drops its Z.
          if ( hexagonPoint.subclassSpecified )
          {
            SubClassType subclass = hexagonPoint.subclass;
            if ( subclass == SubClassType.heightOnly )
            {
#if OTHER_DOMAIN_VERSION
              if ( position.HasPosition )
              {
                // NaN marks the axis as absent; the dimension is narrowed together with it so the
                // two stay consistent.
                position.X = double.NaN;
                ( ( Point3 )position ).Y = double.NaN;
                position.Dimension = DimensionKind.Z;
              }
#endif
            }
            else if ( subclass == SubClassType.positionOnly )
            {
#if OTHER_DOMAIN_VERSION
              if ( position.HasHeight )
              {
                ( ( Point3 )position ).Z = double.NaN;
                ( ( Shape )position ).Dimension = DimensionKind.XY;
              }
#endif
            }
          }
        }
      }

      if ( hexagonPoint.PointQuality != null && position != null )
        ProcessPointQuality( position, hexagonPoint.PointQuality );
      if ( hexagonPoint.PointCode != null )
        this.ProcessPointCodes( technicalPoint, hexagonPoint.PointCode );
#if OTHER_DOMAIN_VERSION
      if ( hexagonPoint.Description != null )
        technicalPoint.Description = hexagonPoint.Description;
#endif

      // Images that cannot be resolved come back null and are skipped without stopping the other
      // images.
      if ( hexagonPoint.OnboardImages != null && hexagonPoint.OnboardImages.Any() )
      {
        DocFileRef[] onboardImages = hexagonPoint.OnboardImages;
        for ( int i = 0; i < onboardImages.Length; i++ )
        {
          DocFileRef docRef = onboardImages[i];
          Image image = this.GetOrCreateImage( docRef );
#if OTHER_DOMAIN_VERSION
          if ( image != null )
            image.AddTechnicalPoint( ( TechnicalPoint )technicalPoint );
#endif
        }
      }

      // Averaging usage is only set when the file states it; otherwise the point keeps its
      // existing usage.
      if ( hexagonPoint.meanPointSpecified )
        technicalPoint.AveragingUsage = hexagonPoint.meanPoint ? AveragingUsage.InclAndMeanPoints : AveragingUsage.InclNotMeanPoints;
    }

    private void ProcessTechnicalPoints()
    {
      HexagonLandXMLPoint[] points;
      if ( this.rawHexagonLandXml == null )
      {
        points = null;
      }
      else
      {
        HexagonLandXML hexagonLandXml = this.rawHexagonLandXml;
        points = hexagonLandXml.Point;
      }

      // A missing document or a missing point list both end the import with no points processed.
      HexagonLandXMLPoint[] hexagonLandXmlPointArray = points;

      if ( hexagonLandXmlPointArray == null )
        return;
      foreach ( HexagonLandXMLPoint hexagonPoint in hexagonLandXmlPointArray )
        this.GetAndProcessTechnicalPoint( hexagonPoint );
    }

    private static void ProcessAreaStyle( object area, object hexagonParcel )
    {
      // The style is created lazily so that a parcel with no usable style attributes allocates
      // nothing and leaves the area's existing style in place.
      Lazy<FeatureStyle> lazy = new Lazy<FeatureStyle>( () => new FeatureStyle() );
      HexagonLandXMLParcel parcel = ( HexagonLandXMLParcel )hexagonParcel;

      Color strokeColor;
      // Colours that fail to parse are ignored rather than failing the import.
      if ( !string.IsNullOrEmpty( parcel.areaBorderColor ) && Conversion.TryParseColor( parcel.areaBorderColor, out strokeColor ) )
        lazy.Value.StrokeColor = strokeColor;

      Color fillColor;
#if OTHER_DOMAIN_VERSION
      if ( !string.IsNullOrEmpty( parcel.areaFillColor ) && Conversion.TryParseColor( parcel.areaFillColor, out fillColor ) )
        lazy.Value.FillColor = fillColor;
#endif

#if OTHER_DOMAIN_VERSION
      if ( !string.IsNullOrEmpty( parcel.areaBorderPattern ) )
        lazy.Value.StrokePattern = Services.PatternSpecification.Extract( parcel.areaBorderPattern );
#endif

      if ( parcel.areaBorderWidthSpecified )
      {
        int strokeWidthValue;
        // A width that is flagged as present but is not an integer is ignored.
#if OTHER_DOMAIN_VERSION
        if ( int.TryParse( parcel.areaBorderWidth, out strokeWidthValue ) )
          lazy.Value.StrokeWidth = strokeWidthValue;
#endif
      }

      if ( !lazy.IsValueCreated )
        return;
      // A style built from partial attributes is still only applied when it reports itself valid.
      if ( lazy.Value.IsValid )
        ( ( IFeature )area ).Style = lazy.Value;
    }

    private static void ProcessLineStyle( object line, object hexagonPlanFeature )
    {
      Lazy<FeatureStyle> lazy = new Lazy<FeatureStyle>( () => new FeatureStyle() );
      HexagonLandXMLPlanFeature planFeature = ( HexagonLandXMLPlanFeature )hexagonPlanFeature;

      if ( !string.IsNullOrEmpty( planFeature.lineColor ) && Conversion.TryParseColor( planFeature.lineColor, out Color color ) )
        lazy.Value.StrokeColor = color;

      if ( planFeature.linePatternSpecified )
        lazy.Value.StrokePattern = ToStrokePattern( planFeature.linePattern );

      if ( planFeature.lineWidthSpecified )
      {
        int lineStyle;
#if OTHER_DOMAIN_VERSION
        if ( int.TryParse( planFeature.lineWidth, out lineStyle ) )
          lazy.Value.StrokeWidth = lineStyle;
#endif
      }

      // Same rule as for areas: a line's style changes only when some attribute was parsed and the
      // resulting style is valid.
      if ( lazy.IsValueCreated && lazy.Value.IsValid )
        ( ( IFeature )line ).Style = lazy.Value;
    }
  }
}
