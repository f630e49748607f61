namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using System;
    using System.Windows;
    using Telerik.Windows.Controls.Data.PropertyGrid;

    /// <summary>
    /// Identifies a PropertyViewer PropertyDefinition so that it can be used in other contexts.
    /// </summary>
    abstract class PropertyDefinitionIdentifier
    {
        /// <summary>
        /// Identifies the Key attached dependency property.
        /// </summary>
        public static readonly DependencyProperty KeyProperty =
            DependencyProperty.RegisterAttached(
                "Key",
                typeof(String),
                typeof(PropertyDefinitionIdentifier),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets a Key for the specified object.
        /// </summary>
        /// <param name="element">The object to query.</param>
        /// <returns>
        /// The Key for the PropertyDefinition.
        /// </returns>
        public static String GetKey(PropertyDefinition element)
        {
            // Returns null when no key was set, since the metadata default is null.
            return (String)element.GetValue(KeyProperty);
        }

        /// <summary>
        /// Sets the Key for the specified object.
        /// </summary>
        /// <param name="element">The object to modify.</param>
        /// <param name="value">The value to set.</param>
        public static void SetKey(PropertyDefinition element, String value)
        {
            // The key lets other code find a specific definition later; any string, including
            // null, is stored as given.
            element.SetValue(KeyProperty, value);
        }
    }
}
