/*
 * Declares a string attached property named SourceProperty for Telerik grid view columns, with
 * typed get and set accessors. No change callback is registered, so the property only stores a
 * value for other code to read.
 */
namespace Alrinor.Sprout.Windows.Components.AttachedProperties
{
    using System.Windows;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Math;

    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.GridView;

    public class NodeDistinctValueLoader
    {
        /// <summary>
        /// Defaults to null when a column has no value set.
        /// </summary>
        public static readonly DependencyProperty SourcePropertyProperty = DependencyProperty.RegisterAttached("SourceProperty", typeof(string), typeof(NodeDistinctValueLoader), new PropertyMetadata(null));

        public static string GetSourceProperty(GridViewColumn element)
        {
            return (string)element.GetValue(SourcePropertyProperty);
        }

        public static void SetSourceProperty(GridViewColumn element, string value)
        {
            element.SetValue(SourcePropertyProperty, value);
        }
    }
}
