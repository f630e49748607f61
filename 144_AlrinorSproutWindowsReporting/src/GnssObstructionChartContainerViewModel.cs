/*
 * Fills a GNSS obstruction chart for one satellite when its view attaches. Each observation record
 * of the active root's satellite supplies an epoch, azimuth, elevation, signal strength and a
 * negated elevation mask value. These are copied into separate chart lists keyed by ListIndex,
 * with the epochs repeated into three lists. The horizontal range is then set from the epochs, an
 * elevation-mask base line is added from the obstruction analysis settings, and two legend entries
 * are added whose factory depends on whether the satellite is an SV. Finally the tolerance and Y
 * ranges are fixed and the base attach logic runs.
 */
namespace Alrinor.Sprout.Windows.Reporting
{
    using System;
    using System.Collections.Generic;
    using CommonServiceLocator;
    using Alrinor.Sprout.Caliburn;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Windows.Components.Gnss.Internal;
    using Alrinor.Sprout.Windows.Components.Gnss.Resources;
    using Alrinor.Sprout.Windows.Components.Gnss.Tools;
    using Alrinor.Sprout.Windows.Components.Contracts;

    public sealed class GnssObstructionChartContainerViewModel : ChartContainerViewModel
    {
        /// <summary>
        /// Gets wrapper of GNSS obstruction.
        /// </summary>
        public IGNSSObstruction GNSSObstruction
        {
            // Null when the active root is not an IGNSSObstruction.
            get { return this.Context.ActiveRoot as IGNSSObstruction; }
        }

        protected override void InitializeLegendData()
        {
            // The base legend setup runs only when a service locator provider is set.
            if (ServiceLocator.IsLocationProviderSet)
            {
                base.InitializeLegendData();
            }
        }

