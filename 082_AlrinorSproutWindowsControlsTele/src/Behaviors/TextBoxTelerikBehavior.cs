namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    using System.Windows;
    using System.Windows.Controls.Primitives;

    using Alrinor.Sprout.Windows.Controls.Behaviors;

    /// <summary>
    /// Provides attached properties for the telerik context menu.
    /// </summary>
    public class TextBoxTelerikBehavior
    {
        #region Constants

        /// <summary>
        /// Setting this on a text box adds or removes a UseRadContextMenuBehaviour through
        /// ReplaceBehaviour.
        /// </summary>
        public static readonly DependencyProperty UseRadContextMenuProperty =
            DependencyProperty.RegisterAttached(
                "UseRadContextMenu",
                typeof(bool),
                typeof(TextBoxTelerikBehavior),
                new PropertyMetadata(false, UseRadContextMenuPropertyChanged));

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Attached Property to get the UseRadContextMenu Property. Shows the telerik context menu instead of the default context menu.
        /// </summary>
        /// <param name="object">
        /// The object.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = false),
        AttachedPropertyBrowsableForType(typeof(TextBoxBase))]
        public static bool GetUseRadContextMenu(DependencyObject @object)
        {
            return (bool)@object.GetValue(UseRadContextMenuProperty);
        }

        /// <summary>
        /// Attached Property to set the UseRadContextMenu Property.
        /// </summary>
        /// <param name="object">
        /// The object.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        public static void SetUseRadContextMenu(DependencyObject @object, bool value)
        {
            @object.SetValue(UseRadContextMenuProperty, value);
        }

        #endregion

        #region Methods

        private static void UseRadContextMenuPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.ReplaceBehaviour<UseRadContextMenuBehaviour>(e);
        }

        #endregion
    }
}
