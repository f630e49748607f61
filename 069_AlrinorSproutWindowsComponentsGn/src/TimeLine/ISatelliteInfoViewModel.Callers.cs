// Member TimelineControl (SetHorizontalPositionForItem) sets on the satellite items, written from that caller.
namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    public partial interface ISatelliteInfoViewModel
    {
        /// <summary>True when the item is drawn wider (the 5-pixel minimum) than its time span.</summary>
        bool OutOfBounds { get; set; }
    }
}
