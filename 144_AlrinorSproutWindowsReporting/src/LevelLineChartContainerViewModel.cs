/*
 * Builds a level line chart when its view attaches. Three red dashed lines are created from the
 * level settings: a base line and a tolerance line in display length units, and a negated close
 * error line in display PPM. When the kernel result has strata, the first stratum's F, FMin and
 * FMax set the extents of these lines. Close results, ordered by start and then end point number,
 * become measurement pairs in two chart lists, with elevation deltas in list 0 and PPM deltas in
 * list 1, and second-set results are appended when present. Legend entries and a tolerance range
 * derived from the lists are added before the base attach logic runs.
 */
namespace Alrinor.Sprout.Windows.Reporting
{
    using System.Collections.Generic;
    using System.Linq;
    using CommonServiceLocator;
    using Alrinor.Sprout.Caliburn;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Level.Internal;
    using Alrinor.Sprout.Windows.Components.Level.Resources;
    using Alrinor.Sprout.Windows.Components.Level.Tools;

    public sealed class LevelLineChartContainerViewModel : ChartContainerViewModel
    {
        private readonly IDocumentContext documentContext;

        public IDocumentContext Context
        {
            get { return this.documentContext; }
        }

        public ILevelLineApplication LevelLineApplication
        {
            // Null when the active root is not an ILevelLineApplication; the attach code checks
            // for this before reading results.
            get { return this.Context.ActiveRoot as ILevelLineApplication; }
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
            var levelLineChartContainerView = view as LevelLineChartContainerView;
            if (levelLineChartContainerView == null)
            {
                // Views of any other type end the method here, so the base attach logic is skipped
                // for them.
                return;
            }

            var chart = levelLineChartContainerView.Chart;
            chart.ReferenceType = LevelType.BaseLevel;
            // A null application and a null HasTwoMeasurementSets both count as a single
            // measurement set.
            bool hasTwoMeasurementSets = this.LevelLineApplication == null ? false : this.LevelLineApplication.HasTwoMeasurementSets.GetValueOrDefault();
            BaseLine baseLine = new BaseLine
            {
                Title = Strings.label_BaseLine,
                Style = Alrinor.Sprout.Windows.Components.Level.Resources.Components.SpecRedDashedLineStyle,
                Value = new double?(this.ConvertMeter2DisplayValue(this.AppSettings.LevelSettings.MaximumAllowedErrorForLevelBook))
            };
            BaseLine toleranceLine = new BaseLine
            {
                Title = Strings.label_BaseLine,
                Style = Alrinor.Sprout.Windows.Components.Level.Resources.Components.SpecRedDashedLineStyle,
                Value = new double?(this.ConvertMeter2DisplayValue(this.AppSettings.LevelSettings.MaximumAllowedErrorForLevelBook))
            };
            // The close error limit is drawn below zero, so the setting is negated; for example, a
            // limit of 5 in display PPM gives a line at -5.
            BaseLine closeErrorLine = new BaseLine
            {
                Title = Strings.label_BaseLine,
                Style = Alrinor.Sprout.Windows.Components.Level.Resources.Components.SpecRedDashedLineStyle,
                Value = new double?(-this.ConvertPPM2DisplayValue(this.AppSettings.LevelSettings.MaximumAllowedCloseErrorForLevelLine))
            };
            // Without strata, the three lines keep only their setting-based values and no close
            // results are added to the chart lists.
            if (this.LevelLineApplication != null && this.LevelLineApplication.KernelResult != null && this.LevelLineApplication.KernelResult.ActualPrecision.Strata != null)
            {
                // Only the first stratum's information sets the line extents.
                StrataModelInformation stratumInformation = this.LevelLineApplication.KernelResult.ActualPrecision.Strata.FirstOrDefault().StratumInformation;
                if (stratumInformation != null)
                {
                    baseLine.Min = new double?(this.ConvertMeter2DisplayValue(stratumInformation.F));
                    toleranceLine.Min = new double?(this.ConvertMeter2DisplayValue(stratumInformation.FMin));
                    toleranceLine.Max = new double?(this.ConvertMeter2DisplayValue(stratumInformation.FMax));
                    // The close error extent uses F like the base line, but converted as PPM and
                    // negated to match the sign of the line.
                    closeErrorLine.Min = new double?(this.ConvertPPM2DisplayValue(stratumInformation.F) * -1f);
                }
                // Sorting by start and then end point number gives a stable order; for example,
                // pairs 2-3, 1-3 and 1-2 come out as 1-2, 1-3, 2-3.
                foreach (CloseResult closeResult in
                    from c in this.LevelLineApplication.KernelResult.Closes
                    orderby c.StartPointNumber, c.EndPointNumber
                    select c)
                {
                    // Distance comes from LDelta when it is present. Otherwise it is computed from
                    // the start and end points looked up by id, and it stays null if that
                    // computation returns null. Both paths convert the value to display units.
                    double? distance = closeResult.LDelta.HasValue ? new double?(this.ConvertMeter2DisplayValue(closeResult.LDelta.Value)) : null;
                    if (distance == null)
                    {
                        distance = CloseResult.ComputeDistance(this.LevelLineApplication.BookItemCreator.Points.GetById(closeResult.StartPointId), this.LevelLineApplication.BookItemCreator.Points.GetById(closeResult.EndPointId));
                        distance = distance == null? null: new double?(this.ConvertMeter2DisplayValue(distance.Value));
                    }
                    // A result without a value still adds an empty MeasurementPair, so each list
                    // gets exactly one entry per close result and both lists stay index-aligned.
                    chart.ChartItemsSource.HLists[0].Add(closeResult.ElevationDelta.HasValue ? new MeasurementPair(closeResult.StartPointNumber, closeResult.EndPointNumber, new double?(this.ConvertMeter2DisplayValue(closeResult.ElevationDelta.Value)), null, distance, new Units(this.LinearUnit)) : new MeasurementPair());
                    // PPM pairs are labelled with the unitless meters-per-kilometer unit instead
                    // of the linear unit.
                    chart.ChartItemsSource.HLists[1].Add(closeResult.DeltaPpms.HasValue ? new MeasurementPair(closeResult.StartPointNumber, closeResult.EndPointNumber, new double?(this.ConvertPPM2DisplayValue(closeResult.DeltaPpms.Value)), null, distance, new Units(Units.UnitlessMetersPerKilometerValue)) : new MeasurementPair());
                }
                // Second-set pairs carry the refined value in the slot used for null in the first
                // set, and they leave the distance null.
                if (this.LevelLineApplication.HasTwoMeasurementSets == true)
                {
                    // Second-set entries are appended to the same two lists, after all of the
                    // first set's entries.
                    foreach (CloseResult secondCloseResult in
                        from c in this.LevelLineApplication.KernelResult.SecondMeasurementCollectionCloses
                        orderby c.StartPointNumber, c.EndPointNumber
                        select c)
                    {
                        chart.ChartItemsSource.HLists[0].Add(secondCloseResult.ElevationDelta.HasValue ? new MeasurementPair(secondCloseResult.StartPointNumber, secondCloseResult.EndPointNumber, new double?(this.ConvertMeter2DisplayValue(secondCloseResult.ElevationDelta.Value)), new double?(this.ConvertMeter2DisplayValue(secondCloseResult.ElevationRefinedDelta.Value)), null, new Units(this.LinearUnit)) : new MeasurementPair());
                        chart.ChartItemsSource.HLists[1].Add(secondCloseResult.DeltaPpms.HasValue ? new MeasurementPair(secondCloseResult.StartPointNumber, secondCloseResult.EndPointNumber, new double?(this.ConvertPPM2DisplayValue(secondCloseResult.DeltaPpms.Value)), new double?(this.ConvertPPM2DisplayValue(secondCloseResult.RefinedDeltaPpms.Value)), null, new Units(Units.UnitlessMetersPerKilometerValue)) : new MeasurementPair());
                    }
                }
            }
            // The base line and the close error line go to the rule list, while the tolerance line
            // goes to the basis data list.
            chart.RuleList.Add(baseLine);
            chart.BasisDataList.Add(toleranceLine);
            chart.RuleList.Add(closeErrorLine);
            Legend.IEntry baseLevelEntry = EntryFactory.GetInstance(LevelType.BaseLevel);
            chart.ChartItemsSource.Legend.AddEntry(baseLevelEntry);
            // With two measurement sets, the base line is also added as basis data, and a second
            // base level legend entry is added, followed by a refined base level entry.
            if (hasTwoMeasurementSets)
            {
                chart.BasisDataList.Add(baseLine);
                Legend.IEntry secondBaseLevelEntry = EntryFactory.GetInstance(LevelType.BaseLevel);
                chart.ChartItemsSource.Legend.AddEntry(secondBaseLevelEntry);
            }
            if (hasTwoMeasurementSets)
            {
                Legend.IEntry refinedBaseLevelEntry = EntryFactory.GetInstance(LevelType.RefinedBaseLevel);
                chart.ChartItemsSource.Legend.AddEntry(refinedBaseLevelEntry);
            }
            double? maxValueForBasisData;
            double? minValueForBasisData;
            // The tolerance range is computed from the filled lists, so this must run after all
            // pairs are added.
            this.ComputeMaxMinForBasisData(chart.ChartItemsSource.HLists, out maxValueForBasisData, out minValueForBasisData);
            chart.SetMaxMinForTolerance(maxValueForBasisData, minValueForBasisData);
            // Base attach logic runs last, after the lists, rules and legend are complete.
            base.OnViewAttached(view, context);
        }
    }
}
