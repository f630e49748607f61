/*
 * Holds the private helpers of the query cache: bookkeeping for which entity types the batch query
 * loads, the batch load itself, a single-type load, and many named views over the cached
 * collections. The batch load and the single-type load reuse the current operationUnit when one is
 * set. Otherwise each opens its own catalog read unit and disposes it before returning.
 * ProjectReference results are normalized into writable clones and then frozen before they are
 * handed out. Most other helpers return a cached property either unchanged or filtered. Several
 * build KeyValuePair sequences that map a contour, mesh, image or scan back to the object that
 * owns it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using NLog;
using Panorama = Alrinor.Sprout.Dom.Imaging.Panorama;
using Road = Alrinor.Sprout.Dom.Infrastructure.Road.Road;

namespace Alrinor.Sprout.Workspace.Cache
{
	/// <summary>
	/// Serves as the global in-memory query cache ("GIMQC").
	/// </summary>
	public sealed partial class QueryCache : IQueryCache, IObjectReferenceResolver
	{
		/// <summary>
		/// Matches the exact Type only, so a subtype or base type of a batched type does not count
		/// as already cached.
		/// </summary>
		private bool AlreadyCachedByBatchQuery(Type type)
		{
			return batchQueriedTypes.Contains(type);
		}

		private void Clear(Type type)
		{
			// Removes every batched type that is the given type or derives from it or implements
			// it. For example, Clear(typeof(Entity)) drops every Entity subtype from the batch
			// set.
			batchQueriedTypes.RemoveWhere(b => type.IsAssignableFrom(b));
		}

		/// <summary>
		/// Loads every type in batchQueriedTypes in one call and returns the results keyed by type.
		/// The whole run is timed and logged at Info level under "QueryCache.Batch".
		/// </summary>
		private IDictionary<Type, ChunkedCollection<Entity>> DoBatch()
		{
			return Diagnostics.ExecuteAndLogTime(() =>
				{
					IDictionary<Type, ChunkedCollection<Entity>> result;

					// An operation unit that is already open is reused and not disposed here. The
					// else branch owns its read unit and disposes it when the batch query returns.
					if (operationUnit != null)
					{
						result = BatchQuery(operationUnit, batchQueriedTypes);
					}
					else
					{
						using (ICatalogOperationUnit unit = catalog.BeginRead())
						{
							result = BatchQuery(unit, batchQueriedTypes);
						}
					}

					// The cache is marked loaded, and the handler is raised, only after BatchQuery
					// returns. If BatchQuery throws, isLoaded stays unchanged and no event fires.
					isLoaded = true;

					if (loadedEventHandler != null)
					{
						loadedEventHandler(this, EventArgs.Empty);
					}

					return result;
				}, "QueryCache.Batch"
				, Logger, LogLevel.Info
			);
		}

		/// <summary>
		/// Uses the same unit rule as DoBatch. A read unit opened here is disposed as soon as
		/// Query&lt;T&gt; returns, before the caller enumerates the result.
		/// </summary>
		private IEnumerable<T> QueryCore<T>() where T : Entity
		{
			if (operationUnit != null)
			{
				return Query<T>(operationUnit, true);
			}

			using (ICatalogOperationUnit unit = catalog.BeginRead())
			{
				return Query<T>(unit, true);
			}
		}

		/// <summary>
		/// Works on a clone of the provided collection. For each reference it fills in missing
		/// storage, moves the metadata timestamp forward, freezes the reference and updates its
		/// leap seconds. A read-only instance is swapped for a writable clone before it is changed,
		/// so the provided instance is never mutated.
		/// </summary>
		private IEntityCollection<ProjectReference> QueryProjectReference()
		{
			var result = new EntityCollection<ProjectReference>(this.Provide<ProjectReference>().Clone());

			var corrected = new List<ProjectReference>();
			foreach (ProjectReference projectReference in result)
			{
				ProjectReference correctProjectReference = projectReference;
				// A reference with no storage gets PersistenceCatalog.Storage.
				if (correctProjectReference.Storage == null)
				{
					if (correctProjectReference.IsReadOnly)
					{
						correctProjectReference = correctProjectReference.CreateWritableClone();
					}

					correctProjectReference.Storage = PersistenceCatalog.Storage;
				}

				DateTime lastModified = correctProjectReference.LastModified();
				// The metadata timestamp only moves forward. If the metadata says 10:00 and
				// LastModified() gives 10:05, it is set to 10:05; if it already says 10:05 or
				// later, it is left as is. Null metadata is skipped.
				if (correctProjectReference.ProjectMetadata != null && correctProjectReference.ProjectMetadata.LastModified < lastModified)
				{
					if (correctProjectReference.IsReadOnly)
					{
						correctProjectReference = correctProjectReference.CreateWritableClone();
					}

					correctProjectReference.ProjectMetadata.LastModified = lastModified;
				}

				// Every returned reference is read-only, whether it is the original or a writable
				// clone, and UpdateEphemeralLeapSeconds runs after the freeze.
				correctProjectReference.MakeReadOnly();

				correctProjectReference.UpdateEphemeralLeapSeconds();

				corrected.Add(correctProjectReference);
			}

			// Only the corrected instances are returned; the cloned collection serves just as the
			// source of the loop.
			return new EntityCollection<ProjectReference>(corrected);
		}

		/// <summary>
		/// Gathers the surfaces of every cached road. OfType&lt;Surface&gt; keeps only Surface
		/// instances and drops nulls.
		/// </summary>
		private IEnumerable<Surface> QueryRoadSurfaces()
		{
			return this.Provide<Road>()
				.SelectMany(r => r.Surfaces(this))
				.OfType<Surface>();
		}

		private IEnumerable<TechnicalPoint> QueryHorizontalTechnicalPoints()
		{
			// Returns all library technical points with no filter.
			return LibraryTechnicalPoints;
		}

		private IEnumerable<TechnicalPoint> QueryExternalNonDxfTechnicalPoints()
		{
			// Together with QuerySelectableTechnicalPoints, this splits the external technical
			// points by source format: non-DXF ones here, DXF ones there.
			return TechnicalPoints.Where(tp => tp.Type == TechnicalPointType.External && tp.SourceFormat != StandardFormat.Dxf);
		}

		private IEnumerable<KeyValuePair<IContour, CutFillMap>> QueryContourCutFillMaps()
		{
			// Cut-fill maps without a reference surface are skipped. Each contour of a reference
			// surface yields one pair with its map, so a surface with three contours gives three
			// pairs.
			return CutFillMaps
				.Where(cfm => cfm.ReferenceSurface != null)
				.SelectMany(cfm => cfm.ReferenceSurface.Contours, (cfm, c) => new KeyValuePair<IContour, CutFillMap>(c, cfm));
		}

		private IEnumerable<KeyValuePair<IContour, ComparisonMap>> QueryContourComparisonMaps()
		{
			// Same pairing as the cut-fill version, applied to comparison maps.
			return ComparisonMaps
				.Where(cfm => cfm.ReferenceSurface != null)
				.SelectMany(cfm => cfm.ReferenceSurface.Contours, (cfm, c) => new KeyValuePair<IContour, ComparisonMap>(c, cfm));
		}

		private IEnumerable<KeyValuePair<IContour, Surface>> QueryContourSurfaces()
		{
			// Surfaces whose Contours is null are skipped; every contour of the others yields one
			// pair with its surface.
			return Surfaces.Where(s => s.Contours != null).SelectMany(s => s.Contours, (s, c) => new KeyValuePair<IContour, Surface>(c, s));
		}

		private IEnumerable<KeyValuePair<IUnconstrainedMesh, Surface>> QueryMeshSurfaces()
		{
			// Yields exactly one pair per surface, keyed by its Mesh, with no filter on the mesh.
			return Surfaces.Select(s => new KeyValuePair<IUnconstrainedMesh, Surface>(s.Mesh, s));
		}

		private IEnumerable<Panorama> QueryPanoramasProviding()
		{
			return Panoramas;
		}

		private IEnumerable<Entity> QueryProviderPrecache()
		{
			// Starting from an empty Entity sequence types the chain as Entity, so technical
			// points and level line applications concatenate in that order.
			return Enumerable.Empty<Entity>().Concat(TechnicalPoints).Concat(LevelLineApplications);
		}

		private IEnumerable<StakeoutApplication> QueryResolvingContextPrecache()
		{
			return StakeoutApplications;
		}

		private IEnumerable<StakeoutApplication> QueryResolvingContextPrecacheForFullPrecache()
		{
			return StakeoutApplications;
		}

		private IEnumerable<TechnicalPoint> QuerySelectableTechnicalPoints()
		{
			// Selects the external technical points whose source format is DXF.
			return TechnicalPoints.Where(tp => tp.Type == TechnicalPointType.External && tp.SourceFormat == StandardFormat.Dxf);
		}

		private IEnumerable<TechnicalPoint> QuerySelectableLibraryTechnicalPoints()
		{
			return LibraryTechnicalPoints;
		}

		private IEnumerable<TechnicalPoint> QuerySelectablePatternTechnicalPoints()
		{
			// Requires both a pattern add-in and the External type.
			return TechnicalPoints.Where(tp => tp.PatternAddIn != null && tp.Type == TechnicalPointType.External);
		}

		private IEnumerable<TechnicalPoint> QuerySelectableLightTechnicalPoints()
		{
			// Requires a material whose rendering type is Light, on an External technical point.
			return TechnicalPoints.Where(tp => tp.Material != null && tp.Material.RenderingType == RenderingType.Light && tp.Type == TechnicalPointType.External);
		}

		private IEnumerable<LevelLineApplication> QueryWriterLevelLineApplications()
		{
			return LevelLineApplications;
		}

		private IEnumerable<FacilityPart> QueryWriterFacilityParts()
		{
			return FacilityParts;
		}

		private IEnumerable<Road> QueryWriterRoads()
		{
			return Roads;
		}

		private IEnumerable<Surface> QueryWriterLibrarySurfaces()
		{
			return LibrarySurfaces;
		}

		private IEnumerable<Image> QueryWriterImages()
		{
			return Images;
		}

		private IEnumerable<CogoApplication> QueryCollectionWriterCogoApplications()
		{
			return CogoApplications;
		}

		private IEnumerable<Road> QueryReferenceStorageWriterRoads()
		{
			return Roads;
		}

		private IEnumerable<ApplicationEntity> QuerySchemaUpdaterApplications()
		{
			return Applications;
		}

		private IEnumerable<OperationAuditLogEntry> QuerySchemaUpdaterOperationAuditLogEntries()
		{
			// Only entries whose document type equals AlrinorDocumentType are passed to the schema
			// updater.
			return operationAuditLogEntries.Where(o => o.DocumentType == OperationAuditLogEntry.AlrinorDocumentType);
		}

		private IEnumerable<CodeTable> QueryWriterCodeTables()
		{
			return CodeTables;
		}

		private IEnumerable<FreeCode> QueryWriterFreeCodes()
		{
			return FreeCodes;
		}

		private IEnumerable<MeasurementEntity> QueryWriterMeasurementEntities()
		{
			// Measurements whose role carries the Destroyed flag are left out.
			return Measurements.Where(m => m.Role.GetBitFlag(RoleFlags.Destroyed) == false);
		}

		private IEnumerable<FeatureEntity> QueryWriterFeatureEntities()
		{
			return Features;
		}

		private IEnumerable<GNSSInterval> QueryWriterGNSSIntervals()
		{
			return GNSSIntervals;
		}

		private IEnumerable<GNSSTrack> QueryWriterGNSSTracks()
		{
			return GNSSTracks;
		}

		private IEnumerable<GNSSMessageGroup> QueryWriterGNSSMessageGroups()
		{
			return GNSSMessageGroups;
		}

		private IEnumerable<GNSSMessageGroup> QueryWriterGNSSMessageGroupsWithReferenceMarking()
		{
			// Keeps only groups whose ReferenceMarkingId is null.
			return GNSSMessageGroups.Where(g => g.ReferenceMarkingId == null);
		}

		private IEnumerable<Groupable> QueryWriterGroupables()
		{
			return Groupables;
		}

		private IEnumerable<Image> QueryWriterLibraryImages()
		{
			return Images;
		}

		private IEnumerable<LevelLineApplication> QueryWriterLevelLineAppearance()
		{
			return LevelLineApplications;
		}

		private IEnumerable<LevelMeasureApplication> QueryWriterLevelMeasureAppearanceApplications()
		{
			return LevelMeasureApplications;
		}

		private IEnumerable<SetupEntity> QueryWriterSetupEntities()
		{
			return Setups;
		}

		private IEnumerable<TechnicalPoint> QueryWriterTechnicalPoints()
		{
			return TechnicalPoints;
		}

		private IEnumerable<Image> QueryWriterImagesToMakeReadonly()
		{
			return Images;
		}

		private IEnumerable<TransformationSet> QueryWriterTransformationSetsToMakeReadonly()
		{
			return TransformationSets;
		}

		private IEnumerable<Surface> QueryWriterLibrarySurfacesToMakeReadonly()
		{
			return LibrarySurfaces;
		}

		private IEnumerable<ICompositeMeasurement> QueryWriterKeysToPrepareComposites()
		{
			// Yields just the measurements that implement ICompositeMeasurement.
			return Measurements.OfType<ICompositeMeasurement>();
		}

		private IEnumerable<KeyValuePair<IGeoreferencedImage, ImageGroup>> QueryImageGroupImages()
		{
			// Only Images-type groups are used, keyed by their first item cast to
			// IGeoreferencedImage. First() throws on a group with no items, and the cast throws if
			// that item is of another type.
			return ImageGroups.Where(i => i.GroupType == ImageGroupType.Images).Select(i => new KeyValuePair<IGeoreferencedImage, ImageGroup>((IGeoreferencedImage)i.Items.First(), i));
		}

		private IEnumerable<Panorama> QueryImageGroupPanoramas()
		{
			return Panoramas;
		}

		private IEnumerable<ScanGroup> QueryImageGroupScanGroups()
		{
			return ScanGroups;
		}

		private IEnumerable<KeyValuePair<IScan, ImageGroup>> QueryScanImages()
		{
			// Every item of a Scan-type group is cast to IScan and paired with its group, so a
			// group with n items yields n pairs.
			return ImageGroups.Where(i => i.GroupType == ImageGroupType.Scan).SelectMany(i => i.Items.Select(item => new KeyValuePair<IScan, ImageGroup>((IScan)item, i)));
		}

		private IEnumerable<MeasurementEntity> QuerySyncronizerSetups()
		{
			return Measurements;
		}

		private IEnumerable<TPSMeasurement> QuerySyncronizerTpsMeasurements()
		{
			return TPSMeasurements;
		}

		private IEnumerable<TPSInstrumentMeasurement> QuerySynchronizerTpsInstrumentMeasurements()
		{
			return TPSInstrumentMeasurements;
		}

		private IEnumerable<GNSSBaseline> QuerySynchronizerGNSSBaselines()
		{
			return GNSSBaselines;
		}

		private IEnumerable<GNSSChain> QuerySynchronizerGNSSChains()
		{
			// Simulated GNSS chains are excluded.
			return GNSSChains.Where(c => c.ChainType != GNSSChainType.Simulated);
		}

		private IEnumerable<Image> QueryTargetReferenceMarkingMapper()
		{
			return Images;
		}

		private IEnumerable<Scan> QueryScanningAssociations()
		{
			return Scans;
		}

		private IEnumerable<Panorama> QueryStateMapper()
		{
			// Only panoramas that have storage are returned.
			return Panoramas.Where(p => p.Storage != null);
		}

		private IEnumerable<GNSSPlanning> QuerySyncronizerGNSSPlannings()
		{
			// Drops plannings of the RecordingTimespan type, as well as any planning with no
			// storage.
			return GNSSPlannings.Where(r => r.GnssTrackPlanningType != GnssTrackPlanningType.RecordingTimespan && r.Storage != null);
		}

		private IEnumerable<GNSSBaseline> QuerySyncronizeIntervalReferences()
		{
			return GNSSBaselines;
		}

		private IEnumerable<FacilityPart> QueryAccuracyBuilder()
		{
			return FacilityParts;
		}

		private IEnumerable<Road> QueryLoadingWarningMessageIndex()
		{
			return Roads;
		}

		private IEnumerable<CutFillMap> QueryCutFillMapsToMakeReadonly()
		{
			return CutFillMaps;
		}

		private IEnumerable<ImageGroup> QueryImageGroupsToMakeReadonly()
		{
			return ImageGroups;
		}

		private IEnumerable<GNSSBaseline> QueryGNSSBaselinesToMakeReadonly()
		{
			return GNSSBaselines;
		}

		private IEnumerable<GNSSBaseline> QueryGNSSBaselinesToMakeFreeVectorsReadonly()
		{
			return GNSSBaselines;
		}

		private IEnumerable<FeatureEntity> QueryFeatureEntitiesToMakeReadonly()
		{
			return Features;
		}

		private IEnumerable<ImageGroup> QueryImageGroupsToProcessConnections()
		{
			return ImageGroups;
		}

		private IEnumerable<ImageGroup> QueryImageGroupsToMaintainGroups()
		{
			return ImageGroups;
		}

		private IEnumerable<ImageGroup> QueryImageGroupsToResetImageGroupSynchronizationFlag()
		{
			return ImageGroups;
		}

		private IEnumerable<LevelMeasureApplication> QueryLevelMeasureApplications()
		{
			return LevelMeasureApplications;
		}
	}
}
