using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Boundary = Alrinor.Sprout.Dom.Features.Boundary;
using IBoundary = Alrinor.Sprout.Dom.Features.IBoundary;

namespace Alrinor.Sprout.Data.LandXml.Import {
    internal partial class LandXmlFileImport : LandXmlFile {

        protected static IShape CreateMesh( List<IBreakline> breaklines, List<IBoundary> boundaries ) {
            if( ( breaklines == null ) || ( breaklines.Count == 0 ) )
                return null;

#if OTHER_DOMAIN_VERSION
            var curves = breaklines.Select( b => b.Shape as ICurve ).WhereNotNull().ToList();
#endif
            var preciseBoundaries = new List<IBoundary>();
            if( boundaries != null )
                preciseBoundaries.AddRange( boundaries.Where( b => b.TrimKind != BoundaryTrimKind.Silhouette ) );

            // Zero or one precise boundary gives a single mesh, with no boundary trimming when the
            // list is empty.
#if OTHER_DOMAIN_VERSION
            if( preciseBoundaries.Count < 2 )
                return CreateMesh( curves, preciseBoundaries.FirstOrDefault() );
#endif

            // multiple precise boundaries exist - this indicates what ever the source data is it has a TIN model per bounday. Thus
            // create individual meshes (CreateMesh returns a TinMesh in these cases)
            var shapes = new List<IShape>();
            // Each precise boundary is meshed against the full set of curves, one mesh per
            // boundary.
            preciseBoundaries.ParallelForEach( pb => {
#if OTHER_DOMAIN_VERSION
                var shape = CreateMesh( curves, pb );
#endif
                // The meshes are built in parallel, so adding to the shared list is serialised
                // with a lock; a null result from CreateMesh is still added and counted.
                lock( shapes ) {
#if OTHER_DOMAIN_VERSION
                    shapes.Add( shape );
#endif
                }
            } );
            switch( shapes.Count ) {
                case 0:
                    return null;
                case 1:
                    return shapes[0];
                default:

                    // The merge appends into the first shape, so the result is null unless that
                    // shape is a TinMesh; with parallel creation, which mesh lands first can vary
                    // from run to run.
                    if( !(shapes[0] is TinMesh tinMesh) ) {
                        return null;
                    }

                    for( var i = 1; i < shapes.Count; ++i ) {
                        tinMesh.Add( shapes[i] as Mesh );
                    }

                    // Normals are recomputed once after all meshes are merged, using the vertical
                    // method, so the merged faces share one consistent normal pass.
                    tinMesh.CalculateNormals( MeshNormalCalculationMethod.Vertical );

                    return tinMesh;
            }
        }

        protected static bool IsFaceVisible( string value ) {
            if( !string.IsNullOrEmpty( value ) ) { // is optional
                if( int.TryParse( value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var v ) ) { // is int
                    // Only the integer 1 marks a face as hidden. Null, empty, non-numeric input or
                    // any other number, for example "0" or "2", leaves the face visible.
                    return v != 1;
                }
            }

            return true;
        }

        protected Boundary CreateBoundary( string name, Lazy<IEnumerable<IPoint3>> points, BoundaryKind boundaryKind, BoundaryTrimKind boundaryTrimKind ) {
            Boundary boundary = null;
            // A named area that is already known takes precedence over the inline points, and the
            // points are then never evaluated. Inline points get a local-grid CRS.
            if( !string.IsNullOrEmpty( name ) && Areas.TryGetValue( name, out var area ) ) {
                boundary = new Boundary( area );
            }
            else if( points != null ) {
                boundary = new Boundary( new Geometry.Shapes.Boundary( points.Value, boundaryKind, DimensionKind.ThreeD ) ) { Feature = { CRS = new CoordinateReferenceSystem( CoordinateReferenceSystem.LocalGrid ) } };
            }

            // Kind and trim kind are applied in both cases, overriding whatever the reused area
            // carried.
            if( boundary != null ) {
                boundary.BoundaryKind = boundaryKind;
                boundary.TrimKind = boundaryTrimKind;
            }

            return boundary;
        }

