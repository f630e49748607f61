/*
 * Wraps a GeoJSON Feature that describes a web image and reads its metadata from the feature's
 * property bag. It falls back to a default when a property is missing or holds another type. Image
 * and thumbnail addresses are built by formatting a resource string with the image key and a pixel
 * size. GetPosition turns a GeoJSON point into a WGS84 position, choosing XY or XYZ by whether an
 * altitude is present. Nothing is cached: every read goes back to the feature.
 */
using Caliburn.Micro;
using GeoJSON.Net.Feature;
using GeoJSON.Net.Geometry;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using System;
using System.Globalization;
using IPosition = Alrinor.Sprout.Dom.IPosition;
using Point = GeoJSON.Net.Geometry.Point;
using Position = Alrinor.Sprout.Dom.Position;

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Geospatial.Properties.Resources;
  public sealed partial class WebImageViewModel : PropertyChangedBase
  {
    private readonly Feature feature;

    public WebImageViewModel(Feature feature)
    {
      // The feature is required because every property getter and GetPosition dereference it.
      this.feature = feature ?? throw new ArgumentNullException(nameof(feature));
    }

    public string CameraMake
    {
      get { return GetProperty(PropertyName.CameraMake, string.Empty); }
    }

    public string CameraModel
    {
      get { return GetProperty(PropertyName.CameraModel, string.Empty); }
    }

    public DateTime DateTime
    {
      get { return GetProperty(PropertyName.DateTime, DateTime.MinValue); }
    }

    public string Description
    {
      // With no user name this still returns " - ", because the separator is always prefixed.
      get { return " - " + UserName; }
    }

    public string Image
    {
      get { return string.IsNullOrEmpty(Key) ? string.Empty : GetImage(2048); }
    }

    public string Name
    {
      // The key is appended even when empty, so a feature without a key gets the prefix alone as
      // its name.
      get { return Resources.WebImageViewModel_ImageKeyPrefix + Key; }
    }

    public string Thumbnail
    {
      get { return string.IsNullOrEmpty(Key) ? string.Empty : GetImage(320); }
    }

    public string UserName
    {
      get { return GetProperty(PropertyName.UserName, string.Empty); }
    }

    private string Key
    {
      get { return GetProperty(PropertyName.Key, string.Empty); }
    }

    internal IPosition GetPosition()
    {
      // Only point geometries have a position. Any other geometry or a null geometry returns null,
      // as do missing or NaN coordinates.
      if (!(feature.Geometry is Point point))
      {
        return null;
      }

      if (point.Coordinates == null)
      {
        return null;
      }

      if (double.IsNaN(point.Coordinates.Latitude) || double.IsNaN(point.Coordinates.Longitude))
      {
        return null;
      }

      double latitude = point.Coordinates.Latitude.ToLatitude(AngularUnit.Degree);
      double longitude = point.Coordinates.Longitude.ToLongitude(AngularUnit.Degree);
      double? altitudeValue = point.Coordinates.Altitude;
      // A missing altitude becomes NaN, which the next step turns into a two-dimensional XY
      // position instead of XYZ.
      double altitude = altitudeValue.HasValue ? altitudeValue.GetValueOrDefault() : double.NaN;

      ICoordinateReferenceSystem crs = CoordinateReferenceSystem.WGS84;
      DimensionKind dimensionKind = double.IsNaN(altitude) ? DimensionKind.XY : DimensionKind.XYZ;
      return new Position(crs, latitude, longitude, altitude, dimensionKind);
    }

    private string GetImage(int size)
    {
      // The key fills argument 0 and the size fills argument 1; for example, 320 gives the
      // thumbnail. The invariant culture keeps the output independent of the user's culture
      // settings.
      return string.IsNullOrEmpty(Key) ? string.Empty : string.Format(CultureInfo.InvariantCulture, Resources.WebImageViewModel_ImageFormatString, Key, size);
    }

    private T GetProperty<T>(string key, T defaultValue)
    {
      object value;
      if ((feature.Properties == null) || (!feature.Properties.TryGetValue(key, out value)))
      {
        return defaultValue;
      }

      // A stored value of another type yields the default instead of throwing, for example a
      // string where a DateTime is expected. A stored null also yields the default, because null
      // never passes the type test.
      return (value is T) ? (T)value : defaultValue;
    }

    private static partial class PropertyName
    {
      public const string Key = "key";
    }
  }
}
