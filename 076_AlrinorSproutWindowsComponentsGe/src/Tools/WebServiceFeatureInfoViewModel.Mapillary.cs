/*
 * Looks up street-level images at one WGS84 point by querying the Mapillary graph images endpoint
 * with a bounding box whose two corners are both that point, then parses the reply as a GeoJSON
 * feature collection. Each feature is wrapped in a WebImageViewModel, and only those with a
 * non-empty thumbnail replace the contents of ImageSources. If any step throws, ImageSources is
 * emptied instead. In every case the method then raises change notifications for ImageSources and
 * IsBusy.
 */
namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading.Tasks;
    using Caliburn.Micro;
    using GeoJSON.Net.Feature;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
    using Alrinor.Sprout.Workspace.Project;
    using Newtonsoft.Json;

    /// <summary>
    /// View model for the feature info
    /// </summary>
    public sealed partial class WebServiceFeatureInfoViewModel : Screen, IViewModeHandler, IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>, IWeakEventListener, IWeakEventListener<ProjectDeactivatingEventArgs>, IWeakEventListener<ProjectPostActivatedEventArgs>
    {
        /// <summary>
        /// Launch the mapillary requests
        /// </summary>
        private async Task InitializeMapillaryAsync(double wgs84Longitude, double wgs84Latitude)
        {
            // Alias for the instance, used for the collection and the notifications that run after
            // the awaited response.
            var thisPointer = this;
            try
            {
                // Both bbox corners are the same point, so the box has zero size; for example,
                // longitude 4.9 and latitude 52.37 give bbox=4.9,52.37,4.9,52.37. InvariantCulture
                // keeps a decimal point under locales that would write a comma.
                var request = WebRequest.Create(new Uri(string.Format(CultureInfo.InvariantCulture, "https://graph.mapillary.com/images?" +
                                                 "fields=id,captured_at,thumb_256_url,thumb_2048_url" +
                                                 "&bbox={0},{1},{0},{1}&client_id={2}", wgs84Longitude, wgs84Latitude, MapillaryClientIdField.Value)));
                // Timeout is in milliseconds, so 10000 is ten seconds.
                request.Timeout = 10000;
                using (var response = await request.GetResponseAsync())
                {
                    using (var responseStreamMapillary = response.GetResponseStream())
                    {
                        // With no stream, ImageSources is left as it was, but the notifications
                        // below still fire.
                        if (responseStreamMapillary != null)
                        {
                            using (var responseStreamReader = new StreamReader(responseStreamMapillary, Encoding.UTF8))
                            {
                                // The whole body is read into one string before parsing, and a
                                // body of null parses to null, which skips the update.
                                var featureCollection = JsonConvert.DeserializeObject<FeatureCollection>(responseStreamReader.ReadToEnd());

                                if (featureCollection != null)
                                {
                                    using (var imageSourcesAppender = new BindableCollectionAppender<WebImageViewModel>(thisPointer.ImageSources))
                                    {
                                        // Clearing first makes the new results replace the images
                                        // from the previous point, not add to them.
                                        imageSourcesAppender.Clear();

                                        // Features whose thumbnail is null or empty are dropped,
                                        // so they never reach the collection.
                                        foreach (var webImageViewModel in featureCollection.Features.Select(feature => new WebImageViewModel(feature)).Where(webImageViewModel => !string.IsNullOrEmpty(webImageViewModel.Thumbnail)))
                                        {
                                            imageSourcesAppender.Add(webImageViewModel);
                                        }
                                    }
                                }

                                response.Close();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Clear could fail due to multithreading
                this.ImageSources.Clear();
            }

            // This runs after both success and failure, so the view refreshes either way.
            thisPointer.NotifyOfPropertyChange(nameof(thisPointer.ImageSources));
            thisPointer.NotifyOfPropertyChange(() => thisPointer.IsBusy);
        }
    }
}
