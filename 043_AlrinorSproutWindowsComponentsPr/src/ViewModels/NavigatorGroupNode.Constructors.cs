namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels
{
    using System;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Math;

    /// <summary>
    /// The constructors the other group-node constructors chain to: the group's value is a
    /// <see cref="NavigatorGroupViewModel"/> holding its name, image and sort index.
    /// </summary>
    public sealed partial class NavigatorGroupNode
    {
        public NavigatorGroupNode(string name, string imageKey, bool showVisibilityMarker)
            : this(name, imageKey, showVisibilityMarker, SortKind.Name)
        {
        }

        public NavigatorGroupNode(string name, string imageKey, bool showVisibilityMarker, bool showHideChildEntities, SortKind sortKind, int index)
            : this(FastConvert.ToString(Guid.NewGuid()), name, imageKey, showVisibilityMarker, showHideChildEntities, sortKind, index)
        {
        }

        public NavigatorGroupNode(string id, string name, string imageKey, bool showVisibilityMarker, SortKind sortKind)
            : this(id, name, imageKey, showVisibilityMarker, sortKind, 0)
        {
        }

        /// <summary>
        /// Both sort enums list the same kinds in the same order, so the node's sort kind is passed
        /// on by value.
        /// </summary>
        private NavigatorGroupNode(string id, string name, string imageKey, bool showVisibilityMarker, bool showHideChildEntities, SortKind sortKind, int index)
            : base(id, new NavigatorGroupViewModel(name, imageKey, index), (Alrinor.Sprout.Windows.SortKind)sortKind)
        {
            this.ShowVisibilityMarker = showVisibilityMarker;
            this.showHideChildEntities = showHideChildEntities;
        }
    }
}
