// Stands in for Telerik.Windows.Controls.RadBreadcrumb of Telerik UI for WPF: a breadcrumb bar over a hierarchy of items, with the current item and its path.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadBreadcrumb : ItemsControl
    {
        public static readonly DependencyProperty CurrentItemProperty =
            DependencyProperty.Register("CurrentItem", typeof(object), typeof(RadBreadcrumb), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnCurrentItemChanged));

        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(RadBreadcrumb), new PropertyMetadata(null));

        /// <summary>
        /// In this stub Path and CurrentItem are independent, so setting one never updates the
        /// other, unlike Telerik's RadBreadcrumb, which keeps them in step.
        /// </summary>
        public static readonly DependencyProperty PathProperty =
            DependencyProperty.Register("Path", typeof(string), typeof(RadBreadcrumb), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly RoutedEvent CurrentItemChangedEvent =
            EventManager.RegisterRoutedEvent("CurrentItemChanged", RoutingStrategy.Bubble, typeof(EventHandler<RadRoutedEventArgs>), typeof(RadBreadcrumb));

        public event EventHandler<RadRoutedEventArgs> CurrentItemChanged
        {
            add => this.AddHandler(CurrentItemChangedEvent, value);
            remove => this.RemoveHandler(CurrentItemChangedEvent, value);
        }

        public object CurrentItem
        {
            get => this.GetValue(CurrentItemProperty);
            set => this.SetValue(CurrentItemProperty, value);
        }

        public object Header
        {
            get => this.GetValue(HeaderProperty);
            set => this.SetValue(HeaderProperty, value);
        }

        public string Path
        {
            get => (string)this.GetValue(PathProperty);
            set => this.SetValue(PathProperty, value);
        }

        public string HeaderMemberPath { get; set; }

        public string HierarchicalItemsSource { get; set; }

        public string HierarchicalMemberPath { get; set; }

        public string TextModePath { get; set; }

        private static void OnCurrentItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var breadcrumb = (RadBreadcrumb)d;
            breadcrumb.RaiseEvent(new RadRoutedEventArgs(CurrentItemChangedEvent, breadcrumb));
        }
    }
}
