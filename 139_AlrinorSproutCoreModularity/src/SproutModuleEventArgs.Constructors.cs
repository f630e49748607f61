/*
 * Adds the constructor that stores the module info the event describes.
 */
namespace Alrinor.Sprout.Core.Modularity
{
    public partial class SproutModuleEventArgs
    {
        public SproutModuleEventArgs(SproutModuleInfo moduleInfo)
        {
            this.ModuleInfo = moduleInfo;
        }
    }
}
