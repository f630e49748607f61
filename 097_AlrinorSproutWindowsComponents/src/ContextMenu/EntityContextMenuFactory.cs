namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Styles;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;
    using Telerik.Windows.Controls;
    using Alrinor.Sprout.Geometry.Shapes;

    /// <summary>
    ///     Provides a means to build a context menu using instances of <see cref="Entity" />, <see cref="ContextMenuItemViewModel" />
    /// and <see cref="Entity" /> instances. The entities are sorted into a sub-menu according purely to entity type. Only entities that have custom
    /// context menu items will have the a custom sub-menu.
    /// </summary>
    public sealed partial class EntityContextMenuFactory
    {
        /// <summary>
        ///     Gets the default maximum number of entities included in sub menus.
        /// </summary>
        public const int DefaultMaxEntitySubmenus = 10;

        /// <summary>
        ///     Gets the types that should never create a sub menu, but live directly on the context menu (when there are
        /// less than the default maximum).
        /// </summary>
        public static readonly HashSet<Type> ForceMultiContextMenuTypes = new HashSet<Type> { typeof(Arc) };

        /// <summary>
        ///     The command that is used when an supplied/included entity doesn't provide a valid command.
        /// </summary>
        private static readonly ICommand DisabledCommand;

        /// <summary>
        ///     The document context.
        /// </summary>
        private readonly IDocumentContext documentContext;

        /// <summary>
        ///     The collection of menu items held by the factory (that will be added to the context menu when calling <see cref="Build" />).
        /// </summary>
        private readonly List<MenuItem> items = new List<MenuItem>();

        /// <summary>
        ///     The ray picked with the mouse, where the context menu is to be displayed.
        /// </summary>
        private readonly Ray3? pickRay;

        /// <summary>
        ///     The style for <see cref="RadMenuItem" />.
        /// </summary>
        private readonly Style radMenuItemStyle;

        /// <summary>
        ///     Indicates if the context menu is for a multi-edit operation
        /// </summary>
        private bool isMultiEdit;

        /// <summary>
        ///     The maximum number of items to add to the menu (sub-menu items are counted individually as well, as in they count towards the limit too)
        /// and in the case of entities the maximum count is applied to each consolidated sub-menu (so you may end up with many children per menu item).
        /// </summary>
        private int maxItems = DefaultMaxEntitySubmenus;

        /// <summary>
        ///     Used to create context menu items for a type that de-references to something we do not know about (or deal with).
        /// </summary>
        private Dictionary<Type, Func<MenuItem, Ray3?, NodeViewModel<ContextMenuItemViewModel>>> contextMenuFactories;

        /// <summary>
        ///     Used to create context menu items for the given collection of items, some of which may share the same type.
        /// </summary>
        private Dictionary<Type, Func<IEnumerable<MenuItem>, NodeViewModel<ContextMenuItemViewModel>>> contextMenuMultiFactories;

        /// <summary>
        ///     Initializes a new instance of the <see cref="EntityContextMenuFactory" /> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="pickRay">The ray picked with the mouse, where the context menu is to be displayed.</param>
        private EntityContextMenuFactory(IDocumentContext documentContext, Ray3? pickRay)
        {
            // documentContext may be null, as with Create(). In that case every entity-related Add
            // and IncludeLinkedEntities throws InvalidOperationException, and only plain command
            // view-models can be added.
            this.documentContext = documentContext;
            this.pickRay = pickRay;

            // Initialize entity formatting data structures.
            this.IntializeFactories();

            // A style is required. When the provider lacks it, construction fails, so
            // radMenuItemStyle is non-null on every instance that exists.
            if (!ServiceProvider.Current.GetExport<IStyleProvider>().Value.TryGetStyle("RadMenuItemStyle", out this.radMenuItemStyle))
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        ///     Gets a value indicating whether the factory currently contains any items that yield viewmodels.
        /// </summary>
        public bool HasItems
        {
            get
            {
                // This quick exit skips building view-models when nothing was added. Items that
                // exist may still yield no view-models, so the full check follows.
                if (this.items.Count <= 0)
                {
                    return false;
                }

                return this.AnyViewModels();
            }
        }

        /// <summary>
        ///     Implicit conversion to <see cref="NodeViewModelList" />.
        /// </summary>
        /// <param name="entityContextMenuFactory">The entity context menu factory.</param>
        /// <returns>The <see cref="NodeViewModelList" />.</returns>
        public static implicit operator NodeViewModelList(EntityContextMenuFactory entityContextMenuFactory)
        {
            // Each conversion rebuilds the view-models from the current items. Converting a null
            // factory throws NullReferenceException.
            return entityContextMenuFactory.BuildViewModels();
        }

        /// <summary>
        ///     Creates a new instance of <see cref="EntityContextMenuFactory" />.
        /// </summary>
        /// <returns>A new instance of <see cref="EntityContextMenuFactory" />.</returns>
        public static EntityContextMenuFactory Create()
        {
            return Create(null, null);
        }

        /// <summary>
        ///     Creates a new instance of <see cref="EntityContextMenuFactory" />.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <returns>A new instance of <see cref="EntityContextMenuFactory" />.</returns>
        public static EntityContextMenuFactory Create(IDocumentContext documentContext)
        {
            return Create(documentContext, null);
        }

        /// <summary>
        ///     Creates a new instance of <see cref="EntityContextMenuFactory" />.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="pickRay">The ray picked with the mouse, where the context menu is to be displayed.</param>
        /// <returns>A new instance of <see cref="EntityContextMenuFactory" />.</returns>
        public static EntityContextMenuFactory Create(IDocumentContext documentContext, Ray3? pickRay)
        {
            return new EntityContextMenuFactory(documentContext, pickRay);
        }

        /// <summary>
        ///     Adds the specified action.
        /// </summary>
        /// <param name="contextMenuItemViewModel">The action.</param>
        /// <returns>The factory.</returns>
        public EntityContextMenuFactory Add(ContextMenuItemViewModel contextMenuItemViewModel)
        {
            if (contextMenuItemViewModel == null)
            {
                throw new ArgumentNullException("contextMenuItemViewModel");
            }

            this.items.Add(new MenuItem
                                {
                                    ContextMenuItemViewModel = contextMenuItemViewModel
                                });

            return this;
        }

        /// <summary>
        ///     Adds the specified action.
        /// </summary>
        /// <param name="contextMenuItemViewModel">The action.</param>
        /// <param name="subItems">The subItems.</param>
        /// <returns>The factory.</returns>
        public EntityContextMenuFactory Add(ContextMenuItemViewModel contextMenuItemViewModel, IEnumerable<ContextMenuItemViewModel> subItems)
        {
            if (contextMenuItemViewModel == null)
            {
                throw new ArgumentNullException("contextMenuItemViewModel");
            }

            // An empty sequence is rejected just like null, so a command added through this
            // overload always has at least one child. Callers with optional children should use
            // the single-argument Add.
            if (subItems == null || !subItems.Any())
            {
                throw new ArgumentNullException("subItems");
            }

            this.items.Add(new MenuItem
                                {
                                    ContextMenuItemViewModel = contextMenuItemViewModel,
                                    Children = subItems.ToArray()
                                });

            return this;
        }

        /// <summary>
        ///     Adds the specified <see cref="ContextMenuItemViewModel" />s.
        /// </summary>
        /// <param name="contextMenuItemViewModels">The action.</param>
        /// <returns>The factory.</returns>
        public EntityContextMenuFactory Add(IEnumerable<ContextMenuItemViewModel> contextMenuItemViewModels)
        {
            if (contextMenuItemViewModels == null)
            {
                throw new ArgumentNullException("contextMenuItemViewModels");
            }

            // Null view-models in the sequence are skipped, unlike the single-item Add, which
            // throws on null.
            this.items.AddRange(contextMenuItemViewModels.WhereNotNull().Select(vm => new MenuItem
                                                                                                {
                                                                                                    ContextMenuItemViewModel = vm
                                                                                                }));

            return this;
        }

        /// <summary>
        ///     Adds the specified <see cref="IObjectReference" />. The reference must resolve to an entity within the document context.
        /// </summary>
        /// <param name="objectReference">The entity <see cref="IObjectReference" />.</param>
        /// <returns>The factory.</returns>
        public EntityContextMenuFactory Add(IObjectReference objectReference)
        {
            if (objectReference == null)
            {
                throw new ArgumentNullException("objectReference");
            }

            if (this.documentContext == null)
            {
                throw new InvalidOperationException(Strings.EntityContextMenuFactory_NullDocumentContext);
            }

            // The reference has to resolve to an entity, or ArgumentException is thrown. Unlike
            // the IEnumerable overload, this one does not filter by perspective and does not apply
            // maxItems.
            var metadataProvider = objectReference.TryGetObject(this.documentContext.Resolver);
            if (metadataProvider == null)
            {
                throw new ArgumentException(Strings.EntityContextMenuFactory_UnexpectedType, "objectReference");
            }

            this.items.Add(new MenuItem
                                {
                                    MetadataProvider = metadataProvider,
                                    ObjectReference = objectReference
                                });

            return this;
        }

        /// <summary>
        ///     Adds the specified entities.
        /// </summary>
        /// <param name="objectReferences">The objectReferences.</param>
        /// <returns>The factory.</returns>
        public EntityContextMenuFactory Add(IEnumerable<IObjectReference> objectReferences)
        {
            if (objectReferences == null)
            {
                throw new ArgumentNullException("objectReferences");
            }

            if (this.documentContext == null)
            {
                throw new InvalidOperationException(Strings.EntityContextMenuFactory_NullDocumentContext);
            }

            var perspective = this.documentContext.Perspective;
            if (perspective != null)
            {
                // Keyed by identity so that two distinct entities which compare equal still keep
                // their own object reference. If one reference resolves to an entity already seen,
                // that entity is kept once, with its first reference.
                var references = new IdentityDictionary<IMetadataProvider, IObjectReference>();
                var filteredEntities = new List<IMetadataProvider>();
                foreach (var reference in objectReferences)
                {
                    var metadataProvider = this.documentContext.Resolver.Find<IMetadataProvider>(reference);
                    if (metadataProvider != null && !references.ContainsKey(metadataProvider))
                    {
                        filteredEntities.Add(metadataProvider);
                        references.Add(metadataProvider, reference);
                    }
                }

                // Entities with no perspective are dropped entirely, and the cap applies after the
                // perspective filters and orders the list, so the first maxItems in perspective
                // order survive. The lookup by entity relies on FilterAndOrderEntities returning
                // the same instances it was given, because references is keyed by identity rather
                // than equality.
                this.items.AddRange(perspective.FilterAndOrderEntities(filteredEntities)
                                               .Take(this.maxItems)
                                               .Select(entity => new MenuItem
                                                                        {
                                                                            MetadataProvider = entity,
                                                                            ObjectReference = references[entity]
                                                                        }));
            }

            return this;
        }

        /// <summary>
        ///     Adds the specified action.
        /// </summary>
        /// <param name="metadataProvider">The <see cref="IMetadataProvider" />.</param>
        /// <returns>The factory.</returns>
        public EntityContextMenuFactory Add(IMetadataProvider metadataProvider)
        {
            if (metadataProvider == null)
            {
                throw new ArgumentNullException("metadataProvider");
            }

            // This overload needs no document context and bypasses perspective filtering and the
            // maxItems cap, unlike the IEnumerable overload.
            this.items.Add(new MenuItem
                                {
                                    MetadataProvider = metadataProvider
                                });

            return this;
        }

        /// <summary>
        ///     Adds the specified entities.
        /// </summary>
        /// <param name="metadataProviders">The entities.</param>
        /// <returns>The factory.</returns>
        public EntityContextMenuFactory Add(IEnumerable<IMetadataProvider> metadataProviders)
        {
            if (metadataProviders == null)
            {
                throw new ArgumentNullException("metadataProviders");
            }

            if (this.documentContext == null)
            {
                throw new InvalidOperationException(Strings.EntityContextMenuFactory_NullDocumentContext);
            }

            var perspective = this.documentContext.Perspective;
            if (perspective != null)
            {
                // A null perspective means nothing is added, with no error. Each call takes at
                // most maxItems entities, so two calls can add up to twice maxItems.
                this.items.AddRange(perspective.FilterAndOrderEntities(metadataProviders)
                                               .Take(this.maxItems)
                                               .Select(entity => new MenuItem
                                                                        {
                                                                            MetadataProvider = entity
                                                                        }));
            }

            return this;
        }

        /// <summary>
        ///     Adds the specified <see cref="IDomainItemViewModel" />, using its entity, its context or, failing those, the
        /// domain object of its resolvable object reference.
        /// </summary>
        /// <param name="domainItemViewModel">The domainItemViewModel.</param>
        /// <returns>The factory.</returns>
        public EntityContextMenuFactory Add(IDomainItemViewModel domainItemViewModel)
        {
            if (domainItemViewModel == null)
            {
                throw new ArgumentNullException("domainItemViewModel");
            }

            // Entity is preferred over Context, and Context over the object reference. When all
            // three are null, nothing is added and no error is raised.
            if (domainItemViewModel.Entity != null)
            {
                this.items.Add(new MenuItem
                                    {
                                        MetadataProvider = domainItemViewModel.Entity,
                                        DomainItemViewModel = domainItemViewModel
                                    });
            }
            else if (domainItemViewModel.Root != null)
            {
                this.items.Add(new MenuItem
                                    {
                                        MetadataProvider = domainItemViewModel.Root,
                                        DomainItemViewModel = domainItemViewModel
                                    });
            }
            else if (domainItemViewModel.ERef != null)
            {
                if (this.documentContext == null)
                {
                    throw new InvalidOperationException(Strings.EntityContextMenuFactory_NullDocumentContext);
                }

                var metadataProvider = domainItemViewModel.ERef.TryGetObject(this.documentContext.Resolver);
                if (metadataProvider == null)
                {
                    throw new ArgumentException(Strings.EntityContextMenuFactory_UnexpectedType, "domainItemViewModel");
                }

                // The entity stored here is DomainObject rather than the resolved
                // metadataProvider. The resolution step only serves as a check that the reference
                // resolves, and it throws when it does not.
                this.items.Add(new MenuItem
                                    {
                                        MetadataProvider = domainItemViewModel.DomainObject,
                                        ObjectReference = domainItemViewModel.ERef,
                                        DomainItemViewModel = domainItemViewModel
                                    });
            }

            return this;
        }

        /// <summary>
        ///     Adds the specified view-models.
        /// </summary>
        /// <param name="domainItemViewModels">The domain item view-models.</param>
        /// <returns>The factory.</returns>
        public EntityContextMenuFactory Add(IEnumerable<IDomainItemViewModel> domainItemViewModels)
        {
            if (domainItemViewModels == null)
            {
                throw new ArgumentNullException("domainItemViewModels");
            }

            foreach (var domainItemViewModel in domainItemViewModels)
            {
                this.Add(domainItemViewModel);
            }

            return this;
        }

        /// <summary>
        ///     Adds the specified <see cref="NodeViewModel{T}" />potentially with sub nodes
        ///     constraining those sub-nodes to be of type <see cref="ContextMenuItemViewModel" />.
        /// </summary>
        /// <param name="nodeViewModel">The domain item view-model.</param>
        /// <returns>The factory.</returns>
        public EntityContextMenuFactory Add(NodeViewModel<ContextMenuItemViewModel> nodeViewModel)
        {
            if (nodeViewModel == null)
            {
                throw new ArgumentNullException("nodeViewModel");
            }

            // Filter child nodes to just ContextMenuItemViewModels
            var contextMenuItemChildren = nodeViewModel.Children
                                                        .OfType<NodeViewModel<ContextMenuItemViewModel>>()
                                                        .ToList();

            // When a node has no children of the typed kind, it is added as a plain command. Any
            // untyped children are dropped.
            if (contextMenuItemChildren.Count == 0)
            {
                this.Add(nodeViewModel.Value);
            }
            else
            {
                // This path requires at least one child; the two-argument Add throws
                // ArgumentNullException for an empty sequence, and the branch above handles that
                // case.
                this.Add(nodeViewModel.Value, contextMenuItemChildren.Select(n => n.Value));
            }

            return this;
        }

        /// <summary>
        ///     Adds the specified node viewmodel, which must be convertible into a menu item.
        /// </summary>
        /// <param name="nodeViewModel">The node view model.</param>
        /// <returns>
        /// The factory.
        /// </returns>
        /// <exception cref="System.InvalidOperationException">
        /// Thrown when no menu item can be created for the node view model.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when <paramref name="nodeViewModel" /> is <c>null</c>.
        /// </exception>
        public EntityContextMenuFactory Add(NodeViewModel nodeViewModel)
        {
            if (nodeViewModel == null)
            {
                throw new ArgumentNullException("nodeViewModel");
            }

            var menuItem = this.CreateMenuItem(nodeViewModel);
            if (menuItem == null)
            {
                throw new InvalidOperationException("No menu item could be created for the node.");
            }

            this.items.Add(menuItem);

            return this;
        }

        /// <summary>
        ///     Adds the specified nodeViewModels.
        /// </summary>
        /// <param name="nodeViewModels">The nodeViewModels.</param>
        /// <returns>The factory.</returns>
        public EntityContextMenuFactory Add(IEnumerable<NodeViewModel> nodeViewModels)
        {
            if (nodeViewModels == null)
            {
                throw new ArgumentNullException("nodeViewModels");
            }

            // Nodes whose Value is neither a domain item nor a command view-model are skipped
            // silently here. The single-node Add would throw for such nodes, but it is never
            // called on them.
            foreach (var nodeViewModel in nodeViewModels.Where(n => n.ValueViewModel is IDomainItemViewModel
                                                                 || n.ValueViewModel is ContextMenuItemViewModel))
            {
                this.Add(nodeViewModel);
            }

            return this;
        }

        /// <summary>
        ///     Adds a separator if there are any items already added. Multiple separators will
        /// be folded into a single separator.
        /// </summary>
        /// <returns>The factory.</returns>
        public EntityContextMenuFactory AddSeperator()
        {
            // Separators are never added to an empty list and never directly after another
            // separator. That keeps repeated AddSeperator calls down to one divider, and keeps a
            // menu from starting with one.
            var lastItem = this.items.LastOrDefault();
            if (lastItem == null)
            {
                return this;
            }

            // Only a separator that is a plain command view-model counts here. An entity item has
            // a null ContextMenuItemViewModel, so a separator is still added after it.
            if (lastItem.ContextMenuItemViewModel != null && lastItem.ContextMenuItemViewModel.IsSeparator)
            {
                return this;
            }

            this.items.Add(new MenuItem
            {
                ContextMenuItemViewModel = ContextMenuItemViewModel.Separator
            });

            return this;
        }

        /// <summary>
        ///     Populates a <see cref="RadContextMenu" />.
        /// </summary>
        /// <param name="contextMenu">The context menu.</param>
        public void Build(RadContextMenu contextMenu)
        {
            // A null menu is ignored rather than rejected, so callers can pass an optional menu
            // without checking it first.
            if (contextMenu == null)
            {
                return;
            }

            var viewModels = this.BuildViewModels();
            // ItemsSource is replaced, not merged, so repeated Build calls reflect only the
            // factory's current items.
            contextMenu.ItemsSource = viewModels.ToTreeViewModelCollection();

            if (this.radMenuItemStyle != null)
            {
                contextMenu.ItemContainerStyle = this.radMenuItemStyle;
            }
        }

        /// <summary>
        ///     Includes the linked entities of all the current objects references/entities added to the factory.
        /// </summary>
        /// <returns>The factory.</returns>
        public EntityContextMenuFactory IncludeLinkedEntities()
        {
            if (this.documentContext != null)
            {
                var perspective = this.documentContext.Perspective;
                if (perspective != null)
                {
                    // Every item's Entity is taken, including plain commands and separators whose
                    // Entity is null. The set is built by identity so that each entity is asked
                    // for its links only once.
                    var entities = new IdentitySet<IMetadataProvider>(this.items.Select(i => i.MetadataProvider));

                    // The linked entities go through the IMetadataProvider overload, so they are
                    // filtered, ordered and capped at maxItems by the perspective. They are not
                    // checked against the entities already held, so an entity may appear twice.
                    this.Add(perspective.QueryCache.GetLinkedEntities(entities));
                }
            }
            else
            {
                throw new InvalidOperationException(Strings.EntityContextMenuFactory_NullDocumentContext);
            }

            return this;
        }

        /// <summary>
        ///     Max items to use when adding entities.
        /// </summary>
        /// <param name="maxItems">The maximum number of items to add to the menu (sub-menu items are counted individually as well).</param>
        /// <returns>The factory.</returns>
        public EntityContextMenuFactory MaxItems(int maxItems)
        {
            // Zero and negative values are ignored and the previous limit stays in place. Only
            // entity collections added after this call are capped, because the limit is applied as
            // each collection is added.
            if (maxItems > 0)
            {
                this.maxItems = maxItems;
            }

            return this;
        }

        /// <summary>
        /// Simply sets the MultiEdit flag to <value>true</value> 
        /// </summary>
        /// <returns>the factory</returns>
        public EntityContextMenuFactory MultiEdit()
        {
            // The flag can only be turned on. Once set, it stays set for the life of this factory.
            this.isMultiEdit = true;
            return this;
        }

        /// <summary>
        ///     Determines the root node's children and adds the child node's or child node's children to the appropriate
        /// container node.
        /// </summary>
        /// <param name="root">The root.</param>
        /// <param name="childNode">The child node.</param>
        private static void AddNodeOrChildren(object root, object childNode)
        {
            if (childNode != null)
            {
                // Both arguments are cast to NodeViewModel, so any other non-null type throws
                // InvalidCastException. A child that has children of its own is flattened: its
                // children go into root, and the child node itself is discarded.
                if (((NodeViewModel)childNode).Children.Any())
                {
                    // Add the viewmodels from the children rather than the node itself.
                    ((NodeViewModel)root).Children.AddRange(((NodeViewModel)childNode).Children);
                }
                else
                {
                    // Add the node itself.
                    ((NodeViewModel)root).Children.AddIfNotNull((NodeViewModel)childNode);
                }
            }
        }
    }
}
