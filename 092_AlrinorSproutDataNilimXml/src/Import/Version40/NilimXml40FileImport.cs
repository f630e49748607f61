/*
 * Imports a road design file held in one of two already-parsed forms (a control-data form or a
 * road-geometry form) into a data context. Import first builds domain objects into collections
 * kept by the base class: coordinate systems, then technical points, then roads with their
 * alignments, then cross sections. Only after that does it write everything through one catalog
 * operation unit. Order matters: points and alignments look up their coordinate system by name,
 * and cross sections look up alignments and their roads, which are registered while roads are
 * built. The road-geometry form carries no control points or cross sections, so only coordinate
 * systems and roads come from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.NilimXml.Base;
using Alrinor.Sprout.Data.NilimXml.RoadGM.V10;
using Alrinor.Sprout.Data.NilimXml.V40;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Extensions;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using static Alrinor.Sprout.Data.NilimXml.Base.NilimXmlFile;
using Infrastructure = Alrinor.Sprout.Dom.Infrastructure;
using CoordinateReferenceSystem = Alrinor.Sprout.Dom.CoordinateReferenceSystem;
using CoordinateSystemKind = Alrinor.Sprout.Dom.CoordinateSystemKind;
using CoordinateSystems = Alrinor.Sprout.Dom.CoordinateSystems;
using CoordinateSystemsProjections = Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using DataSource = Alrinor.Sprout.Dom.DataSource;
using Ellipsoid = Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid;
using GeodeticDatumKind = Alrinor.Sprout.Dom.GeodeticDatumKind;
using HeightKind = Alrinor.Sprout.Dom.HeightKind;
using HorizontalAlignment = Alrinor.Sprout.Dom.Infrastructure.HorizontalAlignment;
using PointRole = Alrinor.Sprout.Dom.PointRole;
using StationEquation = Alrinor.Sprout.Dom.Infrastructure.StationEquation;
using TransformationSet = Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet;
using TransformationSetKind = Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind;
using VerticalAlignment = Alrinor.Sprout.Dom.Infrastructure.VerticalAlignment;
using VerticalAlignmentSegment = Alrinor.Sprout.Dom.Infrastructure.VerticalAlignmentSegment;

namespace Alrinor.Sprout.Data.NilimXml.Import.Version40
{
   /// <summary>
   /// Only one constructor runs per instance, so exactly one of the two parsed sources is non-null,
   /// and Import branches on which one it is. The base class owns the shared collections that the
   /// Create methods fill and the Put methods drain.
   /// </summary>
   internal sealed class NilimXml40FileImport : NilimXmlFileImport
   {
      #region Private 

      private readonly string inputFile;
      /// <summary>
      /// Null when the instance was built from control data.
      /// </summary>
      private readonly RoadGmxml roadGmxml;
      /// <summary>
      /// Null when the instance was built from road-geometry data; Import checks this field first,
      /// so it wins if both were ever set.
      /// </summary>
      private readonly TSFormControlData tsFormControlData;

      #endregion

      #region Ctor

      public NilimXml40FileImport(TSFormControlData tsFormControlData, string inputFile)
      {
         if (tsFormControlData is null)
            throw new ArgumentNullException(nameof(tsFormControlData));
         // The file path is used only for the data source's name and original filename, but an
         // empty path is still rejected.
         if (string.IsNullOrEmpty(inputFile))
            throw new ArgumentNullException(nameof(inputFile));

         this.tsFormControlData = tsFormControlData;
         this.inputFile = inputFile;
      }

      public NilimXml40FileImport(RoadGmxml roadGmxml, string inputFile)
      {
         if (roadGmxml is null)
            throw new ArgumentNullException(nameof(roadGmxml));
         if (string.IsNullOrEmpty(inputFile))
            throw new ArgumentNullException(nameof(inputFile));

         this.roadGmxml = roadGmxml;
         this.inputFile = inputFile;
      }

      #endregion

      #region Public

      public override ImportResult Import(DataContext dataContext)
      {
         if (dataContext is null)
            throw new ArgumentNullException(nameof(dataContext));

         // DataFormat and Version are both chosen by which source is present, so they always
         // describe the same format.
         DataSource = new DataSource
         {
            Name = Path.GetFileName(inputFile),
            OriginalFilename = inputFile,
            DataFormat = roadGmxml is null ? "TSFormControlData" : "RoadGMXml",
            Version = roadGmxml is null ? NilimXmlFileImport.TSFormControlDataVersion40 : NilimXmlFileImport.RoadGMXmlVersion10
         };

         var importResult = new ImportResult
         {
            DataSource = DataSource
         };

         // The gatherer runs on catalog operations; the first Put or PutOverwrite marks the result
         // as having imported data, and the unit's gatherer is then set to null, since the flag
         // only needs setting once.
         dataContext.Catalog.Gatherer = (unit, catalogOperation, obj) =>
         {
            switch (catalogOperation)
            {
               case CatalogOperation.Put:
               case CatalogOperation.PutOverwrite:
                  importResult.HasDataImported = true;
                  unit.Gatherer = null;
                  break;
            }
         };

         // The unit is opened before any domain objects are built and is disposed in the finally
         // block, so it is released even when building or putting throws.
         var catalogOperationUnit = BeginImport(dataContext);

         try
         {
            if (!(tsFormControlData is null))
            {
               // Coordinate systems come first because CreateTechnicalPoints and CreateAlignments
               // look up CoordinateReferenceSystems by CRS name and skip anything whose name is
               // not registered.
               CreateCoordinateSystems(tsFormControlData.CRSs);
               CreateTechnicalPoints(tsFormControlData.ControlPoints);
               CreateRoads(tsFormControlData.RoadGm);
               // Cross sections must follow CreateRoads, since they are attached through the
               // Alignments and AlignmentToRoad maps that road creation fills.
               ProcessCrossSections(tsFormControlData.XSections);
            }
            else if (!(roadGmxml is null))
            {
               CreateCoordinateSystems(roadGmxml.CRSs);
               CreateRoads(roadGmxml.RoadGm);
            }

            // The Put calls run for both sources; collections that the chosen branch left empty
            // have nothing to write.
            PutCoordinateSystems(catalogOperationUnit);
            PutTechnicalPoints(catalogOperationUnit);
            PutAlignments(catalogOperationUnit);
            PutRoads(catalogOperationUnit);

            return importResult;
         }
         finally
         {
            if (!(catalogOperationUnit is null))
               catalogOperationUnit.Dispose();
         }
      }

      /// <summary>
      /// Returns CRSInfo.Undefined for a null CRS; otherwise the coordinate reference system and
      /// vertical offset are always filled, but TransformationSet stays null when the datum or the
      /// horizontal system has no supported mapping.
      /// </summary>
      public static CRSInfo CreateCRSInfo(CRSsCRS crs)
      {
         if (crs is null)
            return CRSInfo.Undefined;

         var crsInfo = new CRSInfo();
         crsInfo.TransformationSet = CreateTransformationSet(crs.CRSName, crs.GeodeticDatum, crs.HorizontalCoordinateSystem);
         crsInfo.CoordinateReferenceSystem = CreateCoordinateReferenceSystem(crs);
         crsInfo.VerticalDatumOffset = DetermineVerticalDatumOffset(crs.VerticalDatum);
         return crsInfo;
      }

      /// <summary>
      /// A set is returned only when both the ellipsoid and the projection resolve; for example, a
      /// WGS84 datum with a BL horizontal system gives an ellipsoid but no projection, so the
      /// result is null. Every set built here is tagged Local, whatever the datum.
      /// </summary>
      public static CoordinateSystems.ITransformationSet CreateTransformationSet(string name, CRSsCRSGeodeticDatum geodeticDatum, CRSsCRSHorizontalCoordinateSystem horizontalCoordinateSystem)
      {
         var ellipsoid = CreateEllipsoid(geodeticDatum);

         if (!(ellipsoid is null))
         {
            var projection = CreateProjection(horizontalCoordinateSystem);

            if (!(projection is null))
            {
               return new TransformationSet
               {
                  Name = name,
                  Ellipsoid = ellipsoid,
                  Projection = projection,
                  TransformationSetKind = TransformationSetKind.Local
               };
            }
         }
         return null;
      }
      #endregion

      #region CreateDomainObjects 
      /// <summary>
      /// The argument is cast to CRSsCRS on every access, so any other object type throws an
      /// invalid cast.
      /// </summary>
      private static CoordinateReferenceSystem CreateCoordinateReferenceSystem(object crs)
      {
         var coordinateReferenceSystem = new CoordinateReferenceSystem();
         coordinateReferenceSystem.CoordinateSystem = GetCoordinateSystemKind(((CRSsCRS)crs).HorizontalCoordinateSystem);
         coordinateReferenceSystem.GeodeticDatum = GetGeodeticDatumKind(((CRSsCRS)crs).GeodeticDatum);
         coordinateReferenceSystem.HeightKind = GetHeightKind(((CRSsCRS)crs).VerticalCoordinateSystem);
         return coordinateReferenceSystem;
      }

      /// <summary>
      /// Any datum other than the three listed yields null, which makes CreateTransformationSet
      /// return null and causes CreateCoordinateSystems to drop that CRS.
      /// </summary>
      private static CoordinateSystems.IEllipsoid CreateEllipsoid(CRSsCRSGeodeticDatum geodeticDatum)
      {
         switch (geodeticDatum)
         {
            case CRSsCRSGeodeticDatum.JGD2000:
               return GRS80Ellipsoid;
            case CRSsCRSGeodeticDatum.TD:
               return Bessel1841Ellipsoid;
            case CRSsCRSGeodeticDatum.WGS84:
               return Ellipsoid.WGS84Ellipsoid;
            default:
               return null;
         }
      }

      /// <summary>
      /// Item1XY to Item19XY map one-to-one onto Projection01 to Projection19; BL and any other
      /// value give no projection.
      /// </summary>
      private static CoordinateSystemsProjections.IProjection CreateProjection(CRSsCRSHorizontalCoordinateSystem horizontalCoordinateSystem)
      {
         switch (horizontalCoordinateSystem)
         {
            case CRSsCRSHorizontalCoordinateSystem.Item1XY:
               return Projection01;
            case CRSsCRSHorizontalCoordinateSystem.Item2XY:
               return Projection02;
            case CRSsCRSHorizontalCoordinateSystem.Item3XY:
               return Projection03;
            case CRSsCRSHorizontalCoordinateSystem.Item4XY:
               return Projection04;
            case CRSsCRSHorizontalCoordinateSystem.Item5XY:
               return Projection05;
            case CRSsCRSHorizontalCoordinateSystem.Item6XY:
               return Projection06;
            case CRSsCRSHorizontalCoordinateSystem.Item7XY:
               return Projection07;
            case CRSsCRSHorizontalCoordinateSystem.Item8XY:
               return Projection08;
            case CRSsCRSHorizontalCoordinateSystem.Item9XY:
               return Projection09;
            case CRSsCRSHorizontalCoordinateSystem.Item10XY:
               return Projection10;
            case CRSsCRSHorizontalCoordinateSystem.Item11XY:
               return Projection11;
            case CRSsCRSHorizontalCoordinateSystem.Item12XY:
               return Projection12;
            case CRSsCRSHorizontalCoordinateSystem.Item13XY:
               return Projection13;
            case CRSsCRSHorizontalCoordinateSystem.Item14XY:
               return Projection14;
            case CRSsCRSHorizontalCoordinateSystem.Item15XY:
               return Projection15;
            case CRSsCRSHorizontalCoordinateSystem.Item16XY:
               return Projection16;
            case CRSsCRSHorizontalCoordinateSystem.Item17XY:
               return Projection17;
            case CRSsCRSHorizontalCoordinateSystem.Item18XY:
               return Projection18;
            case CRSsCRSHorizontalCoordinateSystem.Item19XY:
               return Projection19;
            case CRSsCRSHorizontalCoordinateSystem.BL:
            default:
               return null;
         }
      }

      /// <summary>
      /// An explicit DifferToTP value takes precedence; only when it is NaN is StdName looked up in
      /// PredefinedVerticalDatumOffsets, and NaN is returned when neither yields a value.
      /// </summary>
      private static double DetermineVerticalDatumOffset(object crsVerticalDatum)
      {
         if (crsVerticalDatum is null)
            return double.NaN;

         if (!double.IsNaN(((CRSsCRSVerticalDatum)crsVerticalDatum).DifferToTP))
            return ((CRSsCRSVerticalDatum)crsVerticalDatum).DifferToTP;

         if (string.IsNullOrEmpty(((CRSsCRSVerticalDatum)crsVerticalDatum).StdName))
            return double.NaN;

         if (PredefinedVerticalDatumOffsets.TryGetValue(((CRSsCRSVerticalDatum)crsVerticalDatum).StdName, out var verticalDatumOffset))
            return verticalDatumOffset;

         return double.NaN;
      }

      private static CoordinateSystemKind GetCoordinateSystemKind(CRSsCRSHorizontalCoordinateSystem crsHorizontalCoordinateSystem)
      {
         // BL is tested first; every other value at or below Item19XY in enum order is Cartesian,
         // so this relies on BL sorting outside that range or being caught here.
         if (crsHorizontalCoordinateSystem == CRSsCRSHorizontalCoordinateSystem.BL)
            return CoordinateSystemKind.Ellipsoidal;
         if (crsHorizontalCoordinateSystem <= CRSsCRSHorizontalCoordinateSystem.Item19XY)
            return CoordinateSystemKind.Cartesian;
         return CoordinateSystemKind.Undefined;
      }

      private static GeodeticDatumKind GetGeodeticDatumKind(CRSsCRSGeodeticDatum crsGeodeticDatum)
      {
         // JGD2000 and TD both count as Local datums, while WGS84 keeps its own kind.
         if (crsGeodeticDatum == CRSsCRSGeodeticDatum.JGD2000 || crsGeodeticDatum == CRSsCRSGeodeticDatum.TD)
            return GeodeticDatumKind.Local;
         if (crsGeodeticDatum == CRSsCRSGeodeticDatum.WGS84)
            return GeodeticDatumKind.WGS84;
         return GeodeticDatumKind.Undefined;
      }

      private static HeightKind GetHeightKind(CRSsCRSVerticalCoordinateSystem crsVerticalCoordinateSystem)
      {
         // The enum's default value maps to Orthometric and Ellipsoidal to Ellipsoidal; every
         // other value gives Undefined.
         return crsVerticalCoordinateSystem == default(CRSsCRSVerticalCoordinateSystem) ? HeightKind.Orthometric : crsVerticalCoordinateSystem == CRSsCRSVerticalCoordinateSystem.Ellipsoidal ? HeightKind.Ellipsoidal : HeightKind.Undefined;
      }

      /// <summary>
      /// Registers each usable CRS under its name; a CRS without a transformation set is skipped,
      /// and when two CRSs share a name the first one kept wins.
      /// </summary>
      private void CreateCoordinateSystems(CRSsCRS[] crsCollection)
      {
         if (crsCollection is null)
            return;

         for (var i = 0; i < crsCollection.Length; i++)
         {
            var crs = crsCollection[i];
            var crsInfo = CreateCRSInfo(crs);
            // Unsupported datum or projection combinations end here, so later lookups by that CRS
            // name fail and the points or alignments that reference it are not imported.
            if (crsInfo.TransformationSet is null)
               continue;
            if (CoordinateReferenceSystems.ContainsKey(crs.CRSName))
               continue;
            CoordinateReferenceSystems.Add(crs.CRSName, crsInfo);
         }
      }

      /// <summary>
      /// If refCRS is not among the registered CRSs, neither control points nor benchmarks are
      /// imported.
      /// </summary>
      private void CreateTechnicalPoints(ControlPoints controlPoints)
      {
         if (controlPoints is null)
            return;

         if (CoordinateReferenceSystems.TryGetValue(controlPoints.refCRS, out var crsInfo))
         {
            if (!(controlPoints.ControlPoint is null))
            {
               var array = controlPoints.ControlPoint;
               for (var i = 0; i < array.Length; i++)
               {
                  var point = array[i];
                  // Control points always supply x and y; elevation is NaN unless E was specified.
                  var technicalPoint = CreateTechnicalPoint(point.name, CreatePosition(crsInfo.CoordinateReferenceSystem, point.x, point.y, point.ESpecified ? point.E : double.NaN), PointRole.Control, point.note);
                  TechnicalPoints.Add(technicalPoint);
               }
            }

            if (!(controlPoints.BenchMark is null))
            {
               var benchMarkArray = controlPoints.BenchMark;
               for (var i = 0; i < benchMarkArray.Length; i++)
               {
                  var benchMark = benchMarkArray[i];
                  // Benchmarks are the reverse: E is always used, while x and y become NaN when
                  // not specified. Both kinds are stored with the Control role.
                  var technicalPoint = CreateTechnicalPoint(benchMark.name, CreatePosition(crsInfo.CoordinateReferenceSystem, benchMark.xSpecified ? benchMark.x : double.NaN, benchMark.ySpecified ? benchMark.y : double.NaN, benchMark.E), PointRole.Control, benchMark.note);
                  TechnicalPoints.Add(technicalPoint);
               }
            }
         }
      }

      /// <summary>
      /// Reads station and elevation straight from a road-geometry PVI point; any other item yields
      /// NaN for both and false.
      /// </summary>
      protected internal override bool GetPointOfVerticalIntersection(object item, out double station, out double elevation)
      {
         if (item is RoadGmAlignmentVerticalPVIPVIPnt pviPoint)
         {
            station = pviPoint.CumulativeDist;
            elevation = pviPoint.E;
            return true;
         }
         station = elevation = double.NaN;
         return false;
      }
      /// <summary>
      /// Builds a name-to-point lookup for the horizontal elements to use; points with no name, or
      /// with an x or y of NaN, are left out, while a missing elevation becomes NaN instead of
      /// excluding the point.
      /// </summary>
      private static IDictionary<string, IPoint3> CreateElementPoints(object coordinateReferenceSystem, object elementPoints)
      {
         if (elementPoints is null)
            return null;

         var pointDictionary = new Dictionary<string, IPoint3>();
         foreach (var elementPoint in (GmPntType[])elementPoints)
         {
            if (string.IsNullOrEmpty(elementPoint?.Name))
               continue;
            if (double.IsNaN(elementPoint.x))
               continue;
            if (double.IsNaN(elementPoint.y))
               continue;

            pointDictionary.AddOrUpdate(elementPoint.Name, CreateElementPoint((ICoordinateReferenceSystem)coordinateReferenceSystem, elementPoint.x, elementPoint.y, elementPoint.ESpecified ? elementPoint.E : double.NaN));
         }
         return pointDictionary;
      }

      /// <summary>
      /// Returns null unless there are element points and geometry elements, and at least two
      /// element points survive filtering, since every segment needs a distinct start and end point
      /// to look up.
      /// </summary>
      private static Infrastructure.IHorizontalAlignment CreateHorizontalAlignment(object coordinateReferenceSystem, object gmAlignmentHorizontal)
      {
         if (gmAlignmentHorizontal is null)
            return null;

         if (((RoadGmAlignmentHorizontal)gmAlignmentHorizontal).ElementPnts is null)
            return null;

         if (((RoadGmAlignmentHorizontal)gmAlignmentHorizontal).ElementPnts.Length == 0)
            return null;

         if (((RoadGmAlignmentHorizontal)gmAlignmentHorizontal).GmElement is null)
            return null;

         if (((RoadGmAlignmentHorizontal)gmAlignmentHorizontal).GmElement.Length == 0)
            return null;

         var elementPoints = CreateElementPoints(coordinateReferenceSystem, ((RoadGmAlignmentHorizontal)gmAlignmentHorizontal).ElementPnts);

         if (elementPoints is null)
            return null;

         if (elementPoints.Count < 2)
            return null;

         var horizontalAlignment = new HorizontalAlignment
         {
            Name = ((RoadGmAlignmentHorizontal)gmAlignmentHorizontal).Name,
            Description = ((RoadGmAlignmentHorizontal)gmAlignmentHorizontal).Note,
            DateTime = DateTime.Now
         };

         var gmElements = ((RoadGmAlignmentHorizontal)gmAlignmentHorizontal).GmElement;

         // Segments are built in file order, and the loop stops at the first element that cannot
         // be built. For example, if element 3 of 5 fails, only elements 1 and 2 are kept, even if
         // 4 and 5 are valid.
         for (var i = 0; i < gmElements.Length; i++)
         {
            var horizontalAlignmentSegment = CreateHorizontalAlignmentSegment(gmElements[i], elementPoints);
            if (horizontalAlignmentSegment is null)
               break;

            // Each segment's start offset is reset to zero before it is added.
            horizontalAlignmentSegment.DeltaStartDistanceAlong = 0d;

            horizontalAlignment.Segments.Add(horizontalAlignmentSegment);
         }

         // Also reached when the very first element fails, so an alignment is never returned
         // without segments.
         if (horizontalAlignment.Segments.Count == 0)
            return null;

         // The shape is built only after all segments are added, so it covers exactly the kept
         // segments.
         horizontalAlignment.Shape = ShapeBuilder.CreateCurve(horizontalAlignment);
         return horizontalAlignment;
      }

      /// <summary>
      /// An element needs exactly one curve item, and both its start and end point names must
      /// resolve in the element point lookup; otherwise no segment is made.
      /// </summary>
      private static Infrastructure.IHorizontalAlignmentSegment CreateHorizontalAlignmentSegment(object gmElement, IDictionary<string, IPoint3> elementPoints)
      {
         if (((GmCurveType)gmElement)?.Items is null)
            return null;
         if (((GmCurveType)gmElement).Items.Length != 1)
            return null;

         if (string.IsNullOrEmpty(((RoadGmAlignmentHorizontalGmElement)gmElement).StartElementPnt))
            return null;
         if (!elementPoints.TryGetValue(((RoadGmAlignmentHorizontalGmElement)gmElement).StartElementPnt, out var elementStartPoint))
            return null;

         if (string.IsNullOrEmpty(((RoadGmAlignmentHorizontalGmElement)gmElement).EndElementPnt))
            return null;
         if (!elementPoints.TryGetValue(((RoadGmAlignmentHorizontalGmElement)gmElement).EndElementPnt, out var elementEndPoint))
            return null;

         var curveType = ((GmCurveType)gmElement).Items.FirstOrDefault();
         if (curveType is null)
            return null;

         switch (curveType)
         {
            case GmCurveTypeLine _:
               return CreateHorizontalAlignmentSegment(CreateLineSegment(elementStartPoint, elementEndPoint));

            case GmCurveTypeCurve gmCurveTypeCurveItem:
               // An arc needs a specified, non-NaN length and a non-NaN radius; the last argument
               // is true when the direction is ccw.
               if (!gmCurveTypeCurveItem.LengthSpecified || double.IsNaN(gmCurveTypeCurveItem.Length) || double.IsNaN(gmCurveTypeCurveItem.Radius))
                  return null;

               return CreateHorizontalAlignmentSegment(CreateArc(elementStartPoint, elementEndPoint, gmCurveTypeCurveItem.Radius, gmCurveTypeCurveItem.Length, gmCurveTypeCurveItem.Direction == Direction.ccw));

            case GmCurveTypeClothoid gmCurveTypeClothoidItem:
               // A clothoid needs only a specified, non-NaN length; its start and end radii are
               // passed as read, and the last argument is true when the direction is cw.
               if (!gmCurveTypeClothoidItem.LengthSpecified || double.IsNaN(gmCurveTypeClothoidItem.Length))
                  return null;

               return CreateHorizontalAlignmentSegment(CreateClothoid(elementStartPoint, elementEndPoint, gmCurveTypeClothoidItem.StartRadius, gmCurveTypeClothoidItem.EndRadius, gmCurveTypeClothoidItem.Length, gmCurveTypeClothoidItem.Direction == Direction.cw));

            default:
               return null;
         }
      }

      /// <summary>
      /// Maps each Brake entry to a station equation, with BeforeAddDist as the distance and
      /// AfterAddDist as the distance ahead. Returns null rather than an empty list when there are
      /// none.
      /// </summary>
      private static List<Infrastructure.IStationEquation> CreateStationEquations(object gmAlignment)
      {
         if (((RoadGmAlignment)gmAlignment).Horizontal?.StationEquation?.Brake is null)
            return null;

         if (((RoadGmAlignment)gmAlignment).Horizontal.StationEquation.Brake.Length == 0)
            return null;

         return ((RoadGmAlignment)gmAlignment).Horizontal.StationEquation.Brake.Select(staEquation => new StationEquation { Distance = staEquation.BeforeAddDist, DistanceAhead = staEquation.AfterAddDist }).Cast<Infrastructure.IStationEquation>().ToList();
      }

      /// <summary>
      /// Needs a horizontal part and a registered, defined CRS. Returns one alignment per usable
      /// vertical alignment, all sharing the same horizontal alignment, or a single alignment with
      /// no vertical when none can be built.
      /// </summary>
      private IList<Infrastructure.IAlignment> CreateAlignments(RoadGmAlignment gmAlignment)
      {
         if (gmAlignment?.Horizontal is null)
            return null;
         if (String.IsNullOrEmpty(gmAlignment.RefCRS))
            return null;
         if (!CoordinateReferenceSystems.TryGetValue(gmAlignment.RefCRS, out var crsInfo) || crsInfo.CoordinateReferenceSystem.IsUndefined())
            return null;

         var horizontalAlignment = CreateHorizontalAlignment(crsInfo.CoordinateReferenceSystem, gmAlignment.Horizontal);
         if (horizontalAlignment is null)
            return null;

         var baseAlignment = new Infrastructure.Alignment
         {
            FeatureId = gmAlignment.Name,
            Description = gmAlignment.Note,
            AlignmentFlags = 0,
            StartDistanceAlong = gmAlignment.Horizontal != null && !double.IsNaN(gmAlignment.Horizontal.CumulativeDist) ? gmAlignment.Horizontal.CumulativeDist : 0d,
            Horizontal = horizontalAlignment,
            DateTime = DateTime.Now,
            StationEquations = CreateStationEquations(gmAlignment)
         };

         var vAlignment = CreateVerticalAlignments(gmAlignment.Vertical);
         var result = new List<Infrastructure.IAlignment>();

         // CreateVerticalAlignments can return an empty list when every vertical fails; that is
         // handled like null, which gives the horizontal-only alignment.
         if ((vAlignment != null) && (vAlignment.Count > 0))
         {
            foreach (var vertical in vAlignment)
            {
               // Every vertical is measured along the one shared horizontal alignment object.
               vertical.MeasuredAlong = horizontalAlignment;

               // Each copy starts from baseAlignment, so it carries the same name, start station
               // and station equations. The 3D shape combines the horizontal, this vertical and
               // the start station.
               var alignment = new Infrastructure.Alignment(baseAlignment)
               {
                  Vertical = vertical,
                  Alignment3D = new Infrastructure.Alignment3D
                  {
                     Description = baseAlignment.Horizontal.Description,
                     State = baseAlignment.Horizontal.State,
                     Shape = ShapeBuilder.CreateCurve(baseAlignment.Horizontal, vertical, baseAlignment.StartDistanceAlong),
                     Vertical = vertical
                  }
               };

               result.Add(alignment);
               // Keyed by alignment name and vertical name; for example, alignment A with
               // verticals V1 and V2 is stored under (A, V1) and (A, V2). ProcessCrossSections
               // looks up cross sections by this same pair.
               Alignments.AddOrUpdate(new Tuple<string, string>(alignment.FeatureId, vertical.Name), alignment);
            }
         }
         else
         {
            result.Add(baseAlignment);
            // The horizontal-only alignment is keyed with an empty vertical name, and
            // ProcessCrossSections rejects an empty refVertical, so cross sections are never
            // attached to it.
            Alignments.AddOrUpdate(new Tuple<string, string>(baseAlignment.FeatureId, string.Empty), baseAlignment);
         }
         return result;
      }

      /// <summary>
      /// Returns null when the station is NaN, when there are no build forms, when no component can
      /// be built, or when the section cannot be assigned to the alignment at that station.
      /// </summary>
      private ICrossSection CreateCrossSection(XSection xSection, IAlignment alignment, List<Pair<double, Infrastructure.IHorizontalAlignment>> horizontalAlignmentPartitions)
      {
         if (xSection is null)
            return null;
         if (double.IsNaN(xSection.cumulativeDist))
            return null;

         if (xSection.BuildForm is null)
            return null;
         if (xSection.BuildForm.Length == 0)
            return null;

         var crossSection = new CrossSection
         {
            Name = xSection.name,
            DateTime = DateTime.Now
         };
         var components = new List<ICrossSectionComponent>();
         foreach (var buildForm in xSection.BuildForm)
         {
            components.AddIfNotNull(CreateCrossSectionComponent(buildForm));
         }
         if (components.Count == 0)
            return null;

         // Components pass through ProcessCrossSectionComponents before they are added; only the
         // components it returns end up in the section.
         crossSection.Components.AddRange(ProcessCrossSectionComponents(components));

         // The same alignment is passed as both alignment arguments, together with the horizontal
         // partitions computed once per alignment by CreateCrossSections.
         if (InfrastructureBuilder.AssignCrossSectionTo(crossSection, alignment, alignment, horizontalAlignmentPartitions, xSection.cumulativeDist, null))
         {
            // Templates are made unique only for sections that were assigned, so sections that are
            // dropped leave no trace.
            EnsureUniqueCrossSectionComponentTemplate(crossSection);
            return crossSection;
         }
         return null;
      }

      /// <summary>
      /// The check for at least two points is repeated after the template is built, because
      /// composed points whose text fails to parse or whose position becomes NaN are dropped.
      /// </summary>
      private ICrossSectionComponent CreateCrossSectionComponent(BuildForm buildForm)
      {
         if (buildForm is null)
            return null;

         if (buildForm.ComposedPnt is null)
            return null;
         if (buildForm.ComposedPnt.Length < 2)
            return null;

         var crossSectionComponentTemplate = CreateCrossSectionComponentTemplate(buildForm);
         if (crossSectionComponentTemplate is null)
            return null;
         if (crossSectionComponentTemplate.Points is null)
            return null;
         if (crossSectionComponentTemplate.Points.Count < 2)
            return null;

         var crossSectionComponent = new CrossSectionComponent
         {
            Template = crossSectionComponentTemplate,
            RoadElement = GetOrCreateRoadElement(buildForm.name, buildForm.xSectType)
         };

         return crossSectionComponent;
      }

      /// <summary>
      /// Turns a build form's composed points into 2D template points. Center points are placed on
      /// their own, while left and right points are chained outward, each relative to the point
      /// before it on the same side.
      /// </summary>
      private ICrossSectionComponentTemplate CreateCrossSectionComponentTemplate(BuildForm buildForm)
      {
         if (buildForm is null)
            return null;

         if (buildForm.ComposedPnt is null)
            return null;
         if (buildForm.ComposedPnt.Length < 2)
            return null;

         var crossSectionComponentTemplate = new CrossSectionComponentTemplate
         {
            Name = buildForm.name,
            Material = buildForm.name,
            Description = buildForm.xSectType,
            VerticalOrigin = 0d
         };

         // prevPoint is the anchor for relative data types, and currPnt records the previous
         // point's location so that a change of side can be detected.
         ICrossSectionConstructionPoint prevPoint = null;
         var currPnt = BuildFormComposedPntLocation.Center;

         var centralPoints = new List<ICrossSectionConstructionPoint>();
         var leftPoints = new List<ICrossSectionConstructionPoint>();
         var rightPoints = new List<ICrossSectionConstructionPoint>();

         var composedPoints = buildForm.ComposedPnt;

         for (var i = 0; i < composedPoints.Length; i++)
         {
            var composedPoint = composedPoints[i];

            // A point whose text cannot be parsed is skipped before currPnt or prevPoint change,
            // so the next point chains from the last good point.
            if (!TryParseComposedPnt(composedPoint.Text, out var position))
               continue;

            if (composedPoint.location == BuildFormComposedPntLocation.Center)
            {
               // Clearing the anchor means a center WidthHeight point is taken as an absolute
               // position, while center Percent and Rate points become NaN and are dropped.
               prevPoint = null;
            }
            else if (composedPoint.location == BuildFormComposedPntLocation.Left || composedPoint.location == BuildFormComposedPntLocation.Right)
            {
               // Left offsets are mirrored by negating X, except for Rate, whose formula applies
               // the side's sign itself.
               if (composedPoint.location == BuildFormComposedPntLocation.Left && composedPoint.dataType != BuildFormComposedPntDataType.Rate)
                  position = new Vector2D(-position.X, position.Y);

               // When the side changes, the chain restarts from the last central point, or from no
               // anchor if there is none. A left point that comes right after a right point
               // therefore chains from the center, not from the right side.
               if (currPnt != composedPoint.location)
                  prevPoint = centralPoints.LastOrDefault();
            }

            // currPnt is updated before the NaN check, so a point that is dropped as NaN still
            // counts as a change of side.
            currPnt = composedPoint.location;
            var dataType = composedPoint.dataType;

            switch (dataType)
            {
               case BuildFormComposedPntDataType.WidthHeight:
                  {
                     // The offsets are added to the anchor, or used as they are when there is no
                     // anchor. For example, with the anchor at (2, 1), a right-side pair (3, -0.5)
                     // gives (5, 0.5), and the same pair on the left gives (-1, 0.5).
                     var positionX = prevPoint != null ? prevPoint.Position.X + position.X : position.X;
                     var positionY = prevPoint != null ? prevPoint.Position.Y + position.Y : position.Y;

                     position = new Vector2D(positionX, positionY);
                     break;
                  }
               case BuildFormComposedPntDataType.Percent:
                  {
                     // The pair is a width and a percent slope: X moves by the width and Y by
                     // slope times width over 100. For example, with the anchor at (2, 10), a
                     // right-side pair (3, 2) gives (5, 10.06).
                     if (prevPoint != null)
                        position = new Vector2D(prevPoint.Position.X + position.X,
                                                prevPoint.Position.Y + position.Y * position.X / 100d);
                     else
                        position = Vector2D.NaN;
                     break;
                  }
               case BuildFormComposedPntDataType.Rate:
                  {
                     // Here the first value is the height change and the second is a horizontal
                     // rate per unit of height. For example, with the anchor at (4, 0), a
                     // right-side pair (-1, 1.5) gives X = 4 + 1 × 1.5 = 5.5 and Y = -1; on the
                     // left, X = 4 - 1.5 = 2.5.
                     if (prevPoint != null)
                        position = new Vector2D(prevPoint.Position.X +
                                                (composedPoint.location == BuildFormComposedPntLocation.Left ? -1 : 1) *
                                                 System.Math.Abs(position.X) * position.Y,
                                                 prevPoint.Position.Y + position.X);
                     else
                        position = Vector2D.NaN;
                     break;
                  }
            }

            if (position.IsNaN)
               continue;

            // The composed point's code becomes the construction point's name.
            var crossSectionConstructionPoint = new CrossSectionConstructionPoint
            {
               Name = composedPoint.code,
               Position = position
            };

            switch (composedPoint.location)
            {
               case BuildFormComposedPntLocation.Center:
                  centralPoints.Add(crossSectionConstructionPoint);
                  break;
               case BuildFormComposedPntLocation.Left:
                  // Left points are inserted at the front, so they end up in reverse reading
                  // order; a left chain read from center outward lists its outermost point first.
                  leftPoints.Insert(0, crossSectionConstructionPoint);
                  break;
               case BuildFormComposedPntLocation.Right:
                  rightPoints.Add(crossSectionConstructionPoint);
                  break;
            }

            // Only points that are actually kept become the anchor for the next relative point.
            prevPoint = crossSectionConstructionPoint;
         }

         crossSectionComponentTemplate.Points.AddRange(leftPoints);
         // Central points are sorted by X, while left and right points keep their chain order, so
         // the template runs left side, then center, then right side.
         crossSectionComponentTemplate.Points.AddRange(System.Linq.Enumerable.OrderBy(centralPoints,p=>p.Position.X));
         crossSectionComponentTemplate.Points.AddRange(rightPoints);

         return crossSectionComponentTemplate;
      }

      private List<ICrossSection> CreateCrossSections(IReadOnlyCollection<XSection> xSections, IAlignment alignment)
      {
         if (xSections is null)
            return null;
         if (xSections.Count == 0)
            return null;

         // The partitions are computed once and shared by every section on this alignment.
         var horizontalAlignmentPartitions = alignment.Horizontal.Partition().ToList();
         var crossSections = new List<ICrossSection>();
         foreach (var xSection in xSections)
            crossSections.AddIfNotNull(CreateCrossSection(xSection, alignment, horizontalAlignmentPartitions));
         // May be empty when no section could be built; the caller treats empty like null.
         return crossSections;
      }

      private void CreateRoad(RoadGm gmRoad)
      {
         if (gmRoad is null)
            return;
         if (gmRoad.Alignments is null)
            return;
         if (gmRoad.Alignments.Length == 0)
            return;

         // A road is created and added to Roads even when none of its alignments can be built.
         Road road = new Road
         {
            Name = gmRoad.RouteName,
            DateTime = DateTime.Now
         };

         var alignments = gmRoad.Alignments;
         for (int i = 0; i < alignments.Length; i++)
         {
            var alignment = alignments[i];
            var alignment2 = CreateAlignments(alignment);

            if (alignment2 is null)
               continue;

            foreach (var baseAlignment in alignment2.WhereNotNull())
            {
               road.Alignments.Add(baseAlignment);
               // Each alignment is mapped to its road so that ProcessCrossSections can find the
               // road from the alignment it looks up.
               AlignmentToRoad.Add((Infrastructure.Alignment)baseAlignment, road);
            }
         }

         // A centerline is set only when the road has exactly one alignment; with several
         // verticals or several alignments it stays unset.
         if (road.Alignments.Count == 1)
            road.Centerline = road.Alignments[0];

         Roads.AddChecked(road);
      }

      private void CreateRoads(IReadOnlyCollection<RoadGm> gmRoads)
      {
         if (gmRoads is null)
            return;

         if (gmRoads.Count == 0)
            return;

         gmRoads.ForEach(CreateRoad);
      }

      /// <summary>
      /// Needs at least two PVI entries. Each PVI adds a straight segment when its vertical curve
      /// length is missing or under 0.001; otherwise it adds a parabolic arc, built with the next
      /// PVI point (or null for the last PVI).
      /// </summary>
      private IVerticalAlignment CreateVerticalAlignment(RoadGmAlignmentVertical gmAlignmentVertical)
      {
         if (gmAlignmentVertical is null)
            return null;

         if ((gmAlignmentVertical.PVI is null) || (gmAlignmentVertical.PVI.Length < 2))
            return null;

         var verticalAlignment = new VerticalAlignment
         {
            Name = gmAlignmentVertical.Name,
            Description = gmAlignmentVertical.Note,
            DateTime = DateTime.Now
         };

         var listVerticalCurveSegments = new List<IVerticalCurveSegment>();

         var currentStation = double.NaN;
         var currentElevation = double.NaN;

         for (var i = 0; i < gmAlignmentVertical.PVI.Length; i++)
         {
            var pviEntry = gmAlignmentVertical.PVI[i].PVIPnt;

            // Entries without a PVI point are skipped; they still count toward the two-entry
            // minimum checked above.
            if (pviEntry is null)
               continue;

            var pviPositionStation = pviEntry.CumulativeDist;
            var pviPositionElevation = pviEntry.E;

            if (!pviEntry.VCLSpecified || (pviEntry.VCL < 0.001))
            {
               AddVerticalLineSegment(pviPositionStation, pviPositionElevation, listVerticalCurveSegments);
               // The running station and elevation track where the previous segment ended; the arc
               // helper receives them by reference so it can use them and move them forward.
               currentStation = pviPositionStation;
               currentElevation = pviPositionElevation;
            }
            else
               AddVerticalParabolicArcSegment(pviEntry.VCL, pviPositionStation, pviPositionElevation, gmAlignmentVertical.PVI.Length > i + 1 ? gmAlignmentVertical.PVI[i + 1].PVIPnt : null, listVerticalCurveSegments, ref currentStation, ref currentElevation);
         }

         if (listVerticalCurveSegments.Count == 0)
            return null;

         // Each curve is wrapped in a segment and passed to the assembler with the tolerance
         // values 0.001, 1.5707963267948967e-06 and 5; the result may differ from the raw curve
         // list.
         verticalAlignment.Segments.AddRange(VerticalAlignmentSegmentBuilder.Assemble(listVerticalCurveSegments.Select(verticalCurveSegment => new VerticalAlignmentSegment
         {
            Geometry = verticalCurveSegment
         }), 0.001, 1.5707963267948967e-06, 5d));

         // The shape is built from the assembled segments, not from the raw curves.
         verticalAlignment.Shape = ShapeBuilder.CreateCurve(verticalAlignment);

         return verticalAlignment;
      }

      /// <summary>
      /// Vertical alignments that cannot be built are dropped, so the list can be empty even when
      /// input was given.
      /// </summary>
      private IList<IVerticalAlignment> CreateVerticalAlignments(RoadGmAlignmentVertical[] gmAlignmentVerticals)
      {
         if (gmAlignmentVerticals is null)
            return null;

         if (gmAlignmentVerticals.Length == 0)
            return null;

         var verticalAlignments = new List<IVerticalAlignment>();
         foreach (var t in gmAlignmentVerticals)
         {
            verticalAlignments.AddIfNotNull(CreateVerticalAlignment(t));
         }
         return verticalAlignments;
      }

      /// <summary>
      /// Each cross-section group is processed independently; a group that cannot be matched to an
      /// alignment and road is skipped without affecting the others.
      /// </summary>
      private void ProcessCrossSections(IReadOnlyCollection<XSections> xSectionsCollection)
      {
         if (xSectionsCollection is null)
            return;
         if (xSectionsCollection.Count == 0)
            return;

         foreach (var xSections in xSectionsCollection)
         {
            ProcessCrossSections(xSections);
         }
      }

      /// <summary>
      /// Cross sections are attached only when both refAlign and refVertical are set and the
      /// (refAlign, refVertical) pair names an alignment registered by CreateAlignments that also
      /// belongs to a road.
      /// </summary>
      private void ProcessCrossSections(XSections xSections)
      {
         if (xSections is null)
            return;

         var xSection = xSections.XSection;
         if (xSection is null)
            return;
         if (xSection.Length == 0)
            return;

         if (string.IsNullOrEmpty(xSections.refAlign))
            return;
         if (string.IsNullOrEmpty(xSections.refVertical))
            return;

         if (!Alignments.TryGetValue(new Tuple<string, string>(xSections.refAlign, xSections.refVertical), out var alignment))
            return;

         if (!AlignmentToRoad.TryGetValue(alignment, out var road))
            return;

         var crossSections = CreateCrossSections(xSection, alignment);
         if (crossSections is null)
            return;
         if (crossSections.Count == 0)
            return;

         // The road element parts built from the sections are then attached to the road that owns
         // the alignment.
         CreateRoadElementComponents(alignment, crossSections, out var roadElementPart, out var initialRoadElement);
         AddRoadComponents(road, crossSections, roadElementPart, initialRoadElement);
      }

      #endregion
   }
}
