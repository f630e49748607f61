namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    /// The constructor of a JetStream tree entry: its name, its kind ('Storage' or 'Project', which
    /// picks the icon) and the id of its parent entry.
    /// </summary>
    public sealed partial class AlrinorJetStreamAssetViewModel
    {
        public AlrinorJetStreamAssetViewModel(string name, string kind, string parent)
            : base(name, name, GetImageKey(kind))
        {
            this.kind = kind;
            this.parent = parent;
        }
    }
}
