namespace Alrinor.Sprout.Windows.Components.Tools
{
    /// <summary>
    /// Dock sites this part's tool windows are shown in.
    /// </summary>
    internal static class Pt
    {
        public const string Tools = "Tools";
    }
}
