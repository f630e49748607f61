/*
 * Wraps a map service view model in a closable screen for editing it. Opening the screen connects
 * and activates the service when it has a URI. Apply reconnects and closes only when the
 * connection reports no errors. Cancel disables validation and closes. Any deactivation of the
 * screen also deactivates the wrapped service.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using System;
using System.ComponentModel;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels
{
    public sealed class EditMapServiceViewModel : Screen
    {
        private readonly MapServiceViewModel mapService;

        public EditMapServiceViewModel(MapServiceViewModel mapService)
        {
            if (mapService == null)
            {
                throw new ArgumentNullException("mapService");
            }

            this.mapService = mapService;
            DisplayImageKey = mapService.ImageKey;
            DisplayName = mapService.Name;
        }

        public EditMapServiceViewModel(MapServiceViewModel mapService, string displayName, string displayImageKey)
        {
            if (mapService == null)
            {
                throw new ArgumentNullException("mapService");
            }

            this.mapService = mapService;
            // Null or empty arguments fall back to the service's own values, e.g. a displayName of
            // "" shows mapService.Name.
            DisplayImageKey = (string.IsNullOrEmpty(displayImageKey)) ? mapService.ImageKey : displayImageKey;
            DisplayName = (string.IsNullOrEmpty(displayName)) ? mapService.Name : displayName;
        }

        public MapServiceViewModel MapService { get { return mapService; } }

        public void Apply()
        {
            // The service is deactivated before validation, and each early return below leaves the
            // screen open with the service inactive.
            MapService.Deactivate();

            if (string.IsNullOrEmpty(mapService.ServiceUri))
            {
                return;
            }

            if (!mapService.HasValidConnection)
            {
                return;
            }
            // The screen closes only if HasErrors is false after this call.
            MapService.Connect(true);

            if (mapService.HasErrors)
            {
                return;
            }
            TryClose();
        }

        public void Cancel()
        {
            // Validation is turned off first, so the deactivate and close that follow run with
            // validation disabled.
            MapService.ValidationContext.DisableValidation();

            MapService.Deactivate();
            TryClose();
        }

        public void Connect()
        {
            //Deactivate the service, yet to be connected
            MapService.Deactivate();
            // The service is activated only when Connect(false) returns true; on failure it stays
            // deactivated.
            if (MapService.Connect(false))
            {
                MapService.Activate();
            }
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            // An empty URI skips connecting; Refresh then raises change notification for all bound
            // properties.
            if (!string.IsNullOrEmpty(MapService?.ServiceUri) && MapService.Connect(false))
            {
                MapService?.Activate();
            }

            base.Refresh();
        }

        protected override void OnDeactivate(bool close)
        {
            // Leaving the screen, whether closed or not, also deactivates the wrapped service.
            MapService?.Deactivate();
            base.OnDeactivate(close);
        }
    }
}
