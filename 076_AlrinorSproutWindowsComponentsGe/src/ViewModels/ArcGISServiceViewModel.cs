namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;

using System;
using Esri.ArcGISRuntime.Portal;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Workspace;

/// <summary>
/// The map service view model.
/// </summary>
public abstract class ArcGISServiceViewModel : MapServiceViewModel
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ArcGISServiceViewModel"/> class.
    /// </summary>
    /// <param name="portalItem">
    /// The geospatial service.
    /// </param>
    protected internal ArcGISServiceViewModel(PortalItem portalItem)
    {
        // The null check comes first because every later line reads from the portal item.
        if (portalItem == null)
        {
            throw new ArgumentNullException("portalItem");
        }

        // Name and Title both take the portal item's title.
        this.Name = portalItem.Title;
        this.Title = portalItem.Title;
        this.Description = portalItem.Description;
        // ServiceUrl is read with no null check, so an item without a service URL throws here.
        this.ServiceUri = portalItem.ServiceUrl.AbsoluteUri;
        this.Copyright = portalItem.TermsOfUse;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ArcGISServiceViewModel"/> class.
    /// </summary>
    /// <param name="geospatialServiceSettings"></param>
    /// <param name="settingGovernor"></param>
    protected ArcGISServiceViewModel(IGeospatialServiceSettings geospatialServiceSettings, ISettingGovernor<ServiceSettings> settingGovernor)
        : base(geospatialServiceSettings, settingGovernor)
    {
    }

    /// <summary>
    /// Gets a value indicating whether can connect.
    /// </summary>
    public override bool CanConnect
    {
        get
        {
            // ArcGIS services always report that they can connect, whatever their settings.
            return true;
        }
    }

    /// <summary>
    /// Gets the image key.
    /// </summary>
    public override string ImageKey
    {
        get
        {
            return "ArcGIS";
        }
    }
}
