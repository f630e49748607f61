using Alrinor.Sprout.Geomatics.Geospatial.Wms.V111;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms {
  internal abstract class WmsConversionV111 {


    /// <summary>
    /// Creates an instance of <see cref="WmsLayer"/> using the specified wmsCapabilities instance.
    /// </summary>
    /// <param name="wmsCapabilities">The instance of <see cref="Alrinor.Sprout.Geomatics.Geospatial.Wms.V111.WMT_MS_Capabilities"/> to be used to create the <see cref="WmsLayer"/>.</param>
    /// <returns>
    /// <para>
    /// <c>null</c> if the specified instance of <see cref="Alrinor.Sprout.Geomatics.Geospatial.Wms.V111.WMT_MS_Capabilities"/> 
    /// does not have valid data.
    /// </para>
    /// <para>
    /// The instance of <see cref="WmsLayer"/>, otherwise.
    /// </para>
    /// </returns>
    internal static WmsLayer CreateWmsLayer(WMT_MS_Capabilities wmsCapabilities) {
      if (wmsCapabilities == null) {
        return null;
      }
      Capability capability = wmsCapabilities.Capability;
      if (capability == null) {
        return null;
      }
      Request request = capability.Request;
      // The GetMap address is resolved once here and passed down to every layer in the tree;
      // without it no layer is built at all, since images could not be requested.
      if (!(GetMapAdress(request) is string getMapAdress) || string.IsNullOrEmpty(getMapAdress)) {
        return null;
      }
      Layer layer = capability.Layer;
      return layer == null ? null : (WmsLayer)CreateWmsLayer(layer, getMapAdress);
    }

    /// <summary>
    /// Creates an instance of <see cref="GeographicBoundingBox"/> using the properties from the specified latLonBoundingBox instance.
    /// </summary>
    /// <param name="latLonBoundingBox">The instance of <see cref="LatLonBoundingBox"/> to be used to create the <see cref="GeographicBoundingBox"/>.</param>
    /// <returns>The instance of <see cref="GeographicBoundingBox"/>, or a non-initialized instance if any conversion failed.</returns>
    private static GeographicBoundingBox CreateGeographicBoundingBox(object latLonBoundingBox) {
      // Each bound is parsed on its own, so one unparsable value leaves just that bound at its
      // default while the others are still set.
      GeographicBoundingBox geograficBoundingBox = new GeographicBoundingBox();
      if (latLonBoundingBox == null) {
        return geograficBoundingBox;
      }
      // Bounds are parsed with the invariant culture, so a value such as "12.5" parses as 12.5
      // whatever the system's decimal separator.
      if (double.TryParse(((LatLonBoundingBox)latLonBoundingBox).minx, NumberStyles.Float, CultureInfo.InvariantCulture, out double minx)) {
        geograficBoundingBox.WestBoundLongitude = minx;
      }
      if (double.TryParse(((LatLonBoundingBox)latLonBoundingBox).maxx, NumberStyles.Float, CultureInfo.InvariantCulture, out double maxx)) {
        geograficBoundingBox.EastBoundLongitude = maxx;
      }
      if (double.TryParse(((LatLonBoundingBox)latLonBoundingBox).miny, NumberStyles.Float, CultureInfo.InvariantCulture, out double miny)) {
        geograficBoundingBox.SouthBoundLatitude = miny;
      }
      if (double.TryParse(((LatLonBoundingBox)latLonBoundingBox).maxy, NumberStyles.Float, CultureInfo.InvariantCulture, out double maxy)) {
        geograficBoundingBox.NorthBoundLatitude = maxy;
      }
      return geograficBoundingBox;
    }


    /// <summary>
    /// Creates an instance of <see cref="WmsLayer"/> using the specified layer instance.
    /// </summary>
    /// <param name="layer">The instance of <see cref="Alrinor.Sprout.Geomatics.Geospatial.Wms.V111.Layer"/> to be used to create the <see cref="WmsLayer"/>.</param>
    /// <param name="getMapAdress">The address of GetMap method for the specified WMS server.</param>
    /// <returns>
    /// <para>
    /// <c>null</c> if the specified <paramref name="layer"/> or <paramref name="getMapAdress"/> is missing.
    /// </para>
    /// <para>
    /// The instance of <see cref="WmsLayer"/>, otherwise.
    /// </para>
    /// </returns>
    private static WmsLayer CreateWmsLayer(object layer, object getMapAdress) {
      if (layer == null) {
        return null;
      }

      // A missing address stops the whole branch, matching the root check, so no layer ever lacks
      // a GetMap address.
      if (string.IsNullOrEmpty((string)getMapAdress)) {
        return null;
      }

      // Layers without a Name fall back to the Title, so category-only layers still get an
      // identifier; if both are empty the name stays empty or null.
      string name = ((Layer)layer).Name;
      if (string.IsNullOrEmpty(name)) {
        name = ((Layer)layer).Title;
      }

      WmsLayer wmsLayer = new WmsLayer(name, (string)getMapAdress) { Title = ((Layer)layer).Title, Description = (string)((Layer)layer).Abstract,
        GeographicBoundingBox = (GeographicBoundingBox)CreateGeographicBoundingBox(((Layer)layer).LatLonBoundingBox), IsQueryable = ((Layer)layer).queryable == LayerQueryable.Item1,
      };
      // SRS codes go into a set first, so a code listed twice is added once.
      string[] reference = ((Layer)layer).SRS;
      if (reference != null) {
        wmsLayer.AddCrsCodes(new HashSet<string>(reference));
      }
      Layer[] array = ((Layer)layer).Layer1;
      if (array == null) {
        return wmsLayer;
      }
      for (int index = 0; index < array.Length; ++index) {
        Layer layer1 = array[index];
        // Child layers inherit the parent's address; a child that yields null is still passed to
        // AddLayer.
        wmsLayer.AddLayer((WmsLayer)CreateWmsLayer(layer1, getMapAdress));
      }
      return wmsLayer;
    }

    /// <summary>
    /// Gets the WMS GetMap method adress from the specified request instance.
    /// </summary>
    /// <param name="request">The instance of <see cref="Alrinor.Sprout.Geomatics.Geospatial.Wms.V111.Request"/> to be used to retrieve the WMS GetMap method address.</param>
    /// <returns>
    /// <para>
    /// <c>null</c> if the WMS GetMap method address cannot be extracted from the specified request instance.
    /// </para>
    /// <para>
    /// The WMS GetMap method address, otherwise.
    /// </para>
    /// </returns>
    private static string GetMapAdress(object request) {
      if (request == null) {
        return null;
      }

      GetMap getMap = ((Request)request).GetMap;
      if (getMap == null) {
        return null;
      }

      DCPType[] dcpType = getMap.DCPType;
      if (dcpType == null || dcpType.Length == 0) {
        return null;
      }

      // Only the first DCPType entry is consulted; later entries are ignored even if the first
      // lacks an HTTP Get.
      DCPType dcpType2 = dcpType.FirstOrDefault();
      if (dcpType2 == null) {
        return null;
      }

      object[] http = dcpType2.HTTP;
      if (http == null) {
        return null;
      }

      // HTTP holds both Get and Post elements; only a Get resource is taken, so a server that
      // lists only Post yields null and no layer tree.
      Get get = http.OfType<Get>().FirstOrDefault();
      if (get == null) {
        return null;
      }

      OnlineResource onlineResource = get.OnlineResource;
      if (onlineResource == null) {
        return null;
      }

      string href = onlineResource.href;
      // An empty href is treated the same as a missing one and returned as null.
      return !string.IsNullOrEmpty(href) ? href : null;
    }
  }
}
