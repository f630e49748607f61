/*
 * Sizes a grid's rows from the group boxes placed in them. Expanded boxes get star rows that share
 * the leftover height, and collapsed boxes shrink to 27 pixels. A splitter between two rows is
 * enabled only while the boxes on both sides are expanded. On initialization the behavior indexes
 * boxes and bottom splitters by row and subscribes to box events, then recomputes the layout on
 * load and on each change.
 */
namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Views
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interactivity;

    using Caliburn.Micro;

    using Alrinor.Sprout.Windows.Controls.Primitives;
    using GroupBox = Alrinor.Sprout.Windows.Controls.Primitives.GroupBox;

    using Telerik.Windows.Controls;

    internal class ArrangeGroupsInGridBehavior : Behavior<Grid>
    {
        /// <summary>
        /// Keyed by grid row; Add throws if two group boxes share a row.
        /// </summary>
        private readonly Dictionary<int, GroupBox> groupBox = new Dictionary<int, GroupBox>();

        /// <summary>
        /// Keyed by row; SetSize treats the splitter in a row as separating that row from the next.
        /// </summary>
        private readonly Dictionary<int, GridSplitter> splitters = new Dictionary<int, GridSplitter>();

        protected override void OnAttached()
        {
            // Initialized normally precedes Loaded, so both row maps exist before the first
            // SetSize.
            this.AssociatedObject.Initialized += this.AssociatedObjectInitialized;

            base.OnAttached();

            this.AssociatedObject.Loaded += this.AssociatedObjectLoaded;
        }

        private void AssociatedObjectInitialized(object sender, System.EventArgs e)
        {
            foreach (var container in this.AssociatedObject.ChildrenOfType<GroupBox>())
            {
                this.groupBox.Add(Grid.GetRow(container), container);
                container.IsGroupBoxExpandedChanged += this.GroupBoxIsExpandedChanged;
                container.IsCollapsibleChanged += this.GroupBoxIsCollapsibleChanged;
            }

            // Only splitters stretched horizontally and pinned to their row's bottom count as row
            // separators.
            foreach (GridSplitter splitter in this.AssociatedObject.ChildrenOfType<GridSplitter>()
                                                  .Where(s => s.HorizontalAlignment == HorizontalAlignment.Stretch && s.VerticalAlignment == VerticalAlignment.Bottom))
            {
                this.splitters.Add(Grid.GetRow(splitter), splitter);
            }
        }

        private void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            this.SetSize();
        }

        private void GroupBoxIsCollapsibleChanged(object sender, System.EventArgs e)
        {
            // The cast assumes the sender is one of the group boxes subscribed in the Initialized
            // handler.
            var expander = (GroupBox)sender;
            // A box that turns non-collapsible is collapsed if expanded, and one that turns
            // collapsible is expanded if collapsed.
            if (!expander.IsCollapsible)
            {
                if (expander.IsGroupBoxExpanded)
                {
                    expander.Collapse();
                }
            }

            if (expander.IsCollapsible)
            {
                if (!expander.IsGroupBoxExpanded)
                {
                    expander.Expand();
                }
            }

            // Returns unless every box is now collapsed; only then is a resize queued on the UI
            // thread.
            if (!this.groupBox.Values.All(t => !t.IsGroupBoxExpanded))
            {
                return;
            }

            Execute.OnUIThreadAsync(this.SetSize);
        }

        private void GroupBoxIsExpandedChanged(object sender, System.EventArgs e)
        {
            this.SetSize();
        }

        private void SetSize()
        {
            foreach (var position in this.groupBox)
            {
                // Example: rows 0 and 2 expanded and row 1 collapsed give heights 1*, 27, 1*, so
                // rows 0 and 2 split the remaining height evenly.
                this.AssociatedObject.RowDefinitions[position.Key].Height = position.Value.IsGroupBoxExpanded ? new GridLength(1, GridUnitType.Star) : new GridLength(27);
            }

            // enable or disable splitters according to the groupbox size
            foreach (var splitter in this.splitters)
            {
                var index = splitter.Key;

                // A splitter needs a box in its own row and in the next row; otherwise its enabled
                // state is left unchanged.
                if (!this.groupBox.ContainsKey(index))
                {
                    continue;
                }

                if (!this.groupBox.ContainsKey(index + 1))
                {
                    continue;
                }

                var splitterElement = splitter.Value;
                // Example: with boxes in rows 1 and 2 and row 2 collapsed, the splitter at row 1
                // is disabled.
                splitterElement.IsEnabled = this.groupBox[index].IsGroupBoxExpanded && this.groupBox[index + 1].IsGroupBoxExpanded;
            }
        }
    }
}
