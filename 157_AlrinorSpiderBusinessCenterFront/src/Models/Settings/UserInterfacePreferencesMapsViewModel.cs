/*
 * Edits map settings: the origin, the choice of background server, the WMS or tile server address,
 * attribution, and provider credentials. The entity constructor fills the model from key/value
 * configuration entries. One shared CustomServerAddress entry becomes either the WMS or the tile
 * address, depending on the BackgroundMapService entry. The conditional validation attributes read
 * flags derived from BackgroundMap, so which fields are required follows the chosen server. The
 * Create methods build dropdowns for the view. UpdateWmsServerAddressUrl writes the edited values
 * back into application settings, and clears all of them when AlrinorOsmServer is chosen.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Localization;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using static Alrinor.Spider.BusinessCenter.Frontend.Utils.AspNetCoreExtensions;


namespace Alrinor.Spider.BusinessCenter.Frontend.Models.Settings
{
    public class UserInterfacePreferencesMapsViewModel : MapViewModelBase
    {
        /// <summary>
        /// These three strings are the values BackgroundMap is compared against, and they are also
        /// the option values of the server dropdown.
        /// </summary>
        public const string AlrinorOsmServer = "AlrinorOsmServer";
        public const string CustomWmsServer = "CustomWmsServer";
        public const string CustomTileServer = "CustomTileServer";

        /// <summary>
        /// Defaults are an origin of 0,0 with zoom 1, and the zero value of the satellite
        /// availability enum.
        /// </summary>
        public UserInterfacePreferencesMapsViewModel()
        {
            MapOriginLong = default;
            MapOriginLat = default;
            MapOriginZoom = 1;
            SatelliteMapAvailability = default;
        }

        /// <summary>
        /// A null entity array keeps the defaults set by the parameterless constructor.
        /// </summary>
        public UserInterfacePreferencesMapsViewModel(ConfigurationEntity[] entities) : this()
        {
            if (entities == null)
            {
                return;
            }

            InitMapsViewModel(entities);
        }

        /// <summary>
        /// Entries with unlisted keys are skipped. When a key appears twice, the later entry wins,
        /// because each case simply overwrites its property.
        /// </summary>
        private void InitMapsViewModel(ConfigurationEntity[] entities)
        {
            foreach (var entity in entities)
            {
                switch (entity.Key)
                {
                    case "CustomServerAddress":
                        // BackgroundMap is set only here. Without a CustomServerAddress entry it
                        // stays null, even when a BackgroundMapService entry exists.
                        var backgroundMap = entities.FirstOrDefault(e => e.Key == "BackgroundMapService");

                        // Any background value other than CustomWmsServer, including a missing
                        // one, puts the address into TileServerAddress. For example,
                        // BackgroundMapService equal to CustomWmsServer sends the address to
                        // WmsServerAddress instead.
                        if (backgroundMap != null && backgroundMap.Value == CustomWmsServer)
                        {
                            WmsServerAddress = entity.Value;
                            BackgroundMap = backgroundMap.Value;
                        }
                        else
                        {
                            TileServerAddress = entity.Value;
                            BackgroundMap = backgroundMap?.Value;
                        }

                        continue;
                    case "WmsMapLayer":
                        WmsMapLayer = entity.Value;
                        continue;
                    case "MapAttribution":
                        MapAttribution = entity.Value;
                        continue;
                    case "MapAttributionLink":
                        MapAttributionLink = entity.Value;
                        continue;
                    case "MapProviderUsername":
                        MapProviderUsername = entity.Value;
                        continue;
                    case "MapProviderPassword":
                        MapProviderPassword = entity.Value;
                        continue;
                    case "MapOriginLong":
                        // Parsing uses the invariant culture, so a stored "8.5" reads the same
                        // under any UI culture. Values that do not parse keep the default.
                        if (double.TryParse(entity.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out var value))
                        {
                            MapOriginLong = value;
                        }
                        continue;
                    case "MapOriginLat":
                        if (double.TryParse(entity.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out var value1))
                        {
                            MapOriginLat = value1;
                        }
                        continue;
                    case "MapOriginZoom":
                        if (double.TryParse(entity.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out var value2))
                        {
                            MapOriginZoom = value2;
                        }
                        continue;
                    case "MapSatelliteImagery":
                        // The value is parsed as an int and cast to SatelliteMapAvailabilityFlags.
                        // A non-numeric value keeps the default.
                        if (int.TryParse(entity.Value, out int value3))
                        {
                            SatelliteMapAvailability = (SatelliteMapAvailabilityFlags)value3;
                        }

                        continue;
                }
            }
        }


        [Required(ErrorMessage = "IDS_CONFIGURATION_VIEW_ERROR_MAP_ORIGIN_REQUIRED")]
        public override sealed double MapOriginLong { get; set; }

        [Required(ErrorMessage = "IDS_CONFIGURATION_VIEW_ERROR_MAP_ORIGIN_REQUIRED")]
        public override sealed double MapOriginLat { get; set; }

        [Required(ErrorMessage = "IDS_CONFIGURATION_VIEW_ERROR_MAP_ORIGIN_REQUIRED")]
        public override sealed double MapOriginZoom { get; set; }

        public string BackgroundMap { get; set; }

        [RequiredIf("IsCustomWmsServer", ErrorMessage = "IDS_CONFIGURATION_VIEW_ERROR_MAP_URL")]
        [RegularExpressionIf("IsCustomWmsServer", @"^(?:http(s)?:\/\/)[\w.-]+(?:\.[\w\.-]+)+[\w\-\._~:\/?#[\]@!\$&'\(\)\*\{\}\+,;=.]+$", ErrorMessage = "IDS_CONFIGURATION_VIEW_ERROR_SERVER_ADDRESS")]
        public string WmsServerAddress { get; set; }

        [RequiredIf("IsCustomWmsServer", ErrorMessage = "IDS_CONFIGURATION_VIEW_ERROR_MAP_LAYER")]
        public string WmsMapLayer { get; set; }

        /// <summary>
        /// The same pattern is applied to the tile address, enforced only for CustomTileServer.
        /// </summary>
        [RequiredIf("IsCustomTileServer", ErrorMessage = "IDS_CONFIGURATION_VIEW_ERROR_MAP_URL")]
        [RegularExpressionIf("IsCustomTileServer", @"^(?:http(s)?:\/\/)[\w.-]+(?:\.[\w\.-]+)+[\w\-\._~:\/?#[\]@!\$&'\(\)\*\{\}\+,;=.]+$", ErrorMessage = "IDS_CONFIGURATION_VIEW_ERROR_TILE_ADDRESS")]
        public string TileServerAddress { get; set; }

        public bool IsCustomWmsServer => BackgroundMap == CustomWmsServer;

        public bool IsCustomTileServer => BackgroundMap == CustomTileServer;

        /// <summary>
        /// Attribution text is needed for either custom server but not for AlrinorOsmServer.
        /// </summary>
        public bool IsAttributionRequired => IsCustomTileServer || IsCustomWmsServer;
        [RequiredIf("IsAttributionRequired", ErrorMessage = "IDS_CONFIGURATION_VIEW_ERROR_MAP_LAYER_ATTRIBUTION")]
        public string MapAttribution { get; set; }

        /// <summary>
        /// The link is optional; the pattern is checked only once something has been entered.
        /// </summary>
        public bool ValidateAttributionLink => !string.IsNullOrEmpty(MapAttributionLink);

        [RegularExpressionIf("ValidateAttributionLink", @"^(?:http(s)?:\/\/)[\w.-]+(?:\.[\w\.-]+)+[\w\-\._~:\/?#[\]@!\$&'\(\)\*\{\}\+,;=.]+$", ErrorMessage = "IDS_CONFIGURATION_VIEW_ERROR_SERVER_ADDRESS")]
        public string MapAttributionLink { get; set; }
        /// <summary>
        /// This flag is not read from the entities, so whatever sets it decides whether a username
        /// and password become required.
        /// </summary>
        public bool IsMapProviderAuthenticationRequired { get; set; }

        [RequiredIf("IsMapProviderAuthenticationRequired", ErrorMessage = "IDS_CONFIGURATION_VIEW_ERROR_USERNAME_REQUIRED")]
        public string MapProviderUsername { get; set; }

        [RequiredIf("IsMapProviderAuthenticationRequired", ErrorMessage = "IDS_CONFIGURATION_VIEW_ERROR_PASSWORD_REQUIRED")]
        public string MapProviderPassword { get; set; }

        /// <summary>
        /// The option matching the current BackgroundMap gets Selected set. With a null
        /// BackgroundMap, no option does.
        /// </summary>
        public SelectList CreateServerSettingsList(IStringLocalizer lang)
        {
            var items = new List<SelectListItem>
            {
                new SelectListItem
                {
                    Value = AlrinorOsmServer,
                    Text = lang.Raw("IDS_CONFIGURATION_VIEW_MAP_OSM_SERVER"),
                    Selected = BackgroundMap == AlrinorOsmServer
                },
                new SelectListItem
                {
                    Value = CustomWmsServer,
                    Text = lang.Raw("IDS_CONFIGURATION_VIEW_MAP_CUSTOM_SERVER"),
                    Selected = BackgroundMap == CustomWmsServer
                },
                new SelectListItem
                {
                    Value = CustomTileServer,
                    Text = lang.Raw("IDS_CONFIGURATION_VIEW_TILE_CUSTOM_SERVER"),
                    Selected = BackgroundMap == CustomTileServer
                }
            };
            return new SelectList(items, "Value", "Text");
        }

        /// <summary>
        /// Offers three choices: off, administrators, and administrators plus users as the OR of
        /// both flags. Each option's value is the integer of its flags, written as text.
        /// </summary>
        public SelectList CreateSatelliteMapAvailabilityList(SatelliteMapAvailabilityFlags selectedValue, IStringLocalizer lang)
        {
            var items = new List<SelectListItem>
            {
                new SelectListItem
                {
                    Value = ((int)SatelliteMapAvailabilityFlags.Off).ToString(),
                    Text = lang.Raw("IDS_CONFIGURATION_VIEW_MAP_SATELLITE_IMAGERY_OFF")
                },
                new SelectListItem
                {
                    Value = ((int)SatelliteMapAvailabilityFlags.Administrators).ToString(),
                    Text = lang.Raw("IDS_CONFIGURATION_VIEW_MAP_SATELLITE_IMAGERY_ADMINISTRATORS")
                },
                new SelectListItem
                {
                    Value = ((int)(SatelliteMapAvailabilityFlags.Administrators | SatelliteMapAvailabilityFlags.User )).ToString(),
                    Text = lang.Raw("IDS_CONFIGURATION_VIEW_MAP_SATELLITE_IMAGERY_ADMINISTRATORS_USERS")
                }
            };

            // The selected enum is matched by its integer text, so a value outside the three
            // options marks no item.
            var selectedValueString = ((int)selectedValue).ToString();
            var selectedItem = items.FirstOrDefault(i => i.Value == selectedValueString);
            if (selectedItem != null)
            {
                selectedItem.Selected = true;
            }

            return new SelectList(items, "Value", "Text", selectedValue);
        }

        /// <summary>
        /// Copies the edited map settings into applicationState, changing this model along the way.
        /// </summary>
        internal void UpdateWmsServerAddressUrl(ISbcApplicationSettings applicationState)
        {
            // Choosing AlrinorOsmServer empties every custom server field on both the model and
            // the settings, so old custom values are not kept.
            if (BackgroundMap == AlrinorOsmServer)
            {
                WmsServerAddress = string.Empty;
                WmsMapLayer = string.Empty;
                TileServerAddress = string.Empty;
                MapAttribution = string.Empty;
                MapAttributionLink = string.Empty;
                MapProviderUsername = string.Empty;
                MapProviderPassword = string.Empty;
                applicationState.CustomServerAddress = string.Empty;
                applicationState.WmsMapLayer = string.Empty;
                applicationState.MapAttribution = string.Empty;
                applicationState.MapAttributionLink = string.Empty;
                applicationState.MapProviderUsername = string.Empty;
                applicationState.MapProviderPassword = string.Empty;
            }
            else
            {
                // A WMS address loses all trailing slashes, while a tile address is only trimmed
                // of whitespace. For example, ".../wms//" is stored as ".../wms". A null address
                // stays null.
                var mapUrl = BackgroundMap == CustomWmsServer
                    ? WmsServerAddress?.TrimEnd('/')
                    : TileServerAddress?.Trim();

                // A tile server uses no layer, so any leftover WMS layer is cleared before it is
                // copied.
                if (BackgroundMap == CustomTileServer)
                {
                    WmsMapLayer = string.Empty;
                }

                // CustomServerAddress holds whichever address was chosen, the counterpart of how
                // the entity constructor splits it by background map.
                applicationState.CustomServerAddress = mapUrl;
                applicationState.WmsMapLayer = WmsMapLayer;
                applicationState.MapAttribution = MapAttribution;
                applicationState.MapAttributionLink = MapAttributionLink;
                applicationState.MapProviderUsername = MapProviderUsername;
                applicationState.MapProviderPassword = MapProviderPassword;
            }
        }
    }
}
