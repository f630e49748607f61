namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    using Alrinor.Sprout.Windows.Components.Gnss.TimeLine;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;

    /// <inheritdoc />
    public sealed class GNSSTrackNodeViewModel
        : GNSSNodeViewModel<GNSSTrackViewModel>, ITimelineItemContainer<ITrackViewModel>
    {
        /// <inheritdoc />
        public GNSSTrackNodeViewModel(string id, GNSSTrackViewModel valueViewModel, params string[] dataTemplateKeys)
            : base(id, valueViewModel, dataTemplateKeys)
        {
        }

        /// <inheritdoc />
        ITrackViewModel ITimelineItemContainer<ITrackViewModel>.Value => base.Value;
    }
}
