using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Windows.Interactivity;
using NLog;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    ///     Describes a RadGridView that displays a typed list of nodes.
    /// </summary>
    public sealed class TypedNodeListBehavior : Behavior<GridViewDataControl>
    {
        /// <summary>
        /// Shared across all instances and safe to use from several threads.
        /// </summary>
        private static readonly ConcurrentDictionary<String, Type> dictionary =
            new ConcurrentDictionary<String, Type>();

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private Type viewModelType;

        private String viewModelTypeName;

        /// <summary>
        ///     Get or set the type of view model node to display.
        /// </summary>
        public Type ViewModelType
        {
            get { return this.viewModelType; }
            set { this.viewModelType = value; }
        }

        /// <summary>
        ///     Get or set the type name of view model node to display.
        ///     <para>For use when declaratively binding the behavior to a
        ///     view model on a view.</para>
        /// </summary>
        public String ViewModelTypeName
        {
            get { return this.viewModelTypeName; }

            set
            {
                this.viewModelTypeName = value;
                if (!String.IsNullOrEmpty(this.viewModelTypeName))
                {
                    // An empty name leaves the previously set ViewModelType in place.
                    this.viewModelType = this.GetViewModelType(this.viewModelTypeName);
                }
            }
        }

        /// <summary>
        ///     Respond to the the behavior being attached to its AssociatedObject.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            // Enabled before the column handler is subscribed, so the grid's advanced settings
            // apply to every instance this behavior is attached to.
            RadGridViewDataControlAdvancedSettings.SetIsEnabled(this.AssociatedObject, true);

            (this.AssociatedObject as RadGridView).AutoGeneratingColumn += ( ( sender, args ) =>
                {
                    var gridView = sender as RadGridView;
                    // A column named "Key" is always hidden, whatever its type.
                    args.Column.IsVisible = args.Column.UniqueName != "Key";
                    // Only columns whose data type derives directly from Object and is not an enum
                    // are rebound; other types keep the binding the grid generated.
                    if ( args.Column is GridViewBoundColumnBase && justNotClassType( ( (GridViewBoundColumnBase)args.Column ).DataType ) && args.Column.UniqueName != "__Temporary__TransitionCondition__Name" )
                    {
                        var dataBoundColumn = args.Column as GridViewBoundColumnBase;
                        if ( dataBoundColumn is GridViewComboBoxColumn )
                        {
                            // Combo box columns that pass the type check are dropped from the grid
                            // and never rebound.
                            gridView.Columns.Remove( args.Column );
                            return;
                        }
                        // Rows wrap their data in an Item property, so the path is prefixed; for
                        // example SortMemberPath "Name" binds to "Item.Name".
                        if ( dataBoundColumn != null && dataBoundColumn.SortMemberPath != null )
                        {
                            ( (GridViewBoundColumnBase)args.Column ).DataMemberBinding = new System.Windows.Data.Binding( string.Format( CultureInfo.CurrentCulture, "Item.{0}", new object[] { dataBoundColumn.SortMemberPath } ) );
                        }
                        else
                        {
                            ( (GridViewBoundColumnBase)args.Column ).DataMemberBinding = new System.Windows.Data.Binding( string.Format( CultureInfo.CurrentCulture, "Item.{0}", new object[] { args.Column.UniqueName } ) );
                        }
                    }
                } );
        }

        /// <summary>
        ///     Get the view model type for the given type name.
        /// </summary>
        /// <param name="viewModelTypeName">Type name of the view model.</param>
        /// <returns>Type of viewmodel.</returns>
        private Type GetViewModelType( String viewModelTypeName )
        {
            // Returns null when the name can't be resolved, which leaves ViewModelType null.
            Type type = Type.GetType( viewModelTypeName);
            return type;
        }

        private bool justNotClassType( Type type )
        {
            if ( type != null && type.BaseType != null )
            {
                // True only when the base type is exactly Object; a class with any other base
                // class returns false.
                return !( type.BaseType.Equals( typeof( System.Enum ) ) || type.Equals( typeof( System.Enum ) ) ) && type.BaseType.Equals( typeof( System.Object ) );
            }
            else
            {
                // Null types and types with no base type, such as Object itself or interfaces, are
                // not rebound.
                return false;
            }
        }


    }
}
