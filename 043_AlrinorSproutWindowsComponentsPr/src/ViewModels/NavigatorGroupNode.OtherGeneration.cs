/*
 * Represents a grouping node in the navigator tree whose children are plain base view models.
 */
namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels
{
    using System;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Windows.ViewModels;

    public sealed class NavigatorGroupNode : NodeViewModel<BaseViewModel>, IVisibilityMarkerNode
    {
        /// <summary>
        /// As a visibility marker, a group reports no object reference and no object type, and it
        /// always allows showing or hiding both itself and its child entities.
        /// </summary>
        IDomainObjectReference IVisibilityMarkerNode.ObjectReference
        {
            get { return null; }
        }

        Type IVisibilityMarkerNode.ObjectType
        {
            get { return null; }
        }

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
