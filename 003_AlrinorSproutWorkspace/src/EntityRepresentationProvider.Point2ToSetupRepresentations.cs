/*
 * Builds the label-and-image cache items shown for domain objects such as points, projections,
 * project metadata, roads, scan groups, TPS sets of angles and instrument setups.
 * GetRepresentationInternal asks GetRepresentationFactory for a factory matching the object's
 * runtime type, which resolves the most specific registered factory once and caches it, or falls
 * back to GetFallbackRepresentation. The setup and sets-of-angles label builders walk from the
 * entity through its setup and technical point to the abstract point. They record each visited
 * entity in a StringIdSet, which becomes the cache item's EntityDependencies, and
 * GetAbstractPointLabel adds to that set while producing the final text.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Workspace;

public sealed partial class EntityRepresentationProvider
{

    /// <summary>
    /// The image key is always the one for PointRole.Unknown, whatever the point is.
    /// </summary>
    private Alrinor.Sprout.Workspace.EntityRepresentationProvider.EntityRepresentationCacheItem GetPoint2Representation(
        Alrinor.Sprout.Geometry.Contracts.IPoint2 point2)
    {
        return new Alrinor.Sprout.Workspace.EntityRepresentationProvider.EntityRepresentationCacheItem
        {
            EntityRepresentation =
                new Alrinor.Sprout.Dom.Features.EntityRepresentation(GetPoint2Label(), GetImageKeyForPointRole(Alrinor.Sprout.Dom.PointRole.Unknown))
        };
    }

    private string GetProjectionLabel(
        Alrinor.Sprout.Dom.CoordinateSystems.Projections.IProjection projection) =>
        projection.Name;

    private Alrinor.Sprout.Workspace.EntityRepresentationProvider.EntityRepresentationCacheItem
        GetProjectionRepresentation(Alrinor.Sprout.Dom.CoordinateSystems.Projections.IProjection projection) =>
        new()
        {
            EntityRepresentation =
                new Alrinor.Sprout.Dom.Features.EntityRepresentation(GetProjectionLabel(projection),
                    GetImageKeyForProjection())
        };

    /// <summary>
    /// A null name yields an empty label rather than null.
    /// </summary>
    private string GetProjectMetadataLabel(Alrinor.Sprout.Dom.Project.IProjectMetadata projectMetadata) =>
        projectMetadata.Name ?? string.Empty;

    /// <summary>
    /// Only a label is supplied here; unlike the other representations, no image key is passed.
    /// </summary>
    private Alrinor.Sprout.Workspace.EntityRepresentationProvider.EntityRepresentationCacheItem
        GetProjectMetadataRepresentation(Alrinor.Sprout.Dom.Project.IProjectMetadata projectMetadata) =>
        new()
        {
            EntityRepresentation =
                new Alrinor.Sprout.Dom.Features.EntityRepresentation(GetProjectMetadataLabel(projectMetadata))
        };

    /// <summary>
    /// Resolves the factory for a runtime type: a direct dictionary hit when the type is cached,
    /// otherwise the most derived matching registration, chosen by the tuple's first item and then
    /// cached.
    /// </summary>
    private System.Func<Alrinor.Sprout.Model.IMetadataProvider, Alrinor.Sprout.Workspace.EntityRepresentationProvider.EntityRepresentationCacheItem>
        GetRepresentationFactory(Alrinor.Sprout.Model.IMetadataProvider metadataProvider)
    {
        // The key is the concrete runtime type, so only types already resolved or registered
        // exactly hit here.
        if (!representationFactories.TryGetValue(metadataProvider.GetType(), out var tuple2))
        {
            // Candidates are every registered type, class or interface, that the object is an
            // instance of.
            var candidates = representationFactories.Where(p => p.Key.IsInstanceOfType(metadataProvider)).ToHashSet();
            // Iterates over a copy so entries can be removed safely. A candidate is dropped when
            // another candidate derives from it. With registered types A and B, where B derives
            // from A, an object implementing B keeps only B.
            foreach (var t in candidates.ToHashSet())
                if (candidates.WhereNot(p => p.Key == t.Key).Any(p => t.Key.IsAssignableFrom(p.Key)))
                    candidates.Remove(t);
            // Among unrelated candidates that remain, the lowest first tuple item wins.
            var nearestRepresentationFactory = candidates.OrderBy(p => p.Value.Item1)
                .FirstOrDefault();
            // With no candidates, FirstOrDefault returns a default pair whose Value is null, so
            // the fallback factory is used with priority 0.
            tuple2 = nearestRepresentationFactory.Value ?? System.Tuple.Create(0,
                new System.Func<Alrinor.Sprout.Model.IMetadataProvider, Alrinor.Sprout.Workspace.EntityRepresentationProvider.EntityRepresentationCacheItem>(
                    GetFallbackRepresentation));
            // Caches the result under the concrete type so the next lookup skips the scan; if the
            // key is already present, TryAdd leaves the existing entry in place.
            _ = representationFactories.TryAdd(metadataProvider.GetType(), tuple2);
        }

        var func = tuple2.Item2;
        return func;
    }

    private Alrinor.Sprout.Workspace.EntityRepresentationProvider.EntityRepresentationCacheItem
        GetRepresentationInternal(Alrinor.Sprout.Model.IMetadataProvider domainObject)
    {
        // The factory is chosen by the object's runtime type and then applied to the same object.
        var representationFactory = GetRepresentationFactory(domainObject);
        var metadataProvider = domainObject;
        return representationFactory(metadataProvider);
    }

    private Alrinor.Sprout.Workspace.EntityRepresentationProvider.EntityRepresentationCacheItem
        GetRoadElementRepresentation(Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElement roadElement)
    {
        var r = new Alrinor.Sprout.Workspace.EntityRepresentationProvider.EntityRepresentationCacheItem();
        // A null or empty name falls back to the generic road-element label.
        r.EntityRepresentation = new Alrinor.Sprout.Dom.Features.EntityRepresentation(
            !string.IsNullOrEmpty(roadElement.Name) ? roadElement.Name : Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_RoadElement, Alrinor.Sprout.Workspace.Properties.Resources.RoadElementImageKey);
        return r;
    }

    private Alrinor.Sprout.Workspace.EntityRepresentationProvider.EntityRepresentationCacheItem GetRoadRepresentation(
        Alrinor.Sprout.Dom.Infrastructure.Road.IRoad road)
    {
        var r = new Alrinor.Sprout.Workspace.EntityRepresentationProvider.EntityRepresentationCacheItem();
        // Unlike road elements, an unnamed road gets the generic unknown label.
        r.EntityRepresentation = new Alrinor.Sprout.Dom.Features.EntityRepresentation(
            !string.IsNullOrEmpty(road.Name) ? road.Name : Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_Unknown, Alrinor.Sprout.Workspace.Properties.Resources.RoadImageKey);
        return r;
    }

    private string GetScanGroupLabel(Alrinor.Sprout.Dom.Scanning.IScanGroup scanGroup) => scanGroup.Name;

    private Alrinor.Sprout.Workspace.EntityRepresentationProvider.EntityRepresentationCacheItem GetScanGroupRepresentation(
        Alrinor.Sprout.Dom.Scanning.IScanGroup scanGroup) =>
        new()
        {
            EntityRepresentation = new Alrinor.Sprout.Dom.Features.EntityRepresentation(GetScanGroupLabel(scanGroup),
                GetImageKeyForScanGroup())
        };

    private string GetSetsOfAnglesLabel(
        Alrinor.Sprout.Dom.Tps.Applications.ITPSSetsOfAnglesApplication setsOfAnglesApplication,
        out Alrinor.Sprout.Utility.Collections.StringIdSet dependencies)
    {
        // Stays null when returning early, so the cache item then carries no dependencies.
        dependencies = null;
        // The cast passes null through but throws InvalidCastException if Setup() returns a
        // non-TPS setup.
        var tpsInstrumentSetup =
            (Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup)setsOfAnglesApplication.Setup();
        // Without a setup there is no point to name, so the generic unknown label is returned.
        if (tpsInstrumentSetup == null)
            return Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_Unknown;
        var technicalPoint = ((Alrinor.Sprout.Dom.ISetup)tpsInstrumentSetup).TechnicalPoint;
        var abstractPoint = technicalPoint?.AbstractPoint;
        AddDependency(ref dependencies, tpsInstrumentSetup);
        AddDependency(ref dependencies, technicalPoint);
        return GetAbstractPointLabel(abstractPoint, ref dependencies);
    }

    private string GetSetsOfAnglesObservationLabel(
        Alrinor.Sprout.Dom.Tps.Applications.ITPSSetsOfAnglesObservation tpsSetsOfAnglesObservation,
        out Alrinor.Sprout.Utility.Collections.StringIdSet dependencies)
    {
        dependencies = null;
        // Face one is preferred; face two is used only when face one is null, and if both are null
        // the label is unknown.
        var tpsMeasurement =
            (Alrinor.Sprout.Dom.Tps.ITPSMeasurement)(tpsSetsOfAnglesObservation.FaceOne ??
                                                   tpsSetsOfAnglesObservation.FaceTwo);
        if (tpsMeasurement == null)
            return Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_Unknown;
        // Each later link is null-guarded, so a missing setup or technical point still reaches
        // GetAbstractPointLabel with a null point.
        var setup = (Alrinor.Sprout.Dom.ISetup)tpsMeasurement.Source;
        Alrinor.Sprout.Dom.ITechnicalPoint technicalPoint = null;
        if (setup != null)
            technicalPoint = setup.TechnicalPoint;
        Alrinor.Sprout.Dom.IAbstractPoint abstractPoint = null;
        if (technicalPoint != null)
            abstractPoint = technicalPoint.AbstractPoint;
        // Records the entities on the path from measurement to technical point before the abstract
        // point label adds its own.
        AddDependency(ref dependencies, tpsMeasurement);
        AddDependency(ref dependencies, setup);
        AddDependency(ref dependencies, technicalPoint);
        // The observation suffix is appended to whatever point label comes back, including a
        // fallback one.
        return GetAbstractPointLabel(abstractPoint, ref dependencies) + SetsOfAnglesObservationSuffix;
    }

    private Alrinor.Sprout.Workspace.EntityRepresentationProvider.EntityRepresentationCacheItem
        GetSetsOfAnglesObservationRepresentation(
            Alrinor.Sprout.Dom.Tps.Applications.ITPSSetsOfAnglesObservation setsOfAnglesObservation)
    {
        var entityRepresentation =
            new Alrinor.Sprout.Dom.Features.EntityRepresentation(
                GetSetsOfAnglesObservationLabel(setsOfAnglesObservation,
                    out var entityDependencies));
        // Carries the dependency set produced while building the label into the cache item
        // alongside the representation.
        return new Alrinor.Sprout.Workspace.EntityRepresentationProvider.EntityRepresentationCacheItem
        {
            EntityRepresentation = entityRepresentation,
            EntityDependencies = entityDependencies
        };
    }

    private Alrinor.Sprout.Workspace.EntityRepresentationProvider.EntityRepresentationCacheItem
        GetSetsOfAnglesRepresentation(
            Alrinor.Sprout.Dom.Tps.Applications.ITPSSetsOfAnglesApplication setsOfAnglesApplication) =>
        new()
        {
            EntityRepresentation = new Alrinor.Sprout.Dom.Features.EntityRepresentation(
                GetSetsOfAnglesLabel(setsOfAnglesApplication, out var dependencies),
                GetImageKeyForTPSSetsOfAnglesApplication(setsOfAnglesApplication)),
            EntityDependencies = dependencies
        };

    private string GetSetsOfAnglesTargetLabel(
        Alrinor.Sprout.Dom.Tps.Applications.ITPSSetsOfAnglesTarget setsOfAnglesTarget,
        out Alrinor.Sprout.Utility.Collections.StringIdSet dependencies)
    {
        dependencies = null;
        // There is no early return here: a null Reduced leaves setup, technical point and abstract
        // point all null, and GetAbstractPointLabel decides the text.
        var reduced = setsOfAnglesTarget.Reduced;
        var setup = (Alrinor.Sprout.Dom.ISetup)reduced?.Source;
        Alrinor.Sprout.Dom.ITechnicalPoint technicalPoint = null;
        
        if (setup != null)
            technicalPoint = setup.TechnicalPoint;
        Alrinor.Sprout.Dom.IAbstractPoint abstractPoint = null;
        
        if (technicalPoint != null)
            abstractPoint = technicalPoint.AbstractPoint;
        AddDependency(ref dependencies, reduced);
        AddDependency(ref dependencies, setup);
        AddDependency(ref dependencies, technicalPoint);
        return GetAbstractPointLabel(abstractPoint, ref dependencies);
    }

    private Alrinor.Sprout.Workspace.EntityRepresentationProvider.EntityRepresentationCacheItem
        GetSetsOfAnglesTargetRepresentation(
            Alrinor.Sprout.Dom.Tps.Applications.ITPSSetsOfAnglesTarget sets) =>
        new()
        {
            EntityRepresentation =
                new Alrinor.Sprout.Dom.Features.EntityRepresentation(GetSetsOfAnglesTargetLabel(sets,
                    out var dependencies)),
            EntityDependencies = dependencies
        };

    /// <summary>
    /// Labels a setup by its point. Non-TPS setups stop there, while TPS setups add how they were
    /// oriented and, when known, the date.
    /// </summary>
    private string GetSetupLabel(Alrinor.Sprout.Dom.ISetup setup, out Alrinor.Sprout.Utility.Collections.StringIdSet dependencies)
    {
        dependencies = null;
        var abstractPoint = setup.AbstractPoint();
        // Only the technical point is recorded here, not the setup itself.
        AddDependency(ref dependencies, setup.TechnicalPoint);
        
        if (setup is not Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup tpsInstrumentSetup)
        {
            // GNSS setups get the bare point label. Any other non-TPS setup gets UnknownSuffix
            // appended.
            if (setup is Alrinor.Sprout.Dom.Gnss.IGNSSInstrumentSetup)
                return GetAbstractPointLabel(abstractPoint, ref dependencies);
            return GetAbstractPointLabel(abstractPoint, ref dependencies) + UnknownSuffix;
        }

        string stringByType;
        // Orientation source takes precedence over the setup application's method; only
        // Setup and TargetedSetup are shown this way.
        if (tpsInstrumentSetup.OrientationAzimuthSource == Alrinor.Sprout.Dom.Tps.OrientationAzimuthSource.Setup ||
            tpsInstrumentSetup.OrientationAzimuthSource == Alrinor.Sprout.Dom.Tps.OrientationAzimuthSource.TargetedSetup)
        {
            var orientationAzimuthSource = tpsInstrumentSetup.OrientationAzimuthSource;
            // The enum member's name is used as the resource key, looked up against the enum type
            // to get a display string.
            var str = Alrinor.Sprout.Utility.ResourceProvider.GetResourceStringByType(orientationAzimuthSource.ToString(), typeof(Alrinor.Sprout.Dom.Tps.OrientationAzimuthSource));
            stringByType = str;
        }
        else if (tpsInstrumentSetup.SetupApplication != null)
        {
            var setupMethod = tpsInstrumentSetup.SetupApplication.SetupMethod;
            // Reached only when the orientation source is neither Setup nor TargetedSetup; the
            // setup method's resource string is used in the same way.
            stringByType = Alrinor.Sprout.Utility.ResourceProvider.GetResourceStringByType(setupMethod.ToString(), typeof(Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod));
        }
        else
        {
            stringByType = Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_Unknown;
        }

        // DateTime.MinValue marks an unset time, so the date falls back from the setup to its
        // setup application to the technical point, in that order.
        var dateTime = ((Alrinor.Sprout.Dom.ISetup)tpsInstrumentSetup).DateTime;
        if (dateTime == DateTime.MinValue && tpsInstrumentSetup.SetupApplication != null)
            dateTime = tpsInstrumentSetup.SetupApplication.DateTime;
        if (dateTime == DateTime.MinValue && setup.TechnicalPoint != null)
            dateTime = setup.TechnicalPoint.DateTime;

        // For example, point label "P1" becomes "P1", then EntityLabel_Suffix, then the
        // orientation or method text.
        var empty = GetAbstractPointLabel(abstractPoint, ref dependencies) +
                    Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_Suffix + stringByType;
        
        if (dateTime != DateTime.MinValue)
        {
            // The date is formatted with the UI culture.
            var formatProvider = System.Globalization.CultureInfo.CurrentUICulture;
            // The date is wrapped in parentheses after EntityLabel_Separator, following the
            // point-and-method text.
            return empty + Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_Separator + "(" +
                   Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_OrientedDate_String(formatProvider, dateTime) +
                   ")";
        }

        // When no date was found at any of the three levels, the label ends after the method text.
        return empty;
    }

}
