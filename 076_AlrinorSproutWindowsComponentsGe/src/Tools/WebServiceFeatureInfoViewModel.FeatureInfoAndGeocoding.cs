/*
 * Gathers information about a map position in two ways: per-layer feature info from WMS or ArcGIS
 * map image services, and a reverse-geocoded place name from Nominatim. AddWebServiceFeatureInfo
 * picks layers according to the tile definition's server type, queries them one after another and
 * adds each successful result to WebFeatureInfoItemViewModels. Every query uses the instance's
 * shared cancellationTokenSource token. GetNominatimGeoCodingDescription writes only to
 * Description and clears it on failure.
 */
#region Using Directives

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Data.Gml;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Geomatics.Geospatial.Esri;
using Alrinor.Sprout.Geomatics.Geospatial.Wms;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Branding;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.TreeView;
using Telerik.Windows.Data;

using Esri.ArcGISRuntime.Mapping;
using Microsoft.Win32;

using NLog;
using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.Threading.Tasks;

using System.Runtime.CompilerServices;

#endregion

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
    #region WebServiceFeatureInfoViewModel
	public sealed partial class WebServiceFeatureInfoViewModel : global::Caliburn.Micro.Screen,
		IViewModeHandler,
		Alrinor.Sprout.Utility.Events.IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>,
		Alrinor.Sprout.Utility.Events.IWeakEventListener,
		Alrinor.Sprout.Utility.Events.IWeakEventListener<Alrinor.Sprout.Workspace.Project.ProjectDeactivatingEventArgs>,
		Alrinor.Sprout.Utility.Events.IWeakEventListener<Alrinor.Sprout.Workspace.Project.ProjectPostActivatedEventArgs>
	{
        #region Private Functions
        /// <summary>
        /// Server types other than WmsServer and ArcGISMapImageServer add nothing. Layers are
        /// awaited one at a time, so a slow layer delays all the layers after it.
        /// </summary>
        private async Task AddWebServiceFeatureInfo(TileDefinition tileDefinition, ExtendedPosition extendedPosition)
        {
			var serviceServer = tileDefinition.TileSource.ServiceServer;
			var wmsServer = serviceServer as WmsServer;
			if (wmsServer != null)
			{
				// Only queryable WMS layers are asked, and each one uses the preferred feature
				// info kind.
				var wmsLayers = WmsServer.GetLayers(wmsServer.Layer, l => l.IsQueryable);
				foreach (var wmsLayer in wmsLayers)
				{
					var webFeatureInfoItemViewModel = new WebFeatureInfoItemViewModel(this.DocumentContext, wmsLayer, tileDefinition, extendedPosition, this.preferedWebFeatureInfoKind);
					// The handler is attached before the query, so it stays attached even when the
					// item is not added to the list.
					webFeatureInfoItemViewModel.PropertyChanged += this.OnItemViewModelPropertyChanged;
					if (await webFeatureInfoItemViewModel.GetFeatureInfo(this.cancellationTokenSource.Token))
					{
						// Inserting at index 0 reverses the order: for layers A then B, the list
						// shows B above A.
						this.WebFeatureInfoItemViewModels.Insert(0, new NodeViewModel<WebFeatureInfoItemViewModel>(webFeatureInfoItemViewModel));
					}
				}
				return;
			}

			// A server type that is neither WMS nor ArcGIS map image ends the method here without
			// adding anything.
			var arcGISMapImageServer = serviceServer as ArcGISMapImageServer;
			if (arcGISMapImageServer == null)
			{
				return;
			}
            // ArcGIS sublayers are chosen by visibility instead of queryability, and always use
            // FeatureQueryResult.
            var arcGISMapImageSubLayers = ArcGISMapImageServer.GetLayers(arcGISMapImageServer.Layer, l => l.IsVisible);
			foreach (var arcGISMapImageSubLayer in arcGISMapImageSubLayers)
			{
				var webFeatureInfoItemViewModel = new WebFeatureInfoItemViewModel(this.DocumentContext, arcGISMapImageSubLayer, tileDefinition, extendedPosition, WebFeatureInfoKind.FeatureQueryResult);
				webFeatureInfoItemViewModel.PropertyChanged += this.OnItemViewModelPropertyChanged;
				if (await webFeatureInfoItemViewModel.GetFeatureInfo(this.cancellationTokenSource.Token))
				{
					this.WebFeatureInfoItemViewModels.Insert(0, new NodeViewModel<WebFeatureInfoItemViewModel>(webFeatureInfoItemViewModel));
				}
			}
        }

        private async Task GetNominatimGeoCodingDescription(double wgs84Latitude, double wgs84Longitude)
        {
			try
			{
				// The invariant culture and F8 keep a '.' decimal separator and eight decimals
				// whatever the user's locale, so 52.5 becomes 52.50000000.
				var webRequest = WebRequest.CreateHttp(new Uri(string.Format(CultureInfo.InvariantCulture, "https://nominatim.openstreetmap.org/reverse?format=json&lat={0:F8}&lon={1:F8}", wgs84Latitude, wgs84Longitude)));
				webRequest.Timeout = 10000;
				// The product name is sent as the User-Agent header.
				webRequest.UserAgent = Product.Name;
				using (var webResponse = await webRequest.GetResponseAsync())
				{
					using (var responseStream = webResponse.GetResponseStream())
					{
						// A null stream leaves Description unchanged rather than clearing it.
						if (responseStream != null)
						{
							using (var streamReader = new StreamReader(responseStream, Encoding.UTF8))
							{
								var result = JsonConvert.DeserializeObject<Dictionary<string, object>>(streamReader.ReadToEnd());
								// The reply is read as a flat dictionary, and only the top-level
								// display_name value is used. A missing key or a null result
								// clears the description.
								if (result != null && result.TryGetValue("display_name", out object displayName))
								{
									this.Description = displayName.ToString();
								}
								else
								{
									this.Description = string.Empty;
								}
								webResponse.Close();
							}
						}
					}
				}
			}
			catch (Exception)
			{
				// Network, timeout and JSON errors all end up here, so callers see an empty
				// Description instead of an exception.
				this.Description = string.Empty;
			}
        }
        #endregion
	}
    #endregion
}
