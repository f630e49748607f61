// The member 069's timeline (TimelineControl.SetHorizontalPositionForItem) sets on every ISatelliteInfoViewModel.
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    public sealed partial class GNSSSatelliteInfoViewModel
    {
        private bool outOfBounds;

        /// <summary>True when the timeline draws the row wider (its minimum width) than its time span.</summary>
        public bool OutOfBounds { get { return outOfBounds; } set { if (outOfBounds == value) return; outOfBounds = value; NotifyOfPropertyChange(() => OutOfBounds); } }
    }
}