        protected override void OnViewAttached(object view, object context)
        {
            var chartContainerView = view as GnssObstructionChartContainerView;
            // Views of any other type end the method here, so the base attach logic is not run for
            // them either.
            if (chartContainerView == null)
            {
                return;
            }

            var chart = chartContainerView.Chart;
            chart.ReferenceType = Dom.Gnss.DataPointTypes.Index;
            List<double> epochs = new List<double>();
            List<double> azimuths = new List<double>();
            List<double> elevations = new List<double>();
            List<double> signalStrengths = new List<double>();
            List<double> maskValues = new List<double>();
            // One pass builds five parallel lists with one value per record, so index i in each
            // list refers to the same record.
            foreach (IBasicObservationRecord basicObservationRecord in this.GNSSObstruction.Satellite.ObservationRecords)
            {
                epochs.Add(basicObservationRecord.EpochReceiveAt.Value);
                azimuths.Add(basicObservationRecord.AzimuthAngle.Value);
                elevations.Add(basicObservationRecord.ElevationAngle.Value);
                // SNR and mask values pass through Convert.ToSingle, so they are rounded to float
                // precision before being stored as double. The mask is the negated elevation; for
                // example, an elevation of 30 gives -30.
                signalStrengths.Add(Convert.ToSingle(basicObservationRecord.Snr.Value));
                maskValues.Add(-Convert.ToSingle(basicObservationRecord.ElevationAngle.Value));
            }
            // The loop variable is int, so each double epoch is explicitly converted and truncated
            // toward zero before it is added; for example, 12.7 is added as 12.
            foreach (int epoch in epochs)
            {
                chart.ChartItemsSource.HLists[ListIndex.List1].Add(epoch);
                chart.ChartItemsSource.HLists[ListIndex.List3].Add(epoch);
                chart.ChartItemsSource.HLists[ListIndex.List5].Add(epoch);
            }
            foreach (double azimuth in azimuths)
            {
                chart.ChartItemsSource.HLists[ListIndex.List0].Add(azimuth);
            }
            foreach (double elevation in elevations)
            {
                chart.ChartItemsSource.HLists[ListIndex.List2].Add(elevation);
            }
            foreach (double signalStrength in signalStrengths)
            {
                chart.ChartItemsSource.HLists[ListIndex.List4].Add(signalStrength);
            }
            foreach (double maskValue in maskValues)
            {
                chart.ChartItemsSource.HLists[ListIndex.GnssMask].Add(maskValue);
            }
            // The signal strength list is flagged as expected as soon as any record carries the L1
            // signal name. Each non-L1 record before that sets the flag false, so with no L1
            // record it ends false, and with no records it is not set here at all.
            foreach (IBasicObservationRecord observationRecord in this.GNSSObstruction.Satellite.ObservationRecords)
            {
                if (observationRecord.SignalName == SignalStrengthNames.L1.ToString())
                {
                    chart.ChartItemsSource.HLists[ListIndex.List4].IsExpectedData = true;
                    break;
                }
                chart.ChartItemsSource.HLists[ListIndex.List4].IsExpectedData = false;
            }
            // The horizontal max and min are taken from the untruncated epoch values, not the
            // int-converted ones added above.
            chart.SetMaxMinValue(new double?(Alrinor.Sprout.Math.Mathf.MaxOrNull(epochs.ToArray())), new double?(Alrinor.Sprout.Math.Mathf.MinOrNull(epochs.ToArray())));
            // Mask settings are looked up first by the satellite's sorted identity; the fixed key
            // below is tried only when that lookup returns null.
            Alrinor.Sprout.Dom.Gnss.ISatelliteObstructionAnalysisData satelliteObstructionAnalysisData = this.AppSettings.SatelliteSettings.ObstructionAnalysis.MapData.Find(this.GNSSObstruction.Satellite.SortedSatelliteIdentity);
            if (satelliteObstructionAnalysisData == null)
            {
                satelliteObstructionAnalysisData = this.AppSettings.SatelliteSettings.ObstructionAnalysis.MapData.Find(21474836480L);
            }
            // When neither lookup finds an entry, no mask base line is drawn.
            if (satelliteObstructionAnalysisData != null)
            {
                BaseLine baseLine = new BaseLine();
                baseLine.Title = Alrinor.Sprout.Windows.Components.Gnss.Resources.Strings.label_MarkElevationAngleVisibility;
                baseLine.Value = new double?(satelliteObstructionAnalysisData.ElevationAngleMask);
                baseLine.Style = Alrinor.Sprout.Windows.Components.Gnss.Resources.Components.GnssObstructionMaskLevelMarkerStyle;
                chart.RuleList.Add(baseLine);
            }
            Legend.IEntry legendEntry;
            // SV satellites get an entry that carries the valid record rates, the satellite's map
            // data and the expected rate from settings; other satellites get a caption-only entry.
            // In both cases the caption is the mask label when UseMask equals true, and the
            // elevation angle label otherwise.
            if (this.GNSSObstruction != null && this.GNSSObstruction.Satellite != null && this.GNSSObstruction.Satellite.IsSV)
            {
                legendEntry = SVEntryFactory.GetInstance(this.AppSettings.SatelliteSettings.ObstructionAnalysis.Sensitivity.UseMask == true ? Alrinor.Sprout.Windows.Components.Gnss.Resources.Strings.subLabel_Mask : Alrinor.Sprout.Windows.Components.Gnss.Resources.Strings.subLabel_ElevationAngle, this.GNSSObstruction.Satellite.ValidRecordRate.Value, this.GNSSObstruction.Satellite.ActualValidRecordRate.Value, this.AppSettings.SatelliteSettings.ObstructionAnalysis.MapData.Find(this.GNSSObstruction.Satellite.SortedSatelliteIdentity), this.AppSettings.SatelliteSettings.ObstructionAnalysis.ExpectedValidRecordRate.Value);
            }
            else
            {
                legendEntry = ObstructionSVEntryFactory.GetInstance(this.AppSettings.SatelliteSettings.ObstructionAnalysis.Sensitivity.UseMask == true ? Alrinor.Sprout.Windows.Components.Gnss.Resources.Strings.subLabel_Mask : Alrinor.Sprout.Windows.Components.Gnss.Resources.Strings.subLabel_ElevationAngle);
            }
            chart.ChartItemsSource.Legend.AddEntry(legendEntry);
            // The second legend entry, for signal strength, follows the same SV or non-SV choice.
            if (this.GNSSObstruction != null && this.GNSSObstruction.Satellite != null && this.GNSSObstruction.Satellite.IsSV)
            {
                legendEntry = SVEntryFactory.GetInstance(Alrinor.Sprout.Windows.Components.Gnss.Resources.Strings.subLabel_SignalStrength);
            }
            else
            {
                legendEntry = ObstructionSVEntryFactory.GetInstance(Alrinor.Sprout.Windows.Components.Gnss.Resources.Strings.subLabel_SignalStrength);
            }
            chart.ChartItemsSource.Legend.AddEntry(legendEntry);
            // Fixed ranges are applied, with max given before min: tolerance runs from 0 to 200
            // and the Y axis from 0 to 100.
            chart.SetMaxMinForTolerance(200.0, 0.0);
            chart.SetMaxMinY(new double?(100.0), 0.0);
            // Base attach logic runs last, after the chart data, rules and legend are in place.
            base.OnViewAttached(view, context);
        }
    }
}
