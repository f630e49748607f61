using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;

using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using HLXA = Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResultsApplicationTraverse;
using HLXCO = Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCodelist;
using HLXAG = Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLAlignments;
using Alrinor.Sprout.Data.LandXml.HeXml;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using CoordinateSystemKind = Alrinor.Sprout.Dom.CoordinateSystemKind;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Geomatics.Contracts;
using NLog;

namespace Alrinor.Sprout.Data.LandXml.Export
{
	internal sealed partial class HeXml19FileExport : LandXml12FileExport
	{
		/// <summary>
		/// Builds the LandXML item list from the data context and returns true only if at least one
		/// item was added. Units, project and application are always added first, so the result is
		/// true on any successful run.
		/// </summary>
		public override bool Export(DataContext context)
		{
			// A null context is rejected before any state is set, so a failed call leaves
			// DataContext and QueryCache untouched.
			if (context == null)
				throw new ArgumentNullException("context");
			DataContext = context;
			QueryCache = context.QueryCache;
			LandXmlItems.Add(CreateUnits(context));
#if OTHER_DOMAIN_VERSION // CreateProject missing, DataContext.PersistenceCatalog
			LandXmlItems.Add(CreateProject(context.Catalog));
#endif
			LandXmlItems.Add(CreateApplication(context));
			// Options that are missing or of another type fall back to defaults instead of failing
			// the export.
			Options = DataContext.Options as LandXmlExportOptions ??
			          new LandXmlExportOptions();
			// BeginExport is paired with EndExport in the finally block, so the catalog is
			// released even when a create step throws.
			var persistenceCatalog = BeginExport(context.Catalog);
			try
			{
				var coordinateReferenceSystem = CreateCoordinateSystem(persistenceCatalog);
				LandXmlItems.Add(coordinateReferenceSystem);
				// Runs after the standard coordinate system item so the LandXML output keeps the
				// standard element ahead of the vendor data.
				AddHexagonCoordinateSystem(persistenceCatalog);
				var images = CreateImages(persistenceCatalog);
				// A null result keeps whatever assignedImages already held rather than clearing
				// it.
				if (images != null)
					assignedImages = images;
				var points = CreatePoints().ToList();
				if (points.Any())
				{
					LandXmlItems.AddRange(points);
				}

				var lines = CreateLines().ToArray();
				if (lines.Any())
				{
					LandXmlItems.Add(new PlanFeatures { PlanFeature = lines });
				}
				var areas = CreateAreas().ToArray();
				if (areas.Any())
				{
					LandXmlItems.Add(new Parcels { Parcel = areas });
				}
				var alignments = CreateLandXmlAlignments(false);
				if (alignments.Count > 0)
				{
					LandXmlItems.AddRange(alignments.ToArray());
				}
				CreateSurfaces(persistenceCatalog);
				// Surfaces are collected into ProcessedSurfaces by CreateSurfaces and only wrapped
				// here, so this check must follow that call.
				if (ProcessedSurfaces.Count() > 0)
				{
					LandXmlItems.Add(new Surfaces() { Surface = ProcessedSurfaces.Values.ToArray() });
				}
                // Vendor plan features and parcels are read here, after CreateLines and
                // CreateAreas, since those steps are the only ones shown before that could fill
                // these lists.
                if (hexagonXmlPlanFeatures.Any())
                    rawHexagonLandXml.PlanFeature = hexagonXmlPlanFeatures.ToArray();
				if (hexagonXmlParcels.Any())
                    rawHexagonLandXml.Parcel = hexagonXmlParcels.ToArray();
				var hexagonXmlAlignments = CreateHexagonXmlAlignments();
				if (hexagonXmlAlignments.Any())
					rawHexagonLandXml.Alignments = hexagonXmlAlignments.ToArray();
                var tpsSurveys = CreateTpsSurveys(persistenceCatalog).ToList();
                if (tpsSurveys.Any())
                {
                    LandXmlItems.AddRange(tpsSurveys);
                }

                // Create GPS Survey
                var gnssSurveys = CreateGnssSurveys().ToList();
                if (gnssSurveys.Any())
                {
                    LandXmlItems.AddRange(gnssSurveys);
                    // The vendor GNSS surveys are built only when standard GNSS surveys exist, and
                    // before the vendor survey list is copied below.
                    CreateGNSSHexagonLandXMLSurveys();
                }

                var levelSurveys = CreateLevelSurveys().ToList();
                if (levelSurveys.Any())
                {
                    LandXmlItems.AddRange(levelSurveys);
                }
                // Must come after the total-station, GNSS and level steps, since any of them may
                // add to hexagonXmlSurveys.
                if (hexagonXmlSurveys.Any())
                    rawHexagonLandXml.Survey = hexagonXmlSurveys.ToArray();
				var applicationResults = CreateHexagonTraverseApplicationResults(context).ToList();
				if (applicationResults.Any())
				{
					// CreateHexagonApplicationResults runs before the assignment on the next line,
					// which writes through rawHexagonLandXml.ApplicationResults.
					CreateHexagonApplicationResults();
                    rawHexagonLandXml.ApplicationResults.ApplicationTraverse = applicationResults.ToArray();
				}
				// Scans are written only when the scans collection already holds entries.
				if (scans.Any())
					CreateScans(persistenceCatalog);
                // Create codeList
                var hexagonCodeList = CreateHexagonCodeList();
				if (hexagonCodeList != null)
					rawHexagonLandXml.Codelist = new[] {hexagonCodeList};

                // Create freecodeList
#if OTHER_DOMAIN_VERSION // CreateHexagonFreeCodes guarded
                var freeCodesList = CreateHexagonFreeCodes();
#endif
#if OTHER_DOMAIN_VERSION // freeCodesList guarded above
				if (freeCodesList != null)
					rawHexagonLandXml.FreeCode = freeCodesList.ToArray();
#endif
                // Points are copied last among the vendor lists so entries added by the survey and
                // code list steps above are included.
                if (hexagonXmlPoints.Any())
                    rawHexagonLandXml.Point = hexagonXmlPoints.ToArray();
                CreateHexagonStakeoutApplicationResults(persistenceCatalog);
                // The vendor block is added last, so it is the final item in the output after all
                // standard LandXML elements.
                LandXmlItems.Add(rawHexagonLandXml); // Add Wisevision specific information to the end of XML output file
            }
            finally
			{
				// BeginExport may return null, and EndExport is then skipped.
#if OTHER_DOMAIN_VERSION // EndExport missing
				if (persistenceCatalog != null)
					EndExport(persistenceCatalog);
#endif
			}
			// Items are set only after the catalog is released; an exception above leaves
			// RawLandXml.Items unchanged.
			RawLandXml.Items = LandXmlItems.ToArray();
			return LandXmlItems.Count > 0;
		}

