/*
 * Presents one online resource of a catalogue record. It can add that resource's URL to the stored
 * geospatial service settings as a web map service, or open it in the system browser. The
 * resource's protocol or name becomes the Header, and CanAdd matches the Header against known
 * service kinds. After a successful Add, Refresh raises change notifications so that CanAdd is
 * checked again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Geospatial.Csw;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Geospatial.Properties;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Geospatial.Properties.Resources;
    public sealed partial class CswRecordResourceViewModel : PropertyChangedBase
    {
        /// <summary>
        /// The set's case-insensitive comparer does not affect CanAdd. That check tests each entry
        /// with Header.Contains, which is an ordinal substring test.
        /// </summary>
        private static readonly HashSet<string> KnownWebMapServices = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)
                                                                     {
                                                                         "WWW:LINK-1.0-http--link",
                                                                         Resources.WebMapService_Kind,
                                                                         Resources.WebFeatureService_Kind
                                                                     };

        private readonly string name;
        private readonly ISettingGovernor<ServiceSettings> settingGovernor;
        private readonly CswRecordResource recordResource;

        public bool CanAdd
        {
            get
            {
                // This is a substring match, so a protocol such as "OGC:WMS-1.3.0" counts if it
                // contains one of the kinds.
                if (!KnownWebMapServices.Any(Header.Contains)) return false;
                // Only services of the web map kind are checked, with an exact case-sensitive URL
                // comparison. Once an identical URL is stored, Add is no longer offered.
                return !settingGovernor.Current.GeospatialServices.Where(s => s.ServiceKind == Resources.WebMapService_Kind).Any(s => string.Equals(s.Url, Url));
            }
        }

        /// <summary>
        /// Header falls back in order: Protocol, then Name, then a generic resource label. For
        /// example, an empty Protocol with the Name "Roads" gives "Roads".
        /// </summary>
        public string Header => !string.IsNullOrEmpty(RecordResource.Protocol)
            ? RecordResource.Protocol
            : string.IsNullOrEmpty(RecordResource.Name)
                ? Resources.CatalogueServiceSearch_Resource
                : RecordResource.Name;

        public CswRecordResource RecordResource => recordResource;

        public string ToolTip => !string.IsNullOrEmpty(RecordResource?.Description) ? RecordResource.Description : Header;

        public string Url => RecordResource.Url;

        public void Add()
        {
            // The writable copy is changed and then passed to Update. Changes made to it before
            // Update are not part of the current settings.
            ServiceSettings current = settingGovernor.GetWritableSettings();
            List<IGeospatialServiceSettings> geospatialServices = current.GeospatialServices;
            // Without a service list, the method returns without saving anything or raising
            // notifications.
            if (geospatialServices is null) return;

            // Services with empty names are left out of the set of existing names passed to the
            // numbering helper.
            string serviceName = NumberedNameBuilder.AppendNumberIfNameExits(name, geospatialServices.Where(mapservice => !string.IsNullOrEmpty(mapservice.Name)).Select(mapservice => mapservice.Name).ToHashSet());

            GeospatialServiceSettings service = new()
                                                {
                                                    Name = serviceName,
                                                    Url = Url,
                                                    ServiceKind = Resources.WebMapService_Kind
                                                };

            current.GeospatialServices.Add(service);
            settingGovernor.Update(current);

            Refresh();
        }

        public void NavigateTo()
        {
            try
            {
                // Only absolute URLs are accepted. A relative or malformed URL returns silently.
                if (!Uri.TryCreate(Url, UriKind.Absolute, out Uri uri)) return;
                // Schemes other than http, https and ftp, such as file, are never handed to the
                // shell.
                if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps && uri.Scheme != Uri.UriSchemeFtp) return;

                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
            catch (Exception e)
            {
                // A failure to start the process is shown to the user as an error dialog instead
                // of being propagated.
                TaskDialog.ShowError(e.Message);
            }
        }

        private bool IsExistingItem(IGeospatialServiceSettings s)
        {
            return string.Equals(s.Url, Url);
        }
    }
}