        protected Breakline CreateBreakline( string name, Lazy<IEnumerable<IPoint3>> points ) {
            Breakline breakline = null;
            // A known named line is reused before the points; with neither, the result is null.
            if( !string.IsNullOrEmpty( name ) && Lines.TryGetValue( name, out var line ) ) {
                breakline = new Breakline( line );
            }
            else if( points != null ) {
                breakline = new Breakline( new LineSegmentStrip( points.Value, DimensionKind.ThreeD ) ) { Feature = { CRS = new CoordinateReferenceSystem( CoordinateReferenceSystem.LocalGrid ) } };
            }

            return breakline;
        }

        private static IShape CreateMesh( IEnumerable<ICurve> curves, object boundary ) {
            // A boundary that is not an IBoundary, or whose shape is not a curve, gives an
            // untrimmed mesh.
            var b = (boundary as IBoundary)?.Feature?.Shape as ICurve;
            // When every curve is a line segment, its evaluated points are passed instead of the
            // curves; otherwise the curve overload is used with extra arguments 1 and NaN. Both
            // use a tolerance of 0.0001.
#if OTHER_DOMAIN_VERSION
            if( curves.All( c => c is ILineSegment ) ) {
                return CurveUtils.CreateMesh( curves.SelectMany( c => c.Evaluate() ), null, b == null ? null : new Polygon( new[] { b }, DimensionKind.ThreeD ), 0.0001 );
            }
#endif

            return CurveUtils.CreateMesh( curves, null, b == null ? null : new Polygon( new[] { b }, DimensionKind.ThreeD ), 0.0001, 1d, double.NaN );
        }

        protected static IGNSSDOP ToGNSSDOP( double gDop, double hDop, double pDop, double tDop, double vDop ) {
            // Returns null only when all five values are NaN. Otherwise the object is created
            // once, and only the non-NaN values are set.
            if( double.IsNaN( gDop ) && double.IsNaN( hDop ) && double.IsNaN( pDop ) && double.IsNaN( tDop ) && double.IsNaN( vDop ) )
                return null;

            var dop = new Lazy<GNSSDOP>( () => new GNSSDOP() );
            if( !double.IsNaN( gDop ) ) {
                dop.Value.GDOP = gDop;
            }

            if( !double.IsNaN( pDop ) ) {
                dop.Value.PDOP = pDop;
            }

            if( !double.IsNaN( tDop ) ) {
                dop.Value.TDOP = tDop;
            }

            if( !double.IsNaN( hDop ) ) {
                dop.Value.HDOP = hDop;
            }

            if( !double.IsNaN( vDop ) ) {
                dop.Value.VDOP = vDop;
            }

            return dop.Value;
        }

        protected static void ToGNSSSatelliteInfo( int gpsSatTracked, int gpsSatUsed, int glonassSatTracked, int glonassSatUsed, int galileoSatTracked, int galileoSatUsed, int beidouSatTracked, int beidouSatUsed, out IGNSSSvInfo gpsSvInfo, out IGNSSSvInfo glonassSvInfo, out IGNSSSvInfo galileoSvInfo, out IGNSSSvInfo beidouSvInfo ) {
            gpsSvInfo = CreateGNSSSvInfo( gpsSatTracked, gpsSatUsed );
            glonassSvInfo = CreateGNSSSvInfo( glonassSatTracked, glonassSatUsed );
            galileoSvInfo = CreateGNSSSvInfo( galileoSatTracked, galileoSatUsed );
            beidouSvInfo = CreateGNSSSvInfo( beidouSatTracked, beidouSatUsed );
        }

