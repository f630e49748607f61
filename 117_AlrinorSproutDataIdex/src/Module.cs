/*
 * Registers the IDEX data assembly as a default-layer Sprout module with empty lifecycle hooks.
 */
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Data.Idex
{
	[SproutModule("Alrinor.Sprout.Data.Idex")]
	[ModuleCompositionLayer(CompositionLayer.Default)]
	internal sealed class Module : ISproutModule
	{
		public void Initialize()
		{
		}

		public void Uninitialize()
		{
		}
	}
}
