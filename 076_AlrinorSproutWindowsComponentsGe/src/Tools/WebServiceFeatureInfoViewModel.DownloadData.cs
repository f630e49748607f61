/*
 * Fetches a URL's body as bytes for this feature-info view model, accepting only responses whose
 * content type starts with "image". Every other outcome yields null: a non-image response and any
 * thrown exception are logged as errors first, while a null response stream returns null without
 * logging. Callers must therefore check the result for null rather than catch exceptions.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using Caliburn.Micro;
using GeoJSON.Net.Feature;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Windows.Components;
using NLog;
using Point = System.Windows.Point;
using System.Threading.Tasks;
using System.Net;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
    public sealed partial class WebServiceFeatureInfoViewModel : Screen, 
        IViewModeHandler, 
        IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>, 
        IWeakEventListener<ProjectDeactivatingEventArgs>,
        IWeakEventListener<ProjectPostActivatedEventArgs>
    {
        /// <summary>
        /// Runs in three stages, each of which can end in null: send the request, check the content
        /// type, then buffer the body.
        /// </summary>
        static async Task<byte[]> DownloadDataAsync(string requestUri)
        {
            try
            {
                System.Net.WebRequest request = System.Net.WebRequest.Create(new Uri(requestUri));
                // WebRequest.Timeout is in milliseconds, so 10000 is ten seconds.
                request.Timeout = 10000;
                using (System.Net.WebResponse response = await request.GetResponseAsync())
                {
                    string contentType = response.ContentType;
                    // A content type such as "text/xml" fails this prefix check and only its type
                    // is logged; a null ContentType throws here and is caught below.
                    if (!contentType.StartsWith("image"))
                    {
                        Logger.Error("Server response was {0}", contentType);
                        return null;
                    }

                    using (System.IO.Stream stream = response.GetResponseStream())
                    {
                        using (var ms = new MemoryStream())
                        {
                            if (stream != null)
                            {
                                // The whole body is buffered in memory, and ToArray then copies it
                                // into the returned array.
                                stream.CopyTo(ms);
                                return ms.ToArray();
                            }
                            else
                                return null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A malformed URI, a network error or a null content type all end here and fall
                // through to return null.
                Logger.Error(ex, "DownloadDataAsync");
            }

            return null;
        }
    }
}
