#nullable enable


namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;

    public sealed partial class HorizontalAlignmentWindowViewModel : InfrastructureWindowViewModel
    {
    }
}
