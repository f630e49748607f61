/*
 * Constructor set of the navigator tree node. Every constructor funnels into one of two cores: the
 * last constructor, which passes an id, view model and sort kind to the base, or the comparer
 * core, which always passes SortKind.Custom with its comparer. The overloads differ only in how
 * they build the NavigatorItemViewModel and which sort kind they choose, and the three show/hide
 * flags pass through unchanged. Except where a ready id is given, ids come from IdOf, so a node
 * for an object without an id gets a new one each time it is built.
 */
namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.ViewModels;

    /// <summary>
    /// The constructors the Create methods and the tree builders call: each wraps its domain object
    /// in a <see cref="NavigatorItemViewModel"/> and keeps the show/hide flags of the node.
    /// </summary>
    public sealed partial class NavigatorItemNode
    {
        /// <summary>
        /// Takes a ready id and view model and sorts by name.
        /// </summary>
        public NavigatorItemNode(string id, NavigatorItemViewModel itemViewModel, bool showVisibilityMarker, bool showHideEntity, bool showHideChildEntities)
            : this(id, itemViewModel, SortKind.Name, showVisibilityMarker, showHideEntity, showHideChildEntities)
        {
        }

        private NavigatorItemNode(DomainItemViewModelContext context, IDomainObject domainObject, bool showVisibilityMarker, bool showHideEntity, bool showHideChildEntities)
            : this(IdOf(domainObject), new NavigatorItemViewModel(context, domainObject), SortKind.Name, showVisibilityMarker, showHideEntity, showHideChildEntities)
        {
        }

        /// <summary>
        /// Takes the id from IdOf, then goes on to the comparer core.
        /// </summary>
        private NavigatorItemNode(DomainItemViewModelContext context, IDomainObject domainObject, bool showVisibilityMarker, bool showHideEntity, bool showHideChildEntities, IComparer<IBaseViewModel> comparer)
            : this(context, IdOf(domainObject), domainObject, showVisibilityMarker, showHideEntity, showHideChildEntities, comparer)
        {
        }

        /// <summary>
        /// The only path that passes a comparer; the sort kind is fixed to Custom whatever the
        /// caller wanted.
        /// </summary>
        private NavigatorItemNode(DomainItemViewModelContext context, string objectId, IDomainObject domainObject, bool showVisibilityMarker, bool showHideEntity, bool showHideChildEntities, IComparer<IBaseViewModel> comparer)
            : base(objectId, new NavigatorItemViewModel(context, domainObject), SortKind.Custom, comparer)
        {
            this.ShowVisibilityMarker = showVisibilityMarker;
            this.showHideEntity = showHideEntity;
            this.showHideChildEntities = showHideChildEntities;
        }

        /// <summary>
        /// The date goes into the view model, but the sort stays by name.
        /// </summary>
        private NavigatorItemNode(DomainItemViewModelContext context, IDomainObject domainObject, DateTime dateTime, bool showVisibilityMarker, bool showHideEntity, bool showHideChildEntities)
            : this(IdOf(domainObject), new NavigatorItemViewModel(context, domainObject, dateTime), SortKind.Name, showVisibilityMarker, showHideEntity, showHideChildEntities)
        {
        }

        /// <summary>
        /// useDateTime overrides sortKind: sortKind Name with useDateTime true sorts by DateTime,
        /// and with false, Name is kept.
        /// </summary>
        private NavigatorItemNode(DomainItemViewModelContext context, IDomainObject domainObject, SortKind sortKind, bool useDateTime, bool showVisibilityMarker, bool showHideEntity, bool showHideChildEntities)
            : this(IdOf(domainObject), new NavigatorItemViewModel(context, domainObject), useDateTime ? SortKind.DateTime : sortKind, showVisibilityMarker, showHideEntity, showHideChildEntities)
        {
        }

        /// <summary>
        /// Same as the next overload, with SortKind.Name.
        /// </summary>
        public NavigatorItemNode(DomainItemViewModelContext context, IDomainObject domainObject, string name, string imageKey, DateTime dateTime, bool showVisibilityMarker, bool showHideEntity, bool showHideChildEntities)
            : this(context, domainObject, SortKind.Name, name, imageKey, dateTime, showVisibilityMarker, showHideEntity, showHideChildEntities)
        {
        }

        public NavigatorItemNode(DomainItemViewModelContext context, IDomainObject domainObject, SortKind sortKind, string name, string imageKey, DateTime dateTime, bool showVisibilityMarker, bool showHideEntity, bool showHideChildEntities)
            : this(IdOf(domainObject), new NavigatorItemViewModel(context, domainObject, name, string.Empty, imageKey, dateTime), sortKind, showVisibilityMarker, showHideEntity, showHideChildEntities)
        {
        }

        /// <summary>
        /// Adds an object reference to the view model; the sort is always by name here.
        /// </summary>
        public NavigatorItemNode(DomainItemViewModelContext context, IDomainObject domainObject, IObjectReference objectReference, string name, string imageKey, DateTime dateTime, bool showVisibilityMarker, bool showHideEntity, bool showHideChildEntities)
            : this(IdOf(domainObject), new NavigatorItemViewModel(context, domainObject, objectReference, name, string.Empty, imageKey, dateTime), SortKind.Name, showVisibilityMarker, showHideEntity, showHideChildEntities)
        {
        }

        private NavigatorItemNode(string id, NavigatorItemViewModel itemViewModel, SortKind sortKind, bool showVisibilityMarker, bool showHideEntity, bool showHideChildEntities)
            : base(id, itemViewModel, sortKind)
        {
            // The marker is set through its property, while the two show/hide flags go straight
            // into fields.
            this.ShowVisibilityMarker = showVisibilityMarker;
            this.showHideEntity = showHideEntity;
            this.showHideChildEntities = showHideChildEntities;
        }

        /// <summary>
        /// The domain object's own id, so a rebuilt node keeps its navigation path; a fresh id when
        /// the object has none.
        /// </summary>
        private static string IdOf(IDomainObject domainObject)
        {
            // A null domain object yields a null id and falls through to a fresh id.
            var id = domainObject?.IdNoThrow();
            // An empty id counts as missing too. Each call makes a new Guid, so two id-less
            // objects, or the same one built twice, get different ids.
            return string.IsNullOrEmpty(id) ? FastConvert.ToString(Guid.NewGuid()) : id;
        }
    }
}