        protected static bool TryCalculateGNSSBaselineVector( IGNSSBaseline gnssBaseline, out double dX, out double dY, out double dZ ) {
            dX = double.NaN;
            dY = double.NaN;
            dZ = double.NaN;

            if( gnssBaseline == null )
                return false;

            var targetPo = gnssBaseline.TargetPosition();
            var sourcePo = gnssBaseline.SourcePosition();
            // A vector is produced only when both positions exist and are WGS84. Otherwise all
            // three components stay NaN and the method returns false.
            if( targetPo != null && sourcePo != null && targetPo.IsWGS84() && sourcePo.IsWGS84() ) {
                // The positions are copied so that clearing the orthometric height does not change
                // the baseline's own positions.
                var targetPosition = new Position( targetPo ); //copy
                // Dropping the orthometric height for ellipsoidal positions presumably makes GetZ
                // return an ellipsoidal height for both ends.
                if( targetPosition.IsEllipsoidal() ) {
#if OTHER_DOMAIN_VERSION
                    targetPosition.OrthometricHeight = null;
#endif
                }

                var sourcePosition = new Position( sourcePo ); //copy
                if( sourcePosition.IsEllipsoidal() ) {
#if OTHER_DOMAIN_VERSION
                    sourcePosition.OrthometricHeight = null;
#endif
                }

                // The components are differences in longitude, latitude and Z. For example, Lon
                // 10.5 minus 10.2 gives a dX of 0.3.
#if OTHER_DOMAIN_VERSION
                dX = targetPosition.Lon - sourcePosition.Lon;
#endif
#if OTHER_DOMAIN_VERSION
                dY = targetPosition.Lat - sourcePosition.Lat;
#endif
                dZ = targetPosition.GetZ() - sourcePosition.GetZ();
            }

            if( double.IsNaN( dX ) || double.IsNaN( dY ) )
                return false;

            return !double.IsNaN( dZ );
        }

#if OTHER_DOMAIN_VERSION
        protected bool CanCreateGNSSPppMeasurementInfo( ITechnicalPoint technicalPoint ) {
            if( technicalPoint == null ) {
                return false;
            }

            // Only reference system ids 1086 and 1084 allow precise point positioning; a null
            // point returns false.
#if OTHER_DOMAIN_VERSION
            if( (int)technicalPoint.ReferenceSystemId == 1086 ) {
                return true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            return (int)technicalPoint.ReferenceSystemId == 1084;
#endif
        }
#endif

        protected IGNSSBaseline GetOrCreateGNSSBaseline( ISetup sourceGNSSInstrumentSetupEntity, GNSSInstrumentSetup targetGNSSInstrumentSetup ) {
            // Baselines are matched by reference identity of source and target, so each setup pair
            // gets one baseline. A new baseline is registered through AddChecked with DataSource.
            var gnssBaseline = GNSSBaselines.FirstOrDefault( ns => ns.Source == sourceGNSSInstrumentSetupEntity &&
                                                                   ns.Target == targetGNSSInstrumentSetup );

            if( gnssBaseline == null ) {
                var newGNSSBaseline = new GNSSBaseline();
#if OTHER_DOMAIN_VERSION
                newGNSSBaseline.SetSource( sourceGNSSInstrumentSetupEntity );
#endif
                newGNSSBaseline.Target = targetGNSSInstrumentSetup;

                GNSSBaselines.AddChecked( DataSource, newGNSSBaseline );
                gnssBaseline = newGNSSBaseline;
            }

            return gnssBaseline;
        }

        private static IGNSSSvInfo CreateGNSSSvInfo( int satTracked, int satUsed ) {
            // If both counts are zero, the result is null, so a constellation with no tracked or
            // used satellites gets no entry. Any other count, even tracked without used, creates
            // one.
            if( satTracked == 0 && satUsed == 0 ) {
                return null;
            }

            var gnssSvInfo = new GNSSSvInfo();
#if OTHER_DOMAIN_VERSION
            gnssSvInfo.SvCount = satTracked;
#endif
            gnssSvInfo.SvUsedCount = satUsed;

            return gnssSvInfo;
        }

        #region Properties
        protected List<AlignmentGroup> AlignmentGroups {
            get {
                return this.bsf;
            }
        }

        protected IDictionary<string, IList<Alignment>> Alignments {
            get {
                return this.alignments;
            }
        }

        protected Dictionary<IAlignment, IFacilityPart> AlignmentToFacilityPart {
            get {
                return this.alignmentToFacilityPart;
            }
        }

        protected Dictionary<string, HashSet<ICrossSectionComponentTemplate>> CrossSectionComponentTemplates {
            get {
                return this.crossSectionComponentTemplates;
            }
        }

        protected Dictionary<ICrossSectionComponentTemplate, List<ICrossSectionComponent>> CrossSectionComponentTemplateUsages {
            get {
                return this.crossSectionComponentTemplateUsages;
            }
        }

        protected List<FacilityPart> FacilityParts {
            get {
                return this.facilityParts;
            }
        }

        protected Dictionary<string, RoadElement> RoadElements {
            get {
                return this.roadElements;
            }
        }

        protected IDictionary<string, IList<Alignment>> StringLines {
            get {
                return this.stringLines;
            }
        }

        protected Dictionary<IAlignment, IFacilityPart> StringLineToFacilityPart {
            get {
                return this.stringLineToFacilityPart;
            }
        }
        #endregion
    }
}
