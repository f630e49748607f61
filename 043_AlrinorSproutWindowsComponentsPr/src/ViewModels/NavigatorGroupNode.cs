namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels
{
    using System;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.ViewModels;

    /// <summary>
    /// Specialized node view model which allows to distinguish group nodes from other nodes.
    /// </summary>
    public sealed partial class NavigatorGroupNode : NodeViewModel<BaseViewModel>, IVisibilityMarkerNode
    {
        /// <summary>
        /// The public constructors without a separate flag pass showVisibilityMarker for this value
        /// as well. Only the five-argument name-based constructor lets the two differ. The group
        /// itself never renders its own show/hide mark, because ShowHideEntity is always false.
        /// This field only decides whether its children do.
        /// </summary>
        private readonly bool showHideChildEntities;
        /// <summary>
        /// This is a plain flag with no change notification. Setting HasPager does not refresh a
        /// bound view on its own.
        /// </summary>
        private bool hasPager;

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigatorGroupNode"/> class with the specified
        /// settings to render the visibility marker and specifies whether it should show/hide child entitites.
        /// </summary>
        /// <param name="id">The stable identifier of the group node.</param>
        /// <param name="name">The name of the node.</param>
        /// <param name="imageKey">The key to associated image.</param>
        /// <param name="showVisibilityMarker">A value indicating whether visibility marker should be shown for this node.</param>
        /// <param name="index">The sorted position of the group node among other group nodes.</param>
        public NavigatorGroupNode(string id, string name, string imageKey, bool showVisibilityMarker, int index)
          : this(id, name, imageKey, showVisibilityMarker, SortKind.Name, index)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigatorGroupNode"/> class with the specified
        /// settings to render the visibility marker and specifies whether it should show/hide child entitites.
        /// </summary>
        /// <param name="name">The name of the node.</param>
        /// <param name="imageKey">The key to associated image.</param>
        /// <param name="showVisibilityMarker">A value indicating whether visibility marker should be shown for this node.</param>
        /// <param name="sortKind">The sort kind of group Name.</param>
        public NavigatorGroupNode(string name, string imageKey, bool showVisibilityMarker, SortKind sortKind)
          : this(name, imageKey, showVisibilityMarker, showVisibilityMarker, sortKind)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigatorGroupNode"/> class with the specified
        /// settings to render the visibility marker and specifies whether it should show/hide child entitites.
        /// </summary>
        /// <param name="name">The name of the node.</param>
        /// <param name="imageKey">The key to associated image.</param>
        /// <param name="showVisibilityMarker">A value indicating whether visibility marker should be shown for this node.</param>
        /// <param name="index">The sorted position of the group node among other group nodes.</param>
        public NavigatorGroupNode(string name, string imageKey, bool showVisibilityMarker, int index)
          : this(name, imageKey, showVisibilityMarker, showVisibilityMarker, SortKind.Name, index)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigatorGroupNode"/> class with the specified
        /// settings to render the visibility marker and specifies whether it should show/hide child entitites.
        /// </summary>
        /// <param name="name">The name of the node.</param>
        /// <param name="imageKey">The key to associated image.</param>
        /// <param name="showVisibilityMarker">A value indicating whether visibility marker should be shown for this node.</param>
        /// <param name="showHideChildEntities">A value indicating whether it should show/hide child entitites.</param>
        /// <param name="sortKind">The sort kind of group Name.</param>
        public NavigatorGroupNode(string name, string imageKey, bool showVisibilityMarker, bool showHideChildEntities, SortKind sortKind)
          : this(name, imageKey, showVisibilityMarker, showHideChildEntities, sortKind, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigatorGroupNode"/> class with the specified
        /// settings to render the visibility marker and specifies whether it should show/hide child entitites.
        /// </summary>
        /// <param name="id">The stable identifier of the group node.</param>
        /// <param name="name">The name of the node.</param>
        /// <param name="imageKey">The key to associated image.</param>
        /// <param name="showVisibilityMarker">A value indicating whether visibility marker should be shown for this node.</param>
        public NavigatorGroupNode(string id, string name, string imageKey, bool showVisibilityMarker)
            : this(id, name, imageKey, showVisibilityMarker, SortKind.Name)
        {
        }

        /// <summary>
        /// This constructor reuses showVisibilityMarker as showHideChildEntities, so every id-based
        /// public constructor ties the two together. The index defaults differ by path. The
        /// name-based constructor that takes a SortKind passes index 0, so such groups all share
        /// the first sort position unless ordered by name. The id-based constructor without an
        /// index passes SortKind.Name to a four-argument overload that does not appear among the
        /// constructors here, so check its index default before relying on ordering. The
        /// constructors that take an index always use SortKind.Name.
        /// </summary>
        private NavigatorGroupNode(string id, string name, string imageKey, bool showVisibilityMarker, SortKind sortKind, int index)
            : this(id, name, imageKey, showVisibilityMarker, showVisibilityMarker, sortKind, index)
        {
        }
        
        /// <summary>
        /// Gets the object reference of this node; a group node has none.
        /// </summary>
        IObjectReference IVisibilityMarkerNode.ObjectReference => null;

        /// <summary>
        /// Gets the type of object this node is representing.
        /// </summary>
        Type IVisibilityMarkerNode.ObjectType => null;

        /// <summary>
        /// Gets a value indicating whether show/hide mark should be rendered of the child of the Group.
        /// </summary>
        bool IVisibilityMarkerNode.ShowHideChildEntities => this.showHideChildEntities;

        /// <summary>
        /// Gets a value indicating whether show/hide mark should be rendered for the Group itself.
        /// </summary>
        bool IVisibilityMarkerNode.ShowHideEntity => false;

        /// <summary>
        /// This is internal, so only this assembly can mark a group as paged. The getter and setter
        /// add no validation or notification, which leaves any refresh of paging controls to the
        /// code that sets it.
        /// </summary>
        internal bool HasPager
        {
            get
            {
                return this.hasPager;
            }
            set
            {
                this.hasPager = value;
            }
        }

        /// <summary>
        /// Gets the Name of the GroupNode as string.
        /// </summary>
        public override string ToString() => this.ValueViewModel?.Name ?? string.Empty;
    }
}
