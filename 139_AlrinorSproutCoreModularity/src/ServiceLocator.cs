/*
 * Wraps a MEF CompositionContainer so callers can compose objects, look up exports by type,
 * contract name and metadata, and register instances as exports. Most lookups forward straight to
 * the container. The filtered and remote lookups instead build a SproutImportDefinition that
 * carries IMetadataFilter instances, query the container with it, and rewrap each raw Export as a
 * typed Lazy. Remote lookups are filtered lookups whose filter requires the part-origin metadata
 * entry to equal PartOrigin.Remote. Every call shares the one container passed to the constructor,
 * so values added through RegisterExport or ComposeParts can be found by later lookups on the same
 * locator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
namespace Alrinor.Sprout.Core.Modularity
{
    public class ServiceLocator : IServiceLocator2, IServiceLocator
    {
        /// <summary>
        /// The single container that every composition, lookup and registration in this class reads
        /// or writes.
        /// </summary>
        private readonly CompositionContainer container;
        public ServiceLocator(CompositionContainer container)
        {
            this.container = container;
        }
        public void ComposeParts(params object[] parts)
        {
            // Adds the given objects to the container as parts, so their imports are filled and
            // their exports become visible to later lookups.
            System.ComponentModel.Composition.AttributedModelServices.ComposeParts(container, parts);
        }
        public T CreateAndCompose<T>() where T : new()
        {
            // The new() constraint guarantees a parameterless constructor. Imports are filled only
            // afterwards, so the constructor itself cannot use imported members.
            var obj = Activator.CreateInstance<T>();
            ComposeParts(obj);
            return obj;
        }
        public T CreateAndCompose<T>(Func<T> factory)
        {
            // Fails before anything is composed, so a null factory leaves the container unchanged.
            if (factory == null)
            {
                throw new ArgumentNullException("factory");
            }

            var obj = factory();
            ComposeParts(obj);
            return obj;
        }
        public Lazy<TType> GetExport<TType>()
        {
            return container.GetExport<TType>();
        }
        public Lazy<TType, TMeta> GetExport<TType, TMeta>()
        {
            return container.GetExport<TType, TMeta>();
        }
        public Lazy<TType> GetExport<TType>(string contractname)
        {
            return container.GetExport<TType>(contractname);
        }
        public Lazy<TType, TMeta> GetExport<TType, TMeta>(string contractname)
        {
            return container.GetExport<TType, TMeta>(contractname);
        }
        public IEnumerable<Type> GetExportedTypes<TType>()
        {
            // Passing null makes the overload below fall back to the default contract name for
            // TType.
            return GetExportedTypes<TType>(null);
        }
        public IEnumerable<Type> GetExportedTypes<TType>(string contractname)
        {
            // A null contract name falls back to the name MEF derives from TType.
            var cName = contractname ?? System.ComponentModel.Composition.AttributedModelServices.GetContractName(typeof(TType));
            // Matching is on contract name only, not on type identity. ZeroOrMore means that no
            // match yields an empty sequence instead of a cardinality exception.
            var iDef = new System.ComponentModel.Composition.Primitives.ImportDefinition(e => e.ContractName.Equals(cName), cName, System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, false, false);

            return container.GetExports(iDef).Select(export =>
                {
                    var exportingMember = System.ComponentModel.Composition.ReflectionModel.ReflectionModelServices.GetExportingMember(export.Definition);
                    // For a class-level export the first accessor is the exported Type itself. For
                    // an export declared on a property or method the accessor is not a Type, so
                    // the as-cast gives null and WhereNotNull drops that entry.
                    return exportingMember.GetAccessors().First() as Type;
                }).WhereNotNull();

        }
        public IEnumerable<Lazy<TType>> GetExports<TType>()
        {
            return container.GetExports<TType>();
        }
        public IEnumerable<Lazy<TType>> GetExports<TType>(string contractname)
        {
            return container.GetExports<TType>(contractname);
        }
        public IEnumerable<Lazy<TType, TMeta>> GetExports<TType, TMeta>()
        {
            return container.GetExports<TType, TMeta>();
        }
        public IEnumerable<Lazy<TType, TMeta>> GetExports<TType, TMeta>(string contractname)
        {
            return container.GetExports<TType, TMeta>(contractname);
        }
        public IEnumerable<Lazy<TType, TMeta>> GetFilteredExports<TType, TMeta>(params IMetadataFilter[] filters)
        {
            return GetFilteredExports<TType, TMeta>(null, filters);
        }

        public IEnumerable<Lazy<TType>> GetFilteredExports<TType>(params IMetadataFilter[] filters)
        {
            return GetFilteredExports<TType>(null, filters);
        }
        public IEnumerable<Lazy<TType>> GetFilteredExports<TType>(string contractName, params IMetadataFilter[] filters)
        {
            var exports = GetRawFilteredExports<TType>(contractName, filters);

            // Each wrapper reads export.Value only on first access, so creating the part stays
            // deferred. ToList runs the container query once, here. Because matching is by
            // contract name, the cast to TType can fail at Value access if the name points at an
            // export of another type.
            return exports.Select(export => new Lazy<TType>(() => (TType)export.Value)).ToList();
        }

        public IEnumerable<Lazy<TType, TMeta>> GetFilteredExports<TType, TMeta>(string contractName, params IMetadataFilter[] filters)
        {
            var exports = GetRawFilteredExports<TType>(contractName, filters);

            // The metadata view is built for every export while the list is built, but the
            // exported value itself is still read lazily.
            var metaExports = exports.Select(export => new Lazy<TType, TMeta>(() => (TType)export.Value, export.Definition.GetMetadataView<TMeta>())).ToList();

            return metaExports;
        }

        public Lazy<TType> GetRemoteExport<TType>()
        {
            // Single throws when no remote export matches and also when more than one matches.
            var exports = GetFilteredExports<TType>(new MetadataFilter(e => e.Metadata.Contains(MetadataNames.PartOriginMetadataName, PartOrigin.Remote)));

            return exports.Single();
        }

        public Lazy<TType, TMeta> GetRemoteExport<TType, TMeta>()
        {
            var exports = GetFilteredExports<TType, TMeta>(new MetadataFilter(e => e.Metadata.Contains(MetadataNames.PartOriginMetadataName, PartOrigin.Remote)));

            return exports.Single();
        }

        public Lazy<TType> GetRemoteExport<TType>(string contractname)
        {
            var metadataFilter = new MetadataFilter(e => e.Metadata.Contains(MetadataNames.PartOriginMetadataName, PartOrigin.Remote));
            var exports = GetFilteredExports<TType>(contractname, metadataFilter);

            return exports.Single();
        }

        public Lazy<TType, TMeta> GetRemoteExport<TType, TMeta>(string contractname)
        {
            var metadataFilter = new MetadataFilter(e => e.Metadata.Contains(MetadataNames.PartOriginMetadataName, PartOrigin.Remote));
            var exports = GetFilteredExports<TType, TMeta>(contractname, metadataFilter);

            return exports.Single();
        }

        /// <summary>
        /// Unlike GetRemoteExport, this returns an empty or multi-entry result as is.
        /// </summary>
        public IEnumerable<Lazy<TType>> GetRemoteExports<TType>()
        {
            var exports = GetFilteredExports<TType>(new MetadataFilter(e => e.Metadata.Contains(MetadataNames.PartOriginMetadataName, PartOrigin.Remote)));

            return exports;
        }

        public IEnumerable<Lazy<TType>> GetRemoteExports<TType>(string contractname)
        {
            var exports = GetFilteredExports<TType>(contractname, new MetadataFilter(e => e.Metadata.Contains(MetadataNames.PartOriginMetadataName, PartOrigin.Remote)));

            return exports;
        }

        public IEnumerable<Lazy<TType, TMeta>> GetRemoteExports<TType, TMeta>()
        {
            var exports = GetFilteredExports<TType, TMeta>(new MetadataFilter(e => e.Metadata.Contains(MetadataNames.PartOriginMetadataName, PartOrigin.Remote)));

            return exports;
        }

        public IEnumerable<Lazy<TType, TMeta>> GetRemoteExports<TType, TMeta>(string contractname)
        {
            var exports = GetFilteredExports<TType, TMeta>(contractname, new MetadataFilter(e => e.Metadata.Contains(MetadataNames.PartOriginMetadataName, PartOrigin.Remote)));

            return exports;
        }
        /// <summary>
        /// A null contractName registers the instance under TType's default contract name. Each
        /// call adds another export, so registering twice under one contract makes
        /// container.GetExport for that contract throw, because it then finds more than one match.
        /// </summary>
        public void RegisterExport<T>(T instance, string contractName = null)
        {
            if (contractName == null)
            {
                System.ComponentModel.Composition.AttributedModelServices.ComposeExportedValue<T>(container, instance);
            }
            else
            {
                System.ComponentModel.Composition.AttributedModelServices.ComposeExportedValue<T>(container, contractName, instance);
            }
        }
        public void SatisfyImportsOnce(object target) 
        {
            // Fills target's imports without adding target to the container as a part, unlike
            // ComposeParts, so target's exports are not registered.
            System.ComponentModel.Composition.AttributedModelServices.SatisfyImportsOnce(container, target);
        }
        private IEnumerable<System.ComponentModel.Composition.Primitives.Export> GetRawFilteredExports<TType>(string contractName, params IMetadataFilter[] filters)
        {
            var cName = contractName ?? System.ComponentModel.Composition.AttributedModelServices.GetContractName(typeof(TType));
            // The filters travel on the import definition handed to the container, alongside the
            // contract-name constraint and ZeroOrMore cardinality.
            var iDef = new SproutImportDefinition(e => e.ContractName.Equals(cName), cName, System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, false, false) { Filters = filters };

            return container.GetExports(iDef);
        }
    }
}
