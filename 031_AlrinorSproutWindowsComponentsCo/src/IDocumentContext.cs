/*
 * Bundles the services of one document: typed setting governors for adjustment, clip constraint,
 * coordinate system, GNSS, imaging and unit settings, plus the persistence catalog, perspective,
 * query cache, object reference resolver and view-model selection manager. It is IDisposable, so
 * whoever owns a context must dispose it when finished.
 */
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using System;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IDocumentContext : IDisposable
    {
        ISettingGovernor<AdjustmentSettings> AdjustmentSettings { get; }
        ISettingGovernor<ClipConstraintSettings> ClipConstraintSettings { get; }

        IPersistenceCatalog Catalog { get; }

        ISettingGovernor<CoordinateSystemSettings> CoordinateSystemSettings { get; }

        ISettingGovernor<GNSSSettings> GNSSSettings { get; }
        ISettingGovernor<ImagingSettings> ImagingSettings { get; }

        IPerspective Perspective { get; }

        IQueryCache QueryCache { get; }

        ObjectReferenceResolver Resolver { get; }

        IViewModelSelectionManager SelectionManager { get; }

        string UnitConverterParameterKey { get; }
        ISettingGovernor<UnitSettings> UnitSettings { get; }
    }
}
