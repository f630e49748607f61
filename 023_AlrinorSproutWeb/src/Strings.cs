namespace Alrinor.Sprout.Web
{
    /// <summary>
    /// Texts of this library's log messages, read from its resources.
    /// </summary>
    internal static class Strings
    {
        internal static string ErrorAlrinorExchange =>
            Properties.Resources.ResourceManager.GetString("ErrorAlrinorExchange", Properties.Resources.Culture);
    }
}
