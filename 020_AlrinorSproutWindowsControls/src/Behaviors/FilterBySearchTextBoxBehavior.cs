/*
 * Connects a Telerik grid to a SearchTextBox through a shared string key: a SearchTextBox
 * registers itself in a static map when its attached Key is set, and the behavior looks that box
 * up by its own TextBoxKey when it is attached. Once found, the box's search and clear events
 * drive the grid's FilterDescriptors. The attached Key must be set on the box before the behavior
 * attaches, or the lookup finds nothing and no events are hooked. The map is static, so every
 * behavior instance in the process shares it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Data;
using System.Windows;
using System.Windows.Interactivity;
using Telerik.Windows.Controls.GridView;
using Alrinor.Sprout.Windows.Controls.Utility;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    public sealed class FilterBySearchTextBoxBehavior : Behavior<GridViewDataControl>
    {
        public static readonly DependencyProperty KeyProperty = DependencyProperty.RegisterAttached( "Key", typeof( string ), typeof( FilterBySearchTextBoxBehavior ), new PropertyMetadata( null, OnKeyPropertyChanged ) );

        /// <summary>
        /// Maps a key to its SearchTextBox. If two boxes set the same key, the last one to register
        /// replaces the earlier one.
        /// </summary>
        private static readonly Dictionary<String, SearchTextBox> mapLocal = new Dictionary<string, SearchTextBox>( );

        private SearchTextBox searchTextBox;

        private String key;

        /// <summary>
        /// Holds the filter that the latest search added, so the next search can remove exactly
        /// that descriptor.
        /// </summary>
        private FilterDescriptor lastSearchFilter;

        public String TextBoxKey
        {
            get { return this.key; }
            set { this.key = value; }
        }

        public static String GetKey( SearchTextBox element )
        {
            return (String)element.GetValue( KeyProperty );
        }

        public static void SetKey( SearchTextBox element, String value )
        {
            element.SetValue( KeyProperty, value );
        }

        protected override void OnAttached( )
        {
            base.OnAttached( );

            // An empty key skips the lookup, so the behavior stays attached but does nothing.
            if ( !String.IsNullOrEmpty( this.key ) )
                this.SetSearchTextBox( this.key );
        }

        protected override void OnDetaching( )
        {
            base.OnDetaching( );

            if ( this.searchTextBox != null )
            {
                this.searchTextBox.SearchStarted -= new EventHandler( this.OnSearchStarted );
                this.searchTextBox.ClearButtonClick -= new RoutedEventHandler( this.OnClearButtonClick );
                this.searchTextBox = null;
            }

            // Once this key is removed, a later behavior with the same key finds no box until a
            // box's attached Key value changes again.
            if ( ( this.key != null ) && mapLocal.ContainsKey( this.key ) )
                mapLocal.Remove( this.key );
        }

        private static void OnKeyPropertyChanged( Object sender, DependencyPropertyChangedEventArgs e )
        {
            SearchTextBox textBox = sender as SearchTextBox;
            String newKey = e.NewValue as String;

            // Elements that are not a SearchTextBox, and null or empty keys, are ignored.
            if ( ( textBox != null ) && !String.IsNullOrEmpty( newKey ) )
                mapLocal[ newKey ] = textBox;
        }

        private void SetSearchTextBox( String key )
        {
            if ( String.IsNullOrEmpty( key ) )
                throw new InvalidOperationException( "FilterBySearchTextBoxBehavior.TextBoxKey is required." );

            if ( mapLocal.ContainsKey( key ) )
                this.searchTextBox = mapLocal[ key ];

            if ( this.searchTextBox != null )
            {
                this.searchTextBox.AutoUpdateTextOnClear = true;
                // Unsubscribing first stops the handlers from running twice if the same box is
                // hooked again. Removing a handler that was never added has no effect.
                this.searchTextBox.SearchStarted -= new EventHandler( this.OnSearchStarted );
                this.searchTextBox.ClearButtonClick -= new RoutedEventHandler( this.OnClearButtonClick );

                this.searchTextBox.SearchStarted += new EventHandler( this.OnSearchStarted );
                this.searchTextBox.ClearButtonClick += new RoutedEventHandler( this.OnClearButtonClick );

                mapLocal[ key ] = this.searchTextBox;
            }
        }

        private void OnSearchStarted( Object sender, EventArgs e )
        {
            // Each search replaces the filter added by the previous search, so the grid only
            // keeps the filter for the latest text.
            if ( this.lastSearchFilter != null )
            {
                this.AssociatedObject.FilterDescriptors.Remove( this.lastSearchFilter );
                this.lastSearchFilter = null;
            }

            // Builds a StartsWith filter for the text over the grid's columns. A null result adds
            // nothing, so after a search that yields no filter the grid shows no search filter.
            FilterDescriptor filter = FilterUtility.CreateFilterDescriptor( this.AssociatedObject.Columns, this.searchTextBox.Text, FilterOperator.StartsWith );

            if ( filter != null )
            {
                this.AssociatedObject.FilterDescriptors.Add( filter );
                this.lastSearchFilter = filter;
            }
        }

        private void OnClearButtonClick( Object sender, RoutedEventArgs e )
        {
            if ( this.searchTextBox != null )
            {
                // The descriptor is removed only if the grid's collection reports that it contains
                // it.
                FilterDescriptor filter = RadFilteringUtility.GetFilterDescriptor( this.AssociatedObject.Columns, this.searchTextBox.Text, FilterOperator.StartsWith );

                if ( ( filter != null ) && ( this.AssociatedObject.FilterDescriptors.Contains( filter ) ) )
                    this.AssociatedObject.FilterDescriptors.Remove( filter );
            }
        }
    }
}
