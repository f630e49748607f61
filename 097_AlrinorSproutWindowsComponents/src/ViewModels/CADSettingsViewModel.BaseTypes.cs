namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Interactivity;

    /// <summary>
    /// The view model for CAD Settings.
    /// </summary>
    public sealed partial class CADSettingsViewModel :
        Screen,
        IHandle<ModelChangedEventArgs>
    {
    }
}
