/*
 * Values follow declaration order, so Undefined is 0 and the default. Appending keeps each earlier
 * member's number stable; for example, Custom stays 3.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Diagnostics;
using System.Windows.Interactivity;
namespace Alrinor.Sprout.Windows.Controls
{
    public enum SelectorValueSource
    {
        Undefined,
        ByCode,
        ByLayer,
        Custom,

        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        Inherited, Default, InLibrary, FeatureStyle, Feature, Specified, Selection, ByEntity, CollectionStyle, ByParentObject, Template, Popup
    }
}
