/*
 * Plain data holder for a menu entry, with three settable string properties and no logic.
 */
namespace Alrinor.Sprout.Windows.Components.GridConfiguration
{
    public class StaticContextMenuEntry
    {
        public string ApplicationCommandKey { get; set; }
        public string Header { get; set; }
        public string ImageKey { get; set; }
    }

}