		/// <summary>
		/// Returns null for a null system. The argument must implement ICoordinateReferenceSystem,
		/// otherwise the cast throws InvalidCastException.
		/// </summary>
		private static CoordinateTypeCoordinates CreateCoordinateTypeCoordinates(object coordinateReferenceSystem)
		{
			if (coordinateReferenceSystem == null)
				return null;
			var coordinateTypeCoordinates = new CoordinateTypeCoordinates();
#if OTHER_DOMAIN_VERSION // CoordinateTypeCoordinates.Item
			coordinateTypeCoordinates.Item = ((ICoordinateReferenceSystem)coordinateReferenceSystem).CoordinateSystem;
#endif
#if OTHER_DOMAIN_VERSION // object.GetCoordinateSystemKind
			coordinateTypeCoordinates.kind = ToCoordinateKindType(coordinateReferenceSystem.GetCoordinateSystemKind());
#endif
#if OTHER_DOMAIN_VERSION // object.GetGeodeticDatum
			coordinateTypeCoordinates.datum = ToGeodeticDatumKindType(coordinateReferenceSystem.GetGeodeticDatum());
#endif
			return coordinateTypeCoordinates;
		}
		/// <summary>
		/// The argument must implement IPointInfo. A null argument throws NullReferenceException on
		/// the first annotation read.
		/// </summary>
		private static HexagonLandXMLPointAnnotations CreatePointAnnotations(object pointInfo)
		{
			var hexagonPointAnnotation = new HexagonLandXMLPointAnnotations();
			hexagonPointAnnotation.annotation1 = ((IPointInfo) pointInfo).Annotation1;
			hexagonPointAnnotation.annotation2 = ((IPointInfo) pointInfo).Annotation2;
			hexagonPointAnnotation.annotation3 = ((IPointInfo) pointInfo).Annotation3;
			hexagonPointAnnotation.annotation4 = ((IPointInfo)pointInfo).Annotation4;
			return hexagonPointAnnotation;
		}

