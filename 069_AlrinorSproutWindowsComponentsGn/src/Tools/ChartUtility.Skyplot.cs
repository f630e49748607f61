using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
	internal abstract partial class ChartUtility
	{
		internal static void AddSkyplotDataItems(object gnssKernelResult, object colormapBrush, object item)
		{
			if (gnssKernelResult == null)
			{
				return;
			}
			ChartItem chartItem = (ChartItem)item;
			Func<double, double, bool> isValidValue = ChartUtility.IsValidValue;
			Func<DateTime, DateTime, bool> isContinuousEpoch = ChartUtility.IsContinuousEpoch;
			Func<double, double, bool> isContinuousValue = ChartUtility.IsContinuousValue;
			IGNSSProcessingParameters ignssprocessingParameters = gnssKernelResult as IGNSSProcessingParameters;
			// Without processing parameters the cut-off falls back to 0.2617993877991494 rad,
			// which is 15 degrees.
			double cutOffAngle = (ignssprocessingParameters != null) ? ignssprocessingParameters.CutOffAngle : 0.2617993877991494;
			Func<double, double, bool> isAboveCutOffAngle = (double x, double y) => ChartUtility.IsAboveCutOffAngle(x, y, cutOffAngle);
			ISet<GNSSSatelliteId> set = ((ignssprocessingParameters != null) ? ignssprocessingParameters.DisabledSatellites : null) ?? new HashSet<GNSSSatelliteId>();
			bool isPlanning = gnssKernelResult is IGNSSPlanning;
			// The dictionary is copied so that adding empty entries for disabled satellites leaves
			// the result's own data unchanged.
			Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>> set2 = new Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>>(((IGNSSKernelResult)gnssKernelResult).ElevationAzimuth);
			if (isPlanning)
			{
				// In planning mode every disabled satellite gets an entry, so it still appears as
				// a hidden, pinnable series even when it has no samples.
				foreach (GNSSSatelliteId satelliteId in set)
				{
					set2.TryAdd(satelliteId, new List<GNSSElevationAzimuth>());
				}
			}
			chartItem.ChartKind = ChartKind.PolarLine;
			int num = 0;
			foreach (KeyValuePair<GNSSSatelliteId, List<GNSSElevationAzimuth>> keyValuePair in from pair in set2
			orderby pair.Key
			select pair)
			{
				// Colours are taken in reverse sort order: with 4 satellites the first maps to 4
				// and the last to 1 on the 0..Count scale.
				SolidColorBrush solidColorBrush = (SolidColorBrush)ChartUtility.GetBrush(colormapBrush, set2.Count - num, 0.0, (double)set2.Count);
				string text = keyValuePair.Key.ToString();
				if (isPlanning && set.Contains(keyValuePair.Key))
				{
					chartItem.HiddenChartDataItemCollections.Add(text);
					ChartDataItemCollection chartDataItemCollection = new ChartDataItemCollection(text, false);
					chartDataItemCollection.Foreground = solidColorBrush.Color;
					chartDataItemCollection.Label = keyValuePair.Key.NumberString();
					chartDataItemCollection.IsEditable = false;
					chartDataItemCollection.Tag = keyValuePair.Key;
					chartDataItemCollection.IsPinnable = true;
					chartItem.Add(chartDataItemCollection, false);
					// The counter also advances for hidden satellites, so colours stay fixed
					// whichever satellites are disabled.
					num++;
					continue;
				}
				// Tracks over 500 samples are thinned by a stride of Count / 500 + 1, so 1200
				// samples give a stride of 3 and about 400 points are kept.
				int num3 = (keyValuePair.Value.Count > 500) ? (keyValuePair.Value.Count / 500 + 1) : 1;
				ChartDataItemCollection chartDataItemCollection2 = new ChartDataItemCollection(text);
				chartDataItemCollection2.Foreground = solidColorBrush.Color;
				chartDataItemCollection2.Label = keyValuePair.Key.NumberString();
				chartDataItemCollection2.IsEditable = false;
				chartDataItemCollection2.Tag = keyValuePair.Key;
				// The sampler takes skip and gap tests: each keep test is handed on negated.
				GenericNullablePairSampling genericNullablePairSampling = new GenericNullablePairSampling(num3, chartDataItemCollection2, (x, p) => !isValidValue(x, p), (x, p) => !isContinuousValue(x, p), (t, p) => !isContinuousEpoch(t, p), (y, p) => !isValidValue(y, p), (y, p) => !isAboveCutOffAngle(y, p), (t, p) => !isContinuousEpoch(t, p));
				foreach (GNSSElevationAzimuth gnsselevationAzimuth in keyValuePair.Value)
				{
					// Only samples with positive visibility supply plotted degree values; other
					// samples pass null, while the raw radian values still go to the validity and
					// cut-off checks.
					genericNullablePairSampling.AddSample((gnsselevationAzimuth.Status == GNSSElevationAzimuth.Visibility.Visible) ? new double?(gnsselevationAzimuth.Azimuth.ToAngleInUnit(AngularUnit.DecimalDegrees)) : default(double?), gnsselevationAzimuth.Azimuth, (gnsselevationAzimuth.Status == GNSSElevationAzimuth.Visibility.Visible) ? new double?(gnsselevationAzimuth.Elevation.ToAngleInUnit(AngularUnit.DecimalDegrees)) : default(double?), gnsselevationAzimuth.Elevation, gnsselevationAzimuth.Epoch.ToDateTime(DateTimeKind.Local));
				}
				ChartDataItemCollection arg = (ChartDataItemCollection)genericNullablePairSampling.Collection;
				arg.IsEditable = isPlanning;
				chartItem.Add(arg, false);
				num++;
			}
			// Any earlier overlay is cleared first, so a result without planning leaves no stale
			// horizon or obstructions.
			chartItem.Decorator = null;
			IGNSSPlanning ignssplanning = gnssKernelResult as IGNSSPlanning;
			if (ignssplanning == null)
			{
				return;
			}
			// A NaN cut-off angle means no horizon line is drawn.
			if (!double.IsNaN(ignssplanning.Parameters.CutOffAngle))
			{
				chartItem.Decorator = new ChartItem
				{
					Template = new ChartTemplate
					{
						Kind = ChartTemplateKind.Obstructions
					},
					ChartKind = ChartKind.PolarLine
				};
				GNSSObstruction gnssobstruction = new GNSSObstruction();
#if OTHER_DOMAIN_VERSION
				gnssobstruction.Label = Model.R.Symbols.Horizon;
#endif
				gnssobstruction.ElevationAzimuth = new List<GNSSElevationAzimuth>
				{
					new GNSSElevationAzimuth(ignssplanning.Parameters.CutOffAngle, 0.0)
				};
				GNSSObstruction gnssobstruction2 = gnssobstruction;
				chartItem.Decorator.Add((ChartDataItemCollection)gnssobstruction2.ToChartItemCollection(Color.FromArgb(byte.MaxValue, 128, 128, 128), true), false);
			}
			List<IGNSSObstruction> obstructions = ((IGNSSPlanningSite)ignssplanning.Parameters?.Site)?.Obstructions;
			if (obstructions == null || obstructions.Count <= 0)
			{
				return;
			}
			// Obstructions chain below the horizon overlay when it exists, otherwise directly
			// below the main item.
			ChartItem chartItem2 = chartItem.Decorator ?? chartItem;
			ChartItem chartItem3 = new ChartItem();
			ChartTemplate chartTemplate = new ChartTemplate();
			chartTemplate.Kind = ChartTemplateKind.Obstructions;
			chartItem3.Template = chartTemplate;
			chartItem3.ChartKind = ChartKind.PolarArea;
			chartItem2.Decorator = chartItem3;
			// Alpha 10 keeps obstruction areas faint so the tracks behind them stay visible.
			Color color = Color.FromArgb(10, 128, 128, 128);
			foreach (IGNSSObstruction ignssobstruction in ignssplanning.Parameters.Site.Obstructions)
			{
				chartItem2.Decorator.Add((ChartDataItemCollection)ignssobstruction.ToChartItemCollection(color, false), false);
			}
		}
	}
}
