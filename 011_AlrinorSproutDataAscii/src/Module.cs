/*
 * Registers this named module at the default composition layer. Its Initialize and Uninitialize
 * hooks do nothing.
 */
using Alrinor.Sprout.Core.Modularity;
using System.ComponentModel.Composition;

namespace Alrinor.Sprout.Data.Ascii
{
    [SproutModule("Alrinor.Sprout.Data.Ascii")]
    [ModuleCompositionLayer(CompositionLayer.Default)]
    public sealed class Module : ISproutModule
    {
        #region ISproutModule Members

        public void Initialize()
        {
        }

        public void Uninitialize()
        {
        }

        #endregion
    }
}
