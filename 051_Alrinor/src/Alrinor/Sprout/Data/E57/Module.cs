/*
 * Registers the E57 data assembly as a Sprout module on the default composition layer; Initialize
 * and Uninitialize do nothing.
 */
using Alrinor.Sprout.Core;
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Data.E57
{
  [ModuleCompositionLayer(CompositionLayer.Default)]
  [SproutModule("Alrinor.Sprout.Data.E57")]
  public sealed class Module : ISproutModule
  {
    public void Initialize()
    {
    }

    public void Uninitialize()
    {
    }
  }
}
