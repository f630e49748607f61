using Alrinor.Sprout.Branding;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// A ribbon button exported to a tab's group; RibbonTabViewModel places it by its
    /// IRibbonButtonPositionMetadata, and split and toggle buttons derive from it.
    /// </summary>
    public class ButtonViewModel : BrandableObject
    {
    }
}
