/*
 * Keeps a Telerik grid's row selection in step with the model after its item list is rebuilt. The
 * behavior attaches to a GridViewDataControl and listens to its Items collection. On a reset, it
 * selects each NodeViewModel in ItemsSource whose IsSelected is true. The IsEnabledForStyle
 * attached property lets a style setter add or remove this behavior on a grid by setting a bool.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Interactivity;

using Alrinor.Sprout.Windows.ViewModels;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    public class DataControlRestoreSelectionFromModelBehavior : Behavior<GridViewDataControl>
    {
        public bool IsEnabledForStyle
        {
            get { return (bool)this.GetValue(DataControlRestoreSelectionFromModelBehavior.IsEnabledForStyleProperty); }
            set { this.SetValue(DataControlRestoreSelectionFromModelBehavior.IsEnabledForStyleProperty, value); }
        }

        /// <summary>
        /// Attached bool, default false. Each change runs OnIsEnabledForStyleChanged, which adds or
        /// removes the behavior in the target's Interaction behaviors.
        /// </summary>
        public static DependencyProperty
            IsEnabledForStyleProperty =
                DependencyProperty.RegisterAttached("IsEnabledForStyle",
                                                            typeof(bool),
                                                            typeof(DataControlRestoreSelectionFromModelBehavior),
                                                            new FrameworkPropertyMetadata(false, OnIsEnabledForStyleChanged));

        protected override void OnAttached()
        {
            base.OnAttached();

            // The matching unsubscribe in OnDetaching stops a removed behavior from still reacting
            // to this grid's item changes.
            this.AssociatedObject.Items.CollectionChanged += this.Items_CollectionChanged;
        }

        protected override void OnDetaching()
        {
            this.AssociatedObject.Items.CollectionChanged -= this.Items_CollectionChanged;

            base.OnDetaching();
        }

        private static void OnIsEnabledForStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement target = d as UIElement;
            if (target == null)
            {
                return;
            }

            BehaviorCollection behaviors = Interaction.GetBehaviors(target);
            // Looking up an existing instance first means setting true repeatedly never adds a
            // second copy.
            Behavior existing = behaviors.FirstOrDefault(b => b is DataControlRestoreSelectionFromModelBehavior);

            // False removes the behavior if one is present. True adds one only when none exists.
            if (!(bool)e.NewValue)
            {
                if (existing != null)
                {
                    behaviors.Remove(existing);
                }

                return;
            }

            if (existing == null)
            {
                behaviors.Add(new DataControlRestoreSelectionFromModelBehavior());
            }
        }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Reset is handled; add, remove, move and replace actions leave the selection
            // untouched.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // When ItemsSource is null or not a sequence of NodeViewModel, the cast yields
                // null and nothing is selected.
                IEnumerable<NodeViewModel> nodes = this.AssociatedObject.ItemsSource as IEnumerable<NodeViewModel>;
                if (nodes != null)
                {
                    this.AssociatedObject.Select(nodes.Where(c => c.IsSelected));
                }
            }
        }
    }
}
