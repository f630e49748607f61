namespace Alrinor.Sprout.Branding
{
    /// <summary>
    /// The life stages of the application.
    /// </summary>
    public enum AppState
    {
        StartingUp,
        Running,
        ShuttingDown
    }
}
