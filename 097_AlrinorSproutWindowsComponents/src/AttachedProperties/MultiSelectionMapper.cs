/*
 * Keeps a Telerik tree control's own selection in step with a list bound to SelectedItems, in one
 * direction only. When the bound value changes to an IList<object>, the callback takes the
 * attached control's live SelectedItems collection, removes the node view models missing from the
 * new list, then adds the new list's node view models that are not yet selected. Only
 * NodeViewModel<BaseViewModel> items are moved, so other selected objects are left untouched.
 */
namespace Alrinor.Sprout.Windows.Components.AttachedProperties
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Interactivity;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;
    using Telerik.Windows.Controls;

    /// <summary>
    /// A behavior that maps the bound SelectedItems onto the selection
    /// of a RadTreeView or RadTreeListView.
    /// </summary>
    public class MultiSelectionMapper : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Each change of the bound value runs OnSelectedItemsPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register("SelectedItems", typeof(object), typeof(MultiSelectionMapper), new PropertyMetadata(OnSelectedItemsPropertyChanged));

        public object SelectedItems
        {
            get => this.GetValue(SelectedItemsProperty);
            set => this.SetValue(SelectedItemsProperty, value);
        }

        private FrameworkElement Element => this.AssociatedObject;

        /// <summary>
        /// Returns the control's own selection collection, so edits change what is selected on
        /// screen; any other control type throws NotSupportedException.
        /// </summary>
        private static ObservableCollection<object> GetObservableCollection(object element)
        {
            if (element == null)
            {
                return null;
            }

            if (element is RadTreeView tree)
            {
                return tree.SelectedItems;
            }

            if (element is RadTreeListView treeList)
            {
                return treeList.SelectedItems;
            }

            throw new NotSupportedException($"Unexpected type: {element.GetType()}");
        }

        private static void OnSelectedItemsPropertyChanged(
            object target,
            DependencyPropertyChangedEventArgs args)
        {
            if (!(target is MultiSelectionMapper self))
            {
                return;
            }

            // Values that are not an IList<object> are ignored and the selection stays unchanged.
            var @new = args.NewValue as IList<object>;
            if (@new == null)
            {
                return;
            }

            var old = GetObservableCollection(self.Element);
            if (old == null)
            {
                return;
            }

            // Convert enumerable to hashset for performance
            HashSet<object> items = @new.ToHashSet();

            // Remove old items that are not included in the new list
            var oldNodeVm = old
                .OfType<NodeViewModel<BaseViewModel>>()
                .Where(item => !items.Contains(item))
                .ToList();
            // The removals were copied to a list first, so the selection is not edited while it is
            // being enumerated.
            foreach (var item in oldNodeVm)
            {
                old.Remove(item);
            }

            // Rebuilt from the trimmed selection, for example {A,B} with new {B,C} leaves {B}, so
            // only C is added next.
            items = old.ToHashSet();

            // Add new items to the old list.
            var newNodeVm = @new
                .OfType<NodeViewModel<BaseViewModel>>()
                .Where(item => !items.Contains(item));
            foreach (var item in newNodeVm)
            {
                old.Add(item);
            }
        }
    }
}
