using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components
{
    public abstract partial class Assembly
    {
        #region Command Execution Methods

        private static bool CanSupressDeleteFeedback(object entity)
        {
            // A cast rather than as: a non-null object that is not an IEntity throws here, while
            // null counts as suppressible.
            var metadataEntity = (IEntity)entity;
            if (metadataEntity == null)
            {
                return true;
            }

            return SuppressFeedbackDeleteTypes.Any(type => type.IsInstanceOfType(metadataEntity));
        }

        private static void UndeleteTechnicalPoint(object o)
        {
            var parameters = o as UndeleteTechnicalPointParameters;
            // Missing points or a missing document context ends the command without any operation.
            if (parameters?.TechnicalPoints == null) return;

            if (parameters.DocumentContext == null) return;

            var entities = parameters.TechnicalPoints.ToList();
            if (entities.Count == 0) return;

            TechnicalPointViewModel vm;

            // A single point is sent as one modify operation; several are batched below so they
            // are processed as one composite operation.
            if (entities.Count == 1)
            {
                vm = EntityViewModel.TryBoxEntityAware<TechnicalPointViewModel>(entities[0]);
                // Clearing the RawDataDeleted flag leaves every other point flag unchanged.
                vm.PointFlags = vm.PointFlags & ~TechnicalPointFlags.RawDataDeleted;
                vm.Commit();

                parameters.DocumentContext.Perspective.Catalog.History.Do(
                    Operation.Factory.NewModifyOperation(vm));
                return;
            }

            var operations = new List<Operation>();
            foreach (var entity in entities)
            {
                vm = EntityViewModel.TryBoxEntityAware<TechnicalPointViewModel>(entity);
                vm.PointFlags = vm.PointFlags & ~TechnicalPointFlags.RawDataDeleted;
                vm.Commit();
                operations.Add(Operation.Factory.NewModifyOperation(vm));
            }

            parameters.DocumentContext.Perspective.Catalog.History.Do(
                Operation.Factory.NewSingleOrCompositeOperation(operations));
        }

        #endregion Command Execution Methods

        public static void Initialize()
        {
            InitializeWindowManager();
            RegisterExports();
            RegisterViewModels();
            RegisterCommands();
        }

        private static void RegisterDeleteCommandsCommands()
        {
            // Only the delete-selected command is bound to the delete shortcut.
            RegisterDeleteShortcut(ProjectCommandEnforcer.CreateAndRegister(
                ApplicationCommandKeys.DeleteSelected, DeleteSelected,
                CanDeleteSelected));

            DelegateCommand.CreateAndRegister(
                ApplicationCommandKeys.Delete, Delete,
                CanDelete);

            ProjectCommandEnforcer.CreateAndRegister(
                ApplicationCommandKeys.UndeleteTechnicalPoint, UndeleteTechnicalPoint);
        }

        private static void DeleteSelected(object o)
        {
            var parameters = o as DeleteParameters;
            var documentContext = parameters == null
                ? null
                : parameters.DocumentContext;
            // Without an explicit context the command falls back to the project context, and does
            // nothing if none is available.
            if (documentContext == null && !DocumentContextManager.Value.TryGetProjectDocumentContext(out documentContext)) return;

            // Project contexts additionally require the project to be editable; other contexts
            // skip this check.
            if (documentContext is DocumentContext.ProjectDocumentContext && !IsProjectEditable()) return;

            Delete(GetSelectedDeleteParameters(documentContext));
        }

        private static IEnumerable<IEntity> GetGroupAwareEntity(object documentContext, object selectedItem)
        {
            // For a group selection with items, the whole group is resolved: a technical point
            // maps to its abstract point, and a GNSS chain expands to every chain cached for its
            // track.
            var entity = ((SelectedItem)selectedItem).SelectionExtension as GroupSelectionExtension;
            if (entity != null && entity.ItemsCount > 0)
            {
                var point = (((SelectedItem)selectedItem).Entity as ITechnicalPoint)?.AbstractPoint as IEntity;
                if (point != null)
                {
                    return new[] { point };
                }

                var chain = (((SelectedItem)selectedItem).Entity as IGNSSChain);
                if (chain != null)
                {
                    return (IEnumerable<IEntity>)((IDocumentContext)documentContext).QueryCache.GNSSTrackToGNSSChains[chain.Track];
                }
            }
            // A group selection that is neither a technical point with an abstract point nor a
            // GNSS chain falls through here, so only the selected entity itself is returned.
            return new[] { ((SelectedItem)selectedItem).Entity };
        }

        private static DeleteParameters GetSelectedDeleteParameters(object documentContext)
        {
            var selectedObjectReferences = new List<IObjectReference>();
            // The Where predicate also fills selectedObjectReferences as a side effect, so it must
            // run to completion (ToEntitySet forces it) before the reference count is read below.
            var entities = Model.MetadataProviderExtensions.ToEntitySet(((IDocumentContext)documentContext).SelectionManager.SelectedItems.Where(i =>
                {
                    var m = i.Entity;

#if OTHER_DOMAIN_VERSION
                    string id;
                    // Items that carry an id are deleted by reference rather than as entities, and
                    // are dropped from the entity set.
                    if (m.TryGetId(out id))
                    {
                        selectedObjectReferences.Add(new MetadataReference(id));
                        return false;
                    }

                    // Static items are never deleted, either by id or as entities.
                    if (m.IsStatic())
                        return false;

                    // A proxy is deleted through the id of the object that delegates to it, when
                    // one exists.
                    if (m.GetIsInstanceOfProxyType() && m.TryGetDelegatedByIdOrDefault(out id))
                    {
                        selectedObjectReferences.Add(new MetadataReference(id));
                        return false;
                    }
#endif

                    return true;
                })
                .SelectMany(o => GetGroupAwareEntity(documentContext, o))
                .Where(CanDeleteEntity));

            // Returns null when nothing is deletable, which CanDelete treats as false and Delete
            // receives as its parameter.
            if (entities.Count <= 0 && selectedObjectReferences.Count <= 0)
            {
                return null;
            }

            return new DeleteParameters(
                (IDocumentContext)documentContext, entities.Select(ObjectProvider<Entity>.TryCreate), selectedObjectReferences);
        }

        private static bool CanDelete(object obj)
        {
            var deleteParameters = obj as DeleteParameters;
            if (deleteParameters == null)
            {
                return false;
            }

            if (deleteParameters.ObjectProviders == null && deleteParameters.ObjectReferences == null)
            {
                return false;
            }

            var documentContext = deleteParameters.DocumentContext;

            if (documentContext == null && !DocumentContextManager.Value.TryGetProjectDocumentContext(out documentContext))
                return false;

            if (documentContext is DocumentContext.ProjectDocumentContext && !IsProjectEditable())
                return false;

            // Any one deletable reference is enough; entities are checked only when no reference
            // qualifies.
            if (deleteParameters.ObjectReferences != null)
            {
                var references = new List<IObjectReference>();
                references.AddRange(deleteParameters.ObjectReferences.WhereNotNull().Where(CanDeleteReference));

                if (references.Count > 0)
                {
                    return true;
                }
            }

            // Providers whose value is null are skipped, so a list of only null values yields
            // false.
            var entities = new List<IEntity>();
            if (deleteParameters.ObjectProviders != null)
            {
                entities.AddRange(
                    deleteParameters.ObjectProviders.Select(d => d.GetObject()).Where(m => m != null));
            }
            return entities.Any(CanDeleteEntity);
        }

        private static bool CanDeleteEntity(object entity)
        {
            var metadataEntity = (IEntity)entity;
            if (null == metadataEntity)
            {
                return false;
            }

            // An entity must match at least one of ValidDeleteTypes before the specific exclusions
            // below apply.
            if (!ValidDeleteTypes.Any(type => type.IsInstanceOfType(metadataEntity)))
            {
                return false;
            }

#if OTHER_DOMAIN_VERSION
            var dataSource = metadataEntity as IDataSource;
            if (dataSource != null && dataSource.TryIsSimulationDataSource())
            {
                return false;
            }
#endif

            var layer = metadataEntity as ILayer;
            // Only survey layers may be deleted.
            if ((layer != null) && (layer.LayerKind != LayerKind.Survey))
            {
                return false;
            }

            var alignment = metadataEntity as IAlignment;
            if (alignment != null && alignment.IsReadOnly())
            {
                return false;
            }

            // Transient entities are rejected; the NoThrow form keeps a failing check from
            // breaking the can-execute query.
            return (!metadataEntity.IsTransientNoThrow());
        }

        private static bool CanDeleteReference(object reference)
        {
            var objectReference = (IObjectReference)reference;
            if (null == objectReference)
            {
                return false;
            }

            if (objectReference.IsTransient)
            {
                return false;
            }

            return ValidDeleteTypes.Any(type => type.IsAssignableFrom(objectReference.LeafType));
        }

        private static bool CanDeleteSelected(object obj)
        {
            // This mirrors DeleteSelected so that the command is enabled exactly when executing it
            // would find something to delete.
            IDocumentContext documentContext = null;
            var parameters = obj as DeleteParameters;

            documentContext = parameters == null
                ? null
                : parameters.DocumentContext;

            if (documentContext == null && !DocumentContextManager.Value.TryGetProjectDocumentContext(out documentContext)) return false;

            if (documentContext is DocumentContext.ProjectDocumentContext && !IsProjectEditable())
            {
                return false;
            }

            // The selection is rebuilt on each query, so the result follows the current selection.
            return CanDelete(GetSelectedDeleteParameters(documentContext));
        }
    }
}
