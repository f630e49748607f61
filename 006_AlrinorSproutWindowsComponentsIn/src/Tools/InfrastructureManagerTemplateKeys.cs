
namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools
{
    using Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels;

    /// <summary>
    /// A collection of keys for resources used by the infrastructure manager.
    /// </summary>
    internal sealed class InfrastructureManagerTemplateKeys
    {
    }
}
