namespace Alrinor.Sprout.ComponentModel
{
    /// <summary>
    /// A view model that names the image shown with it, e.g. on its tab or pane.
    /// </summary>
    public interface IHaveImageKey
    {
        string ImageKey { get; }
    }
}
