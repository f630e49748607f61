/*
 * Code-behind for a WPF window that shows a tree of ItemContainer entries and fades itself in and
 * out. FadeIn makes the window visible and animates Opacity from 0 to 1 over 0.2 seconds. Pressing
 * Apply raises SelectionChanged and then calls Fadeout, which animates Opacity back to 0 and hides
 * the window once the storyboard completes. Subscribers read the chosen state through Data,
 * because the raised event carries empty added and removed lists.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using System.Collections.Generic;

    using Alrinor.Sprout.Windows.Components;

    public partial class SelectionWindow : Window
    {
        /// <summary>
        /// Backing delegate for SelectionChanged; null while nobody is subscribed.
        /// </summary>
        private EventHandler<SelectionChangedEventArgs> selectionChangedCache;

        public SelectionWindow()
        {
            this.InitializeComponent();
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged
        {
            add
            {
                // Null handlers are rejected on add, whereas remove passes null to
                // Delegate.Remove, which leaves the list unchanged.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                this.selectionChangedCache = (EventHandler<SelectionChangedEventArgs>)Delegate.Combine(this.selectionChangedCache, value);
            }

            remove
            {
                this.selectionChangedCache = (EventHandler<SelectionChangedEventArgs>)Delegate.Remove(this.selectionChangedCache, value);
            }
        }

        public IList<ItemContainer> Data
        {
            // Returns null when ItemsSource is unset and throws InvalidCastException if it holds
            // something that is not an IList<ItemContainer>.
            get { return (IList<ItemContainer>)this.treeView.ItemsSource; }
            set { this.treeView.ItemsSource = value; }
        }

        public void FadeIn()
        {
            // Visibility is restored first because a previous Fadeout leaves the window hidden.
            this.Visibility = Visibility.Visible;
            Storyboard sb = new Storyboard();
            DoubleAnimation da = new DoubleAnimation(0, 1, new Duration(TimeSpan.FromSeconds(0.2)));
            Storyboard.SetTarget(da, this);
            Storyboard.SetTargetProperty(da, new PropertyPath(Window.OpacityProperty));
            sb.Children.Add(da);
            sb.Begin();
        }

        public void Fadeout()
        {
            Storyboard sb = new Storyboard();
            DoubleAnimation da = new DoubleAnimation(1, 0, new Duration(TimeSpan.FromSeconds(0.2)));
            Storyboard.SetTarget(da, this);
            Storyboard.SetTargetProperty(da, new PropertyPath(Window.OpacityProperty));
            sb.Children.Add(da);
            // Hiding waits for Completed so the fade can be seen; without it the window would stay
            // shown at zero opacity.
            sb.Completed += this.Storyboard_Completed;
            sb.Begin();
        }

        private void TreeView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void ApplyBtn_OnClick(object sender, RoutedEventArgs e)
        {
            this.treeView.Focus();
            // Copying to a local keeps the null check and the call on the same delegate even if a
            // handler is removed in between.
            var changedEvent = this.selectionChangedCache;
            if (changedEvent != null)
            {
                changedEvent(sender, new SelectionChangedEventArgs(System.Windows.Controls.Primitives.Selector.SelectionChangedEvent, new List<object>(), new List<object>()));
            }

            this.Fadeout();
        }

        private void Storyboard_Completed(object sender, EventArgs e)
        {
            this.Visibility = Visibility.Hidden;
        }
    }
}
