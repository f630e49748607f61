/*
 * Handles a pick on the scene. It clears the previous results and temporary shapes, turns an
 * image-tile hit's local X/Y into WGS84 latitude and longitude in radians, and then awaits reverse
 * geocoding, imagery and feature-info queries one after another. It finishes by recording a
 * telemetry event named after the tile's service server.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Telemetry.Contracts;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace.Project;
using System.Collections.Generic;
using System.Threading;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
    /// <summary>
    /// Web 服务要素查看器的 ViewModel
    /// </summary>
    public sealed partial class WebServiceFeatureInfoViewModel
        : Screen, IViewModeHandler
        , IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>
        , IWeakEventListener<ProjectDeactivatingEventArgs>
        , IWeakEventListener<ProjectPostActivatedEventArgs>
    {
        #region 接口方法

        /// <summary>
        /// 拾取
        /// </summary>
        /// <param name="item"></param>
        public async void PickedProc(IIntersectionResult item)
        {
            // Clearing happens before the type check, so any pick empties the old results, even a
            // pick that is rejected afterwards.
            WebFeatureInfoItemViewModels.Clear();
            ClearTemporaryShapes(null);//清除图形

            // A different intersection type gives null here, and the method then does nothing
            // more.
            var tileResult = item as IImageTilePointIntersectionResult;

            if (tileResult != null && CanPickItem(tileResult))
            {
                // A token source is created only when none exists, so a later pick reuses it.
                if (cancellationTokenSource == null)
                {
                    cancellationTokenSource = new CancellationTokenSource();
                }

                IPoint3 pickedPoint = (IPoint3)tileResult.Point;
                // Only X and Y are used, with Z as NaN, and the WGS84 angles come from this
                // extended position.
                ExtendedPosition point = new ExtendedPosition(
                    new Position(CoordinateReferenceSystem.LocalGrid, pickedPoint.GetX(), pickedPoint.GetY(), double.NaN, DimensionKind.XY),
                    DataSource.UserEntered,
                    DocumentContext.Perspective);

                //位置无效，直接返回
                if (double.IsNaN(point.WGS84Latitude) || double.IsNaN(point.WGS84Longitude))
                {
                    // When there is no valid WGS84 location, the method stops with the list
                    // already cleared, and no telemetry is sent.
                    return;
                }

                double latitude = point.WGS84Latitude.ToLatitudeInUnit(AngularUnit.Radians);
                double longitude = point.WGS84Longitude.ToLongitudeInUnit(AngularUnit.Radians);

                // Each query starts only after the one before it has completed.
                await GetFeatureReverseGeocoding(latitude, longitude);

                await GetFeatureImages(latitude, longitude);

                await GetFeatureInfo(tileResult.TileDefinition, point);

                // If any link in this chain is null, the server is null and a null name is
                // recorded.
                IServiceServer serviceServer = tileResult.TileDefinition?.TileSource?.ServiceServer;

                var properties = new Dictionary<string, string>
                {
                    { "TelemetryPropertyKey", "TelemetryPropertyValue" }
                };
                properties.Add("TelemetryServiceKey", serviceServer?.Name);

                TelemetryClient.Instance.TrackFeature("TelemetryCategory", "TelemetryFeature", properties, null);
            }
        }

        #endregion
    }
}
