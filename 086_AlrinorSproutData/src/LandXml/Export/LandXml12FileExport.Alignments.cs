using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.Export
{
	using Alrinor.Sprout.Dom.Imaging;
	using Alrinor.Sprout.Dom.Infrastructure;
	using Alrinor.Sprout.Dom.Infrastructure.Road;
	using Alrinor.Sprout.Dom.Stakeout.Applications;

	internal partial class LandXml12FileExport : LandXmlFileExport
	{
		protected static DocFileRef ToDocFileRef(IImage image)
		{
			var docFileRef = new DocFileRef();
			// An image without a location gives no file reference; the name is the location
			// itself, while a panorama uses its own name.
#if OTHER_DOMAIN_VERSION
			if (string.IsNullOrEmpty(GetLocation(image)))
			{
				// ReSharper disable once ReturnNull
				return null;
			}
#endif

#if OTHER_DOMAIN_VERSION
			docFileRef.name = GetLocation(image);
#endif
#if OTHER_DOMAIN_VERSION
			docFileRef.location = nameof(LandXml12);
#endif
			return docFileRef;
		}

		protected static DocFileRef ToDocFileRef(IPanorama panorama)
		{
			var docFileRef = new DocFileRef();
#if OTHER_DOMAIN_VERSION
			if (string.IsNullOrEmpty(GetLocation(panorama)))
			{
				// ReSharper disable once ReturnNull
				return null;
			}
#endif

			docFileRef.name = panorama.Name;
#if OTHER_DOMAIN_VERSION
			docFileRef.location = nameof(LandXml12);
#endif
			return docFileRef;
		}

		/// <summary>
		/// Kinds other than downhill and uphill have no cross slope type and give null.
		/// </summary>
		protected static string ToCrossSlopeType(SurfaceGradeKind surfaceGradeKind)
		{
			// ReSharper disable once ReturnNull
			return surfaceGradeKind == SurfaceGradeKind.Downhill ? "negative" : surfaceGradeKind == SurfaceGradeKind.Uphill ? "positive" : null;
		}

		protected static string ToRoadRunnerCenterlineType(SegmentKind segmentKind)
		{
			var type = (int)segmentKind;
			// Only segment kinds with values 1 to 20 are written, as their numeric value; anything
			// else gives null so the attribute is left out.
			if (type < 1 || type > 20)
			{
				// ReSharper disable once ReturnNull
				return null;
			}

			return type.ToString(CultureInfo.InvariantCulture);
		}

		protected static string ToRoadRunnerOffSetDirectionKind(OffsetDirectionKind offsetDirectionMethod)
		{
			// The initial value is never written, because the default branch returns before it can
			// be used.
			var offset = -1;
			switch (offsetDirectionMethod)
			{
				case OffsetDirectionKind.Radial:
					offset = 0;
					break;
				case OffsetDirectionKind.Vertical:
					offset = 1;
					break;
				default:
					// ReSharper disable once ReturnNull
					return null;
			}

			return offset.ToString(CultureInfo.InvariantCulture);
		}

		protected static string ToRoadRunnerSlopeType(SlopeAndDirectionKind slopeAndDirectionKind)
		{
			int offset;
			switch (slopeAndDirectionKind)
			{
				case SlopeAndDirectionKind.Flat:
					offset = 0;
					break;
				case SlopeAndDirectionKind.GradeFalling:
					offset = 1;
					break;
				case SlopeAndDirectionKind.GradeRising:
					offset = 2;
					break;
				case SlopeAndDirectionKind.Left:
					offset = 3;
					break;
				default:
					// ReSharper disable once ReturnNull
					return null;
			}

			return offset.ToString(CultureInfo.InvariantCulture);
		}

		protected Dictionary<string, string> AlignmentNames => this.dbl;

		protected Utility.Collections.IdentitySet<IAlignment> ProcessedAlignments => this.dbm;

		/// <summary>
		/// A collection of created road names.
		/// </summary>
		protected Dictionary<string, string> RoadNames => this.dbn;

		protected virtual Alignments CreateAlignments(bool createRoadRunnerFeatures)
		{
			// The filter compares runtime types with the IRoad interface type, which no object's
			// runtime type can equal, so it keeps every filtered alignment, including road
			// centerlines and located-by alignments.
			var landXmlAlignments = CreateAlignments(this.GetFilteredAlignments().Where(i => i.GetType() != typeof(IRoad)), createRoadRunnerFeatures);
			if (landXmlAlignments == null)
			{
				return null;
			}

			var roadNames = new HashSet<string>(this.RoadNames.Values);
			// The group is named after the project, with a number appended when that name is
			// already taken by a road, so the alignment group never shares a name with a road
			// group.
#if OTHER_DOMAIN_VERSION
			landXmlAlignments.name = Utility.NumberedNameBuilder.AppendNumberIfNameExits(GetProjectName(this.DataContext.DataSource), roadNames);
#endif

			return landXmlAlignments;
		}

		protected virtual List<Alignments> CreateLandXmlAlignments(bool createRoadRunnerFeatures)
		{
			var landXmlAlignments = new List<Alignments>();

			// ReSharper disable once InvertIf
			if (Options.IncludeInfrastructures)
			{
				var roads = CreateRoads(createRoadRunnerFeatures);
				if (roads != null)
				{
					landXmlAlignments.AddRange(roads.Where(n => n != null));
				}
			}

			// ReSharper disable once InvertIf
			if (Options.IncludeAlignments)
			{
				var alignments = CreateAlignments(createRoadRunnerFeatures);
				// An empty alignment group is left out of the export rather than written as an
				// empty element.
				if (alignments != null && alignments.Alignment.Length > 0)
				{
					landXmlAlignments.Add(alignments);
				}
			}

			return landXmlAlignments;
		}

		protected virtual IEnumerable<Alignments> CreateRoads(bool createRoadRunnerFeatures)
		{
			var roads = this.DataContext.GetFiltered(this.DataContext.QueryCache.Roads);
			var landXmlAlignments = new List<Alignments>();
			foreach (var road in roads)
			{
				GetExportableObjects(road, out var exportableAlignments, out var exportableRoadElements);
#if OTHER_DOMAIN_VERSION
				landXmlAlignments.AddIfNotNull(CreateAlignments(road, exportableAlignments, exportableRoadElements, createRoadRunnerFeatures));
#endif

				foreach (var surfaceId in road.Surfaces)
				{
					var surface = this.DataContext.QueryCache.LibrarySurfaces.Find(surfaceId);
					// A library surface shared by several roads is written only once, keyed by its
					// id in the processed surfaces.
					if (surface != null && !this.ProcessedSurfaces.ContainsKey(surface.Id))
					{
						CreateSurface(surface, true);
					}
				}

				if (Options.IncludeMaterialSurfaces)
				{
#if OTHER_DOMAIN_VERSION
					foreach (var element in exportableRoadElements.Where(e => e.MaterialSurface != null))
					{
						// ReSharper disable once PossibleUnintendedReferenceComparison
						var surface = element.Surface(this.DataContext.Resolver);
						if (surface == null)
						{
							continue;
						}

						var landXmlSurface = new Surface
						{
							name = surface.FeatureId,
							Items = new List<object>
										{
											CreateSurfaceDefinition(surface.Shape)
										}.WhereNotNull().ToArray()
						};

						// Material surfaces are registered under the road element id, not the
						// surface id, and only when a surface definition could be built from the
						// shape.
						if (landXmlSurface.Items.Length > 0)
						{
							this.ProcessedSurfaces.Add(element.Id, landXmlSurface);
						}
					}
#endif
				}
			}

			return landXmlAlignments;
		}

		protected void GetExportableObjects(
			IRoad road,
			out Model.EntitySet<IAlignment> exportableAlignments,
			out List<IRoadElement> exportableRoadElements)
		{
			// Without a reference filter the whole road is exported; otherwise only the road
			// elements whose per-index object reference passes the filter are kept.
#if OTHER_DOMAIN_VERSION
			var exportRoad = this.DataContext.ObjectReferenceFilter != null ? this.DataContext.ObjectReferenceFilter(road) : true;
#endif

			exportableAlignments = new Model.EntitySet<IAlignment>();
			exportableRoadElements = [];

#if OTHER_DOMAIN_VERSION
			if (exportRoad)
			{
#if OTHER_DOMAIN_VERSION
				exportableAlignments.AddRange(road.Alignments);
#endif
#if OTHER_DOMAIN_VERSION
				exportableAlignments.AddRange(road.StringLines);
#endif
				exportableRoadElements.AddRange(road.RoadElements);
				return;
			}
#endif

			for (var i = 0; i < road.RoadElements.Count; i++)
			{
				// This cast assumes every road reaching this branch is the concrete Road type; any
				// other IRoad implementation throws here.
#if OTHER_DOMAIN_VERSION
				var objectReference = ((Road)road).CreateObjectReference(i);
#endif
#if OTHER_DOMAIN_VERSION
				if (this.DataContext.ObjectReferenceFilter(objectReference))
				{
					var roadElement = road.RoadElements[i];
					exportableRoadElements.Add(roadElement);
					// Each kept element brings its locating alignment and any alignment features
					// of its components, so the elements can still refer to them.
					exportableAlignments.Add(roadElement.LocatedBy);
#if OTHER_DOMAIN_VERSION
					exportableAlignments.AddRange(roadElement.Components.Select(component => component.Feature).OfType<IAlignment>());
#endif
				}
#endif
			}
		}

		protected IEnumerable<IAlignment> GetFilteredAlignments()
		{
			// An identity set keeps an alignment reached both directly and through a road from
			// being exported twice.
			var alignments = new Utility.Collections.IdentitySet<IAlignment>();

#if OTHER_DOMAIN_VERSION
			alignments.AddRange(this.DataContext.GetFiltered(this.DataContext.QueryCache.Alignments.Concat(this.DataContext.QueryCache.StringLines)).WhereNotNull());
#endif

			foreach (var road in this.DataContext.GetFiltered(this.DataContext.QueryCache.Roads))
			{
#if OTHER_DOMAIN_VERSION
				alignments.AddIfNotNull(road.Centerline);
#endif
				foreach (var element in road.RoadElements.Where(e => e.LocatedBy != null))
				{
					alignments.Add(element.LocatedBy);
				}
			}

			return alignments;
		}
	}
}
