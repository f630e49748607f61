/*
 * Wraps another MEF ExportProvider and adds metadata filtering and conflict resolution to its
 * exports. For each import, GetFilters collects IMetadataFilter objects, either from a
 * SproutImportDefinition or from attributes on the importing property or field, and GetExportsCore
 * runs the inner provider's exports through them in order. For ExactlyOne imports that still have
 * several candidates, the ConflictResolutionStrategies chain tries to narrow them to one. Change
 * events from the inner provider are re-raised as this provider's own, Dispose unhooks them, and
 * after Dispose GetExportsCore throws ObjectDisposedException.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;
using System.Globalization;
using System.Reflection;
using System;
using NLog;

namespace Alrinor.Sprout.Core.Modularity
{
    /// <summary>
    /// Handles the MEF Export operations.
    /// </summary>
    public class SproutExportProvider : ExportProvider, IDisposable
    {
        #region Private Properties
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Source of every export this provider returns; its change events are subscribed in the
        /// constructor.
        /// </summary>
        private readonly ExportProvider innerProvider;
        /// <summary>
        /// Set once by Dispose and checked by ThrowIfDisposed.
        /// </summary>
        private bool disposed;
        #endregion

        #region Constructors

        public SproutExportProvider(ExportProvider innerProvider)
        {
            {
                this.innerProvider = innerProvider;
                // The collection is public, so callers can add strategies; they run in insertion
                // order, each receiving the previous one's output.
                this.ConflictResolutionStrategies = new List<IConflictResolutionStrategy>();
                this.ConflictResolutionStrategies.Add(new LatestVersionConflictResolutionStrategy());

                // Forwarding lets consumers of this provider see recomposition in the inner
                // provider; Dispose removes both handlers.
                this.innerProvider.ExportsChanging += this.OnExportChangingInternal;
                this.innerProvider.ExportsChanged += this.OnExportChangedInternal;
            }
        }

        #endregion

        #region Public Properties
        public ICollection<IConflictResolutionStrategy> ConflictResolutionStrategies { get; private set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Disposes any resources that require such an operation.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Safe to call repeatedly; the event handlers are only detached when cleanupManaged is
        /// true.
        /// </summary>
        protected virtual void Dispose(bool cleanupManaged)
        {
            if (this.disposed)
            {
                return;
            }

            if (cleanupManaged)
            {
                this.innerProvider.ExportsChanged -= this.OnExportChangedInternal;
                this.innerProvider.ExportsChanging -= this.OnExportChangingInternal;
            }

            this.disposed = true;
        }

        protected override IEnumerable<Export> GetExportsCore(ImportDefinition definition, AtomicComposition atomicComposition)
        {
            this.ThrowIfDisposed();

            if (definition == null)
            {
                throw new ArgumentNullException("definition");
            }

            // Materialised once because the filters are read in several branches below.
            var filters = GetFilters(definition).ToList();

            if (definition.Cardinality == ImportCardinality.ExactlyOne)
            {
                IEnumerable<Export> exports;

                // TryGetExports fails when the inner provider cannot supply exactly one export,
                // for example when three implementations match. The import is then reissued as
                // ZeroOrMore, non-prerequisite, so all three come back and can be filtered and
                // resolved here.
                if (!this.innerProvider.TryGetExports(definition, atomicComposition, out exports))
                {
                    var oldDefinition = definition;
                    var newDefinition = new ImportDefinition(oldDefinition.Constraint, oldDefinition.ContractName, ImportCardinality.ZeroOrMore, oldDefinition.IsRecomposable, false);

                    exports = this.innerProvider.GetExports(newDefinition, atomicComposition);
                }

                // Each filter receives the previous filter's result, so an export must pass every
                // filter to survive.
                var selectedExports = filters.Aggregate(
                    exports, (current, f) =>
                            f.GetFiltered(current)).ToList();

                // Zero or one survivor skips resolution and is returned unchanged.
                if (selectedExports.Count > 1)
                {
                    if (Logger.IsDebugEnabled)
                    {
                        var matches = selectedExports.Select(f =>
                        {
                            // For a type-level export the first accessor is the Type; other
                            // exporting members are listed as an empty string.
                            var exportingType = ReflectionModelServices.GetExportingMember(f.Definition).GetAccessors().First() as Type;
                            return exportingType == null ? string.Empty : exportingType.FullName;
                        });
                        Logger.Debug(CultureInfo.InvariantCulture, "Contract {0} was retrieved with Filters {1} and {3} import candidates were found. Prioritization of one of the candidates will be attempted. Candidates found were: {2}", definition.ContractName, Alrinor.Sprout.Utility.Diagnostics.ToString(filters.Select(f => f.GetType().FullName)), Alrinor.Sprout.Utility.Diagnostics.ToString(matches));
                    }
                    //We found more than one export matching the specified criteria (possibly
                    //coming from different assemblies. We will attempt to identify the best match.
                    var winningExport =
                        ConflictResolutionStrategies.Aggregate(
                            selectedExports.AsEnumerable(),
                            (current, c) => c.Resolve(current, null));

                    var winningExportList = winningExport.ToList();

                    // Only a single winner is returned; otherwise a fatal entry is logged and
                    // every filtered candidate is returned, leaving the ambiguity to the caller.
                    if (winningExportList.Count == 1)
                    {
                        if(Logger.IsDebugEnabled)
                        {
                            var allSubclassesForExport = ReflectionModelServices.GetExportingMember(winningExportList[0].Definition).GetAccessors().First() as Type;
                            if (allSubclassesForExport != null)
                            {
                                Logger.Debug(CultureInfo.InvariantCulture, "The {0} export was resolved by CoruJant and will be returned", allSubclassesForExport.FullName);
                            }
                        }
                        return winningExportList;
                    }
                    else
                    {
                        Logger.Fatal(CultureInfo.InvariantCulture, "Unable to solve export conflict.");
                    }
                }

                return selectedExports;
            }

            // For ZeroOrOne and ZeroOrMore imports no conflict resolution happens; with no filters
            // the inner results pass straight through.
            if (!filters.Any())
            {
                return this.innerProvider.GetExports(
                    definition,
                    atomicComposition);
            }

            var exports2 = this.innerProvider.GetExports(definition, atomicComposition);

            return filters.Aggregate(
                exports2, (current, f) =>
                            f.GetFiltered(current));
        }

        /// <summary>
        /// Returns a SproutImportDefinition's own Filters, or empty when they are null. It returns
        /// no filters for a plain ImportDefinition, an OptimizingImportDefinition, or a constructor
        /// parameter import. Otherwise it reads IMetadataFilter attributes from the importing
        /// member.
        /// </summary>
        private static IEnumerable<IMetadataFilter> GetFilters(object definition)
        {
            var definitionType = definition.GetType();

            var sproutImportDefinition = definition as SproutImportDefinition;

            if (sproutImportDefinition != null)
            {
                return sproutImportDefinition.Filters ?? Enumerable.Empty<IMetadataFilter>();
            }

            try
            {
                if (definitionType == typeof(ImportDefinition) ||
                    definitionType == typeof(OptimizingImportDefinition) ||
                    ReflectionModelServices.IsImportingParameter((ImportDefinition)definition))
                {
                    return Enumerable.Empty<IMetadataFilter>();
                }
            }
            catch (ArgumentException ex)
            {
                // ReflectionModelServices throws ArgumentException for definitions it did not
                // create; such imports are served without filters instead of failing.
                Logger.Warn(ex, "Failed to check if import definition {0} is of type 'ImportDefinition'. Filters will not be applied to this import.", new object[] { definitionType.FullName });
                return Enumerable.Empty<IMetadataFilter>();
            }

            var member = ReflectionModelServices.GetImportingMember((ImportDefinition)definition);

            ICustomAttributeProvider infoProvider;

            if (member.MemberType == System.Reflection.MemberTypes.Property)
            {
                var prop = member.GetAccessors().First();
                // For example, the accessor "set_Logger" becomes "Logger", which is then looked up
                // with every binding flag so private and static properties are found.
                var item = prop.Name.Substring(4); //Strips set_ or get_ from the property name
                infoProvider = prop.DeclaringType.GetProperty(item, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            }
            else
            {
                // For a field import the first accessor is the field itself, which carries the
                // attributes.
                infoProvider = member.GetAccessors().First();
            }


            // Inherited attributes are ignored, so only filters declared directly on this member
            // apply.
            return infoProvider.GetCustomAttributes(typeof(IMetadataFilter), false).Cast<IMetadataFilter>();
        }

        /// <summary>
        /// Re-raising through OnExportsChanged reports the change as coming from this provider.
        /// </summary>
        private void OnExportChangedInternal(object sender, ExportsChangeEventArgs e)
        {
            this.OnExportsChanged(e);
        }

        private void OnExportChangingInternal(object sender, ExportsChangeEventArgs e)
        {
            this.OnExportsChanging(e);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Only GetExportsCore checks this, so a disposed provider still exposes its strategies
        /// collection.
        /// </summary>
        private void ThrowIfDisposed()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }

        #endregion
    }
}
