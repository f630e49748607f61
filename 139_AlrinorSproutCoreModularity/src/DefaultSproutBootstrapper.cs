/*
 * Concrete bootstrapper that adds nothing to SproutBootstrapper and relies entirely on its base
 * constructor.
 */
namespace Alrinor.Sprout.Core.Modularity
{
    public class DefaultSproutBootstrapper : SproutBootstrapper
    {
        public DefaultSproutBootstrapper() : base()
        {
            
        }
    }
}