		/// <summary>
		/// Unknown kinds are logged and then rejected with an exception rather than mapped to a
		/// default.
		/// </summary>
		private static CoordinateKindType ToCoordinateKindType(CoordinateSystemKind coordinateSystemKind)
		{
			switch (coordinateSystemKind)
			{
				case CoordinateSystemKind.Cartesian: return CoordinateKindType.cartesian;
				case CoordinateSystemKind.Ellipsoidal: return CoordinateKindType.ellipsoidal;
				case CoordinateSystemKind.Grid: return CoordinateKindType.grid;
				case CoordinateSystemKind.Vertical: return CoordinateKindType.vertical;
				default:
					LandXmlFileExport.Logger.Warn(@"Encountered unknown value '{0}'.", coordinateSystemKind);
					throw new ArgumentOutOfRangeException("coordinateSystemKind");
			}
		}

        /// <summary>
        /// Same mapping as ToCoordinateKindType, but into the vendor schema's enum. The two must be
        /// kept in step when a kind is added.
        /// </summary>
        private static CoordSysKind ToCoordSysKind(CoordinateSystemKind coordinateSystemKind)
        {
            switch (coordinateSystemKind)
            {
                case CoordinateSystemKind.Cartesian: return CoordSysKind.Cartesian;
                case CoordinateSystemKind.Ellipsoidal: return CoordSysKind.Ellipsoidal;
                case CoordinateSystemKind.Grid: return CoordSysKind.Grid;
                case CoordinateSystemKind.Vertical: return CoordSysKind.Vertical;
                default:
                    LandXmlFileExport.Logger.Warn(@"Encountered unknown value '{0}'.", coordinateSystemKind);
                    throw new ArgumentOutOfRangeException("coordinateSystemKind");
            }
        }

        /// <summary>
        /// Only WGS84 and Local are supported. Any other datum is logged and throws.
        /// </summary>
        private static HeXml.V19.GeodeticDatumKind ToGeodeticDatumKind(Dom.GeodeticDatumKind geodeticDatumKind)
		{
			switch (geodeticDatumKind)
			{
				case Dom.GeodeticDatumKind.Wgs84: return HeXml.V19.GeodeticDatumKind.WGS84;
				case Dom.GeodeticDatumKind.Local: return HeXml.V19.GeodeticDatumKind.Local;
				default:
					LandXmlFileExport.Logger.Warn(@"Encountered unknown value '{0}'.", geodeticDatumKind);
					throw new ArgumentOutOfRangeException("geodeticDatumKind");
			}
		}

		private static GeodeticDatumKindType ToGeodeticDatumKindType(Dom.GeodeticDatumKind geodeticDatumKind)
		{
			switch (geodeticDatumKind)
			{
				case Dom.GeodeticDatumKind.Wgs84: return GeodeticDatumKindType.WGS84;
				case Dom.GeodeticDatumKind.Local: return GeodeticDatumKindType.Local;
				default:
					LandXmlFileExport.Logger.Warn(@"Encountered unknown value '{0}'.", geodeticDatumKind);
					throw new ArgumentOutOfRangeException("geodeticDatumKind");
			}
		}

		/// <summary>
		/// Unlike the other mappers, an unknown height kind falls back to undefined instead of
		/// throwing, so export continues.
		/// </summary>
		private static HeightKindType ToHeightKindType(HeightKind heightKind)
		{
			switch (heightKind)
			{
				case HeightKind.Undefined: return HeightKindType.undefined;
				case HeightKind.Ellipsoidal: return HeightKindType.ellipsoidal;
				case HeightKind.Orthometric: return HeightKindType.orthometric;
				default:
					return HeightKindType.undefined;
			}
		}
	}
}
