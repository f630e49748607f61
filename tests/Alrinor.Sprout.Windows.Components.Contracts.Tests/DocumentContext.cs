/*
 * Provides an IDocumentContext whose members all return null and whose Dispose does nothing.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts.Tests
{
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// A document context with no open document, for parameters that only need one to exist.
    /// </summary>
    internal sealed class DocumentContext : IDocumentContext
    {
        /// <summary>
        /// Any code that reads one of these members gets null. Only parameters that never touch the
        /// settings, catalog, perspective, cache, resolver, selection or unit key can be built with
        /// this context.
        /// </summary>
        public ISettingGovernor<AdjustmentSettings> AdjustmentSettings => null;
        public ISettingGovernor<ClipConstraintSettings> ClipConstraintSettings => null;
        public IPersistenceCatalog Catalog => null;
        public ISettingGovernor<CoordinateSystemSettings> CoordinateSystemSettings => null;
        public ISettingGovernor<GNSSSettings> GNSSSettings => null;
        public ISettingGovernor<ImagingSettings> ImagingSettings => null;
        public IPerspective Perspective => null;
        public IQueryCache QueryCache => null;
        public ObjectReferenceResolver Resolver => null;
        public IViewModelSelectionManager SelectionManager => null;
        public string UnitConverterParameterKey => null;
        public ISettingGovernor<UnitSettings> UnitSettings => null;

        /// <summary>
        /// The context holds nothing, so disposing it any number of times has no effect.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
