namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// The technical-point service that GNSSTrackPresenter's relevant-measurement-point search takes; the search reads no member of it.
    /// </summary>
    internal interface ITechnicalPointService
    {
    }
}
