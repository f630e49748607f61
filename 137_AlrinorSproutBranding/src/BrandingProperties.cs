/*
 * Declares two WPF attached properties, a string Id and an object Source, owned by
 * BrandingProperties, whose change callbacks forward to BrandingManager. The static constructor
 * registers both before either field can be read, so any change of either value on an element
 * calls the matching BrandingManager handler with that element and the change arguments.
 */
using System.Runtime.CompilerServices;
using System.Windows;

namespace Alrinor.Sprout.Branding
{
    public static class BrandingProperties
    {
        public static readonly DependencyProperty IdProperty;
        public static readonly DependencyProperty SourceProperty;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetId(UIElement element)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetId(UIElement element, string value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetSource(UIElement element)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSource(UIElement element, object value)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static BrandingProperties()
        {
            // Each registered name must be unique for this owner type, because registering the
            // same name twice throws ArgumentException.
            IdProperty = DependencyProperty.RegisterAttached("Id", typeof(string), typeof(BrandingProperties), new PropertyMetadata(new PropertyChangedCallback(BrandingManager.OnIdChanged)));
            SourceProperty = DependencyProperty.RegisterAttached("Source", typeof(object), typeof(BrandingProperties), new PropertyMetadata(new PropertyChangedCallback(BrandingManager.OnSourceChanged)));
        }
    }
}
