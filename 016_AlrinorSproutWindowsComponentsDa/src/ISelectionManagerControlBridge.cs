/*
 * Declares the selection surface a control exposes: a pre-change and a post-change event, the
 * current item, the full selection and its count.
 */
using System;
using System.Collections;

namespace Alrinor.Sprout.Windows.Components.Data
{
    public interface ISelectionManagerControlBridge
    {
        event EventHandler SelectionChanged;

        event EventHandler<SelectionChangingEventArgs> SelectionChanging;
        object SelectedItem { get; set; }
        IEnumerable SelectedItems { get; }
        int SelectedItemsCount { get; }
    }
}
