/*
 * Attaches a string Key to Telerik PropertyGrid PropertyDefinition objects through a registered
 * attached property and its static get and set accessors.
 */
using System;
using System.Windows;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed class SproutPropertyDefinion
    {
        /// <summary>
        /// Defaults to null, so GetKey returns null for a definition that was never given a key.
        /// </summary>
        public static readonly DependencyProperty KeyProperty =
            DependencyProperty.RegisterAttached("Key", typeof (String), typeof (SproutPropertyDefinion),
                                                new PropertyMetadata(null));

        public static String GetKey(PropertyDefinition element)
        {
            return (String) element.GetValue(KeyProperty);
        }

        public static void SetKey(PropertyDefinition element, String value)
        {
            element.SetValue(KeyProperty, value);
        }
    }
}
