namespace Alrinor.Sprout.Windows.Notifications
{
    /// <summary>
    /// How a toast ended.
    /// </summary>
    public enum ToastResult
    {
        Invalid,
        Activated,
        UserCanceled,
        TimedOut
    }
}
