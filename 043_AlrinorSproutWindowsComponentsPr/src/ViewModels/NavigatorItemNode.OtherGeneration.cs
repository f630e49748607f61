/*
 * Defines the tree node that wraps a navigator item view model and acts as a visibility marker.
 * Factory overloads take a domain object, visibility flags and, optionally, an object id and a
 * child comparer. Each overload returns null here.
 */
namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.ViewModels;

    public sealed class NavigatorItemNode : NodeViewModel<NavigatorItemViewModel>, IVisibilityMarkerNode
    {
        /// <summary>
        /// The shortest overload takes only the domain object and the marker flag, leaving the hide
        /// flags and the comparer unspecified.
        /// </summary>
        public static NavigatorItemNode Create(ISproutDomainObject sproutDomainObject, bool showVisibilityMarker)
        {
            return null;
        }

        public static NavigatorItemNode Create(ISproutDomainObject sproutDomainObject, bool showVisibilityMarker, bool showHideEntity, bool showHideChildEntities, IComparer<IBaseViewModel> comparer)
        {
            return null;
        }

        /// <summary>
        /// This is the only overload that accepts an explicit objectId alongside the domain object.
        /// </summary>
        public static NavigatorItemNode Create(string objectId, ISproutDomainObject sproutDomainObject, bool showVisibilityMarker, bool showHideEntity, bool showHideChildEntities, IComparer<IBaseViewModel> comparer)
        {
            return null;
        }

        public static NavigatorItemNode Create(ISproutDomainObject sproutDomainObject, bool showVisibilityMarker, bool showHideEntity, bool showHideChildEntities)
        {
            return null;
        }

        /// <summary>
        /// Like the group node, this node reports no object reference and no object type through
        /// the marker interface.
        /// </summary>
        IDomainObjectReference IVisibilityMarkerNode.ObjectReference
        {
            get { return null; }
        }

        Type IVisibilityMarkerNode.ObjectType
        {
            get { return null; }
        }

        /// <summary>
        /// Both show/hide flags are fixed to true, whatever flags were passed to Create.
        /// </summary>
        bool IVisibilityMarkerNode.ShowHideChildEntities
        {
            get { return true; }
        }

        bool IVisibilityMarkerNode.ShowHideEntity
        {
            get { return true; }
        }
    }
}
