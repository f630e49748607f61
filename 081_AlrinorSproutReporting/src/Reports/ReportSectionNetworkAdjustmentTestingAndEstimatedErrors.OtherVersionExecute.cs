/*
 * Writes the testing and estimated-errors section of a network adjustment report as HTML. Table
 * rows come from the kernel result of the model's adjustment, and every pass/fail limit comes from
 * the best-fit result's statistics. Execute writes a heading, then up to three tables in a fixed
 * order: coordinate tests for horizontally fixed stations; one observation table holding
 * terrestrial observations, GNSS baselines and level lines; and an antenna-height table for the
 * baselines. Each test row shows numbers only after a redundancy and bias-to-noise filter, styles
 * w-test and t-test cells through a shared class writer, and reveals the estimated error only when
 * a test fails. Two early returns decide which of the later tables exist.
 */
namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Reporting.Properties;
    using Alrinor.Sprout.Workspace.Properties;

    public partial class ReportSectionNetworkAdjustmentTestingAndEstimatedErrors : ReportTemplateBase<ReportTemplateModel>
    {
        /// <summary>
        /// Renders the testing and estimated-errors section as HTML. It can write up to three
        /// tables: coordinate tests for horizontally fixed stations, observation tests
        /// (terrestrial, baseline and level-line rows in one table), and antenna-height tests. Each
        /// table is written only when it has rows.
        /// </summary>
        public override void Execute()
        {
            // Two bare newlines open the output. In HTML they are only whitespace and do not
            // change how the section renders.
            this.WriteLiteral("\n");
            this.WriteLiteral("\n");

            // The rows come from the kernel result (stations, measurements, level lines). Every
            // pass/fail limit is read from the best-fit result's Statistics, so both results must
            // describe the same adjustment.
            AdjustmentKernelResult fixedObservationsAdjustment = this.Model.Adjustment.KernelResult;
            // Model.Adjustment, its KernelResult and its Result are dereferenced with no null
            // check. If any of them is missing, the method throws after writing only the leading
            // newlines, before the heading.
            AdjustmentResult bestFitAdjustment = this.Model.Adjustment.Result;
            // The dimension decides several things: which t-test limit applies, whether station
            // t-tests are shown at all, whether terrestrial observations print as a single
            // height-difference row, and how the distance row is labelled.
            var dimension = bestFitAdjustment.AdjustmentContext.Dimension;
            // Every distance, angle, count and date in the section is formatted through this one
            // object, so unit and precision handling comes from a single place.
            var simpleNumberFormat = this.Format;
            // This is a direct cast rather than an 'as' test. ProjectSettings must implement
            // IUnitSettings, or an InvalidCastException is thrown before the heading is written.
            // Only DistanceUnit and DistanceUnitPrecision are read from it, for every MDB and
            // estimated-error value printed in distance form.
            var unitSettings = (IUnitSettings)this.Model.ProjectSettings;
            // Without display settings the default date/time format is used. It only affects the
            // date column of the antenna-height table.
            var dateTimeFormat = this.Model.DisplaySettings != null
                ? this.Model.DisplaySettings.DateTimeFormat
                : DateTimeFormat.Default;
            // The CRS of the adjustment settings picks the ordinate labels and the order of the
            // horizontal test rows for stations.
            var geodeticDatum = ((ICoordinateSystemParameter)bestFitAdjustment.AdjustmentContext.AdjustmentSettings).CRS;
            // At most one of these three flags can be true, because each needs a distinct datum
            // and coordinate-system pair. When none is true, the station rows get no ordinate
            // label cell.
            var hasGridCoordinates = geodeticDatum.GeodeticDatum == GeodeticDatumKind.Global &&
                                     geodeticDatum.CoordinateSystem == CoordinateSystemKind.Projected;
            // For example, a Global datum with a Geographic coordinate system sets only this flag.
            // Station rows then get Latitude and Longitude labels, and the first row reads the
            // NetworkNorthing test whatever coordinate order the project uses.
            var hasGeodeticCoordinates = geodeticDatum.GeodeticDatum == GeodeticDatumKind.Global &&
                                         geodeticDatum.CoordinateSystem == CoordinateSystemKind.Geographic;
            // A Local datum with a Geographic system gives the X and Y labels. A Local datum
            // paired with any other system matches none of the three flags.
            var hasLocalCoordinates = geodeticDatum.GeodeticDatum == GeodeticDatumKind.Local &&
                                      geodeticDatum.CoordinateSystem == CoordinateSystemKind.Geographic;
            // True only for east-north ordering. It matters only together with grid coordinates;
            // geodetic and local output always lists the northing-type test first.
            var coordinateOutputOrder = this.Model.ProjectSettings
                .CoordinateSystemSettings.CoordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastNorth;
            // Display filter, together with minimumRedundancy. A test is shown only if
            // |redundancy| > 1e-05 and |BNR| < 1000. For example, redundancy 0.000004 or BNR 1500
            // makes the whole row print dashes instead of numbers, which hides values from
            // near-unredundant observations. The antenna-height table does not apply this filter.
            var maximumBiasNoiseRatio = 1000d;
            // Both bounds are strict and use absolute values. A redundancy of exactly 1e-05 or a
            // BNR of exactly 1000 fails the filter, while a negative redundancy such as -0.3 is
            // tested as 0.3 and passes.
            var minimumRedundancy = 1e-05;
            // Writes the CSS class attribute for a passed or failed test cell. The caller writes
            // "<td" before it and ">" after it, so it must write only attribute text.
            var writeTestClass = new Action<bool>(this.WriteTestResultClass);
            // Runs before any output is written, so statistics on the adjustment context are
            // current before the tables are built.
            bestFitAdjustment.AdjustmentContext.Statistics.Calculate();

            // The heading is written unconditionally. When no station is horizontally fixed and
            // there are no measurements or level lines, the section consists of this heading
            // alone.
            this.WriteLiteral("<h3>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_TestingAndEstimatedErrors);
            this.WriteLiteral("</h3>\n");

            // The coordinate table is written only when at least one station is horizontally
            // fixed. The same predicate filters the loop below, so the table never has an empty
            // body.
            if (fixedObservationsAdjustment.Stations.Any(point => point.FixedType.HasFlag(PointFixedType.Horizontal)))
            {
                this.WriteLiteral("<h4>");
                this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_CoordinateTests);
                this.WriteLiteral("</h4>\n");
                // The header has eight columns: point, an unnamed ordinate-label column, MDB,
                // redundancy, BNR, w-test, estimated error and t-test. Each station's group of
                // three rows must fill these columns through plain cells plus the two spanning
                // cells of its first row.
                this.WriteLiteral("<table class=\"reportSettingsTable\">\n    <thead>\n        <tr>\n            <th>");
                this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Point);
                this.WriteLiteral("</th>\n            <th></th>\n            <th>");
                this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_MinimalDetectableBias_Unit_Abbreviated);
                this.WriteLiteral("</th>\n            <th>");
                this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Redundancy);
                this.WriteLiteral("</th>\n            <th>");
                this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_BiasNoiseRatio_Abbreviated);
                this.WriteLiteral("</th>\n            <th>");
                this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_WTest_Abbreviated);
                this.WriteLiteral("</th>\n            <th>");
                this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_EstimatedError_Unit_Abbreviated);
                this.WriteLiteral("</th>\n            <th>");
                this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_TTest);
                this.WriteLiteral("</th>\n        </tr>\n    </thead>\n    <tbody>\n");

                // The predicate is evaluated again here, so Stations is enumerated a second time.
                // Rows appear in the enumeration order of Stations, and only stations whose
                // FixedType includes the Horizontal flag are listed.
                foreach (var station in fixedObservationsAdjustment.Stations.Where(point => point.FixedType.HasFlag(PointFixedType.Horizontal)))
                {
                    // A one-dimensional adjustment uses its own t-test limit, see below.
                    var isOneDimensional = dimension == DimensionKind.OneDimensional;
                    // Both flags are reset for every station. A station with no AdjustedResult, or
                    // whose TTest is null, keeps both false: it gets a spanning dash in the t-test
                    // column, and its estimated errors depend on its w-tests alone.
                    var hasTTest = false;
                    var isTTestOk = false;
                    // Station t-tests are not shown for two-plus-one-dimensional adjustments even
                    // when a TTest exists. hasTTest then stays false, and the estimated error
                    // depends on the w-test alone.
                    if (station.AdjustedResult != null &&
                        station.AdjustedResult.TTest != null &&
                        dimension != DimensionKind.TwoPlusOneDimensional)
                    {
                        // Set before the comparison, so any station that reaches this branch gets
                        // its own styled t-test cell, whether the value passes, fails or is NaN.
                        hasTTest = true;
                        // A station passes when |t| <= limit. A NaN t-value fails this comparison,
                        // so isTTestOk is false. Unlike the baseline case below, NaN does not
                        // clear hasTTest here, so a NaN station t-test shows estimated errors on
                        // all three rows.
                        isTTestOk = System.Math.Abs(station.AdjustedResult.TTest.TTestValue) <=
                                    (isOneDimensional
                                        ? bestFitAdjustment.Statistics.TTestLimitOneDimensional
                                        : bestFitAdjustment.Statistics.TTestLimit);
                    }

                    // Each station takes three table rows (two horizontal ordinates and
                    // elevation). The point-id cell spans all three, so the second and third rows
                    // carry one cell fewer than the first.
                    this.WriteLiteral("        <tr>\n            <td rowspan=\"3\">");
                    // The point id fills the spanning first cell. It is written once per station
                    // and is not repeated on the following two rows.
                    this.Write(station.PointId());
                    this.WriteLiteral("</td>\n");
                    if (hasGridCoordinates == true)
                    {
                        // For grid coordinates the first label follows the project order.
                        // EastNorth puts Easting first, and every other order puts Northing first.
                        // The same flag chooses firstKind below, so label and test stay paired.
                        if (coordinateOutputOrder == true)
                        {
                            this.WriteLiteral("            <td>");
                            this.Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_Easting);
                            this.WriteLiteral("</td>\n");
                        }
                        else
                        {
                            this.WriteLiteral("            <td>");
                            this.Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_Northing);
                            this.WriteLiteral("</td>\n");
                        }
                    }
                    else if (hasGeodeticCoordinates == true)
                    {
                        // Geodetic coordinates ignore coordinateOutputOrder. Latitude is always
                        // the first label here, and it pairs with the NetworkNorthing test that
                        // firstKind selects when hasGridCoordinates is false.
                        this.WriteLiteral("            <td>");
                        this.Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_Latitude);
                        this.WriteLiteral("</td>\n");
                    }
                    else if (hasLocalCoordinates == true)
                    {
                        // Local coordinates also ignore the order setting. The first row is
                        // labelled X and is paired with the NetworkNorthing test.
                        this.WriteLiteral("            <td>");
                        this.Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_X);
                        this.WriteLiteral("</td>\n");
                    }

                    // This must match the label order written above. Only grid coordinates with
                    // east-north order put the easting test first; every other case, including
                    // latitude/longitude and X/Y, reads NetworkNorthing on the first row. Changing
                    // one without the other mislabels the values.
                    var firstKind = hasGridCoordinates & coordinateOutputOrder ? ObservationKind.NetworkEasting : ObservationKind.NetworkNorthing;
                    // Any missing link (no result, no w-test map, no entry for this kind) or a
                    // failed display filter produces five dashes. This keeps the column count
                    // equal to the header.
                    if (station.AdjustedResult != null &&
                        station.AdjustedResult.WTests != null &&
                        station.AdjustedResult.WTests.TryGetValue(firstKind, out var firstTest) &&
                        System.Math.Abs(firstTest.RedundancyValue) > minimumRedundancy &&
                        System.Math.Abs(firstTest.BNR) < maximumBiasNoiseRatio)
                    {
                        // The five cells of this branch (MDB, redundancy, BNR, w-test, estimated
                        // error) must stay in step with the five dashes of the else branch. If
                        // either side gains or loses a cell, the rest of the row shifts under the
                        // wrong header.
                        this.WriteLiteral("            <td>");
                        // MDB and estimated error are converted to the project distance unit and
                        // precision.
                        this.Write(simpleNumberFormat.AsDistance(firstTest.MDB, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        // Redundancy is printed without decimals, so values below 0.5 can appear
                        // as 0 even though they passed the 1e-05 filter.
                        this.Write(simpleNumberFormat.AsNumberNoDecimalPlaces(firstTest.RedundancyValue));
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        // BNR is printed with two decimals. Any value that reaches this cell is
                        // below 1000 in magnitude, because larger values never pass the filter
                        // above.
                        this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(firstTest.BNR));
                        this.WriteLiteral("</td>\n");
                        // A NaN w-value counts as passed. The cell is then styled as passing, and
                        // on its own it does not trigger an estimated error.
                        var isFirstTestOk = double.IsNaN(firstTest.WTestValue) ||
                                            System.Math.Abs(firstTest.WTestValue) <= bestFitAdjustment.Statistics.WTestLimit;
                        // The w-test limit is inclusive. With a limit of 3.0, w = -3.0 passes and
                        // gets the passing class, while w = 3.01 fails and gets the failing class
                        // written into this tag.
                        this.WriteLiteral("            <td");
                        writeTestClass(isFirstTestOk);
                        this.WriteLiteral(">");
                        // The raw w-value is printed even when it is NaN. NaN only forces the pass
                        // state to true; it does not replace the printed number with a dash.
                        this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(firstTest.WTestValue));
                        this.WriteLiteral("</td>\n");
                        // The estimated error is shown when this ordinate's w-test fails, or when
                        // the station has a t-test that fails. A failing station t-test therefore
                        // reveals estimated errors on all three ordinate rows, even where the
                        // w-tests pass.
                        if ((hasTTest == false || isTTestOk == true) && isFirstTestOk == true)
                        {
                            // Worked cases: no t-test with a passing w-test gives this dash; a
                            // passing t-test with a passing w-test also gives a dash; a failing
                            // t-test with a passing w-test, or any failing w-test, falls to the
                            // else branch and prints WTestEstimatedError.
                            this.WriteLiteral("            <td>");
                            this.Write("-");
                            this.WriteLiteral("</td>\n");
                        }
                        else
                        {
                            this.WriteLiteral("            <td>");
                            // The estimated error uses the same distance unit and precision as the
                            // MDB cell of the row, so the two columns read in the same unit.
                            this.Write(simpleNumberFormat.AsDistance(firstTest.WTestEstimatedError, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                            this.WriteLiteral("</td>\n");
                        }
                    }
                    else
                    {
                        // Five dashes stand in for MDB, redundancy, BNR, w-test and estimated
                        // error. The t-test cell that follows is written in either case, so the
                        // first row always has all eight cells.
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                    }

                    // The t-test cell is written only on the first row, and spans the three
                    // ordinate rows. A dash is written with the same span when no t-test applies,
                    // so the row structure does not change.
                    if (hasTTest == true)
                    {
                        // Styled by the same class writer as the w-test cells. A NaN t-value is
                        // printed here with the failing class, because NaN never satisfies the
                        // limit comparison that set isTTestOk.
                        this.WriteLiteral("            <td rowspan=\"3\"");
                        writeTestClass(isTTestOk);
                        this.WriteLiteral(">");
                        this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(station.AdjustedResult.TTest.TTestValue));
                        this.WriteLiteral("</td>\n");
                    }
                    else
                    {
                        this.WriteLiteral("            <td rowspan=\"3\">");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                    }
                    this.WriteLiteral("        </tr>\n");
                    // Rows two and three write only a label and five value cells. The point and
                    // t-test columns of these rows are covered by the rowspan="3" cells written on
                    // the first row.
                    this.WriteLiteral("        <tr>\n");

                    // Second-row labels are the mirror of the first row: the ordinate not shown
                    // above.
                    if (hasGridCoordinates == true)
                    {
                        // With EastNorth order, the second row is Northing, the reverse of the
                        // first row's Easting. Without it, the second row is Easting.
                        if (coordinateOutputOrder == true)
                        {
                            this.WriteLiteral("            <td>");
                            this.Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_Northing);
                            this.WriteLiteral("</td>\n");
                        }
                        else
                        {
                            this.WriteLiteral("            <td>");
                            this.Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_Easting);
                            this.WriteLiteral("</td>\n");
                        }
                    }
                    else if (hasGeodeticCoordinates == true)
                    {
                        // Longitude pairs with the NetworkEasting test that secondKind selects for
                        // geodetic coordinates.
                        this.WriteLiteral("            <td>");
                        this.Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_Longitude);
                        this.WriteLiteral("</td>\n");
                    }
                    else if (hasLocalCoordinates == true)
                    {
                        // Y likewise pairs with NetworkEasting for local coordinates, mirroring X
                        // on the first row.
                        this.WriteLiteral("            <td>");
                        this.Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_Y);
                        this.WriteLiteral("</td>\n");
                    }

                    // The mirror of firstKind; the two must always pick different kinds.
                    var secondKind = hasGridCoordinates & coordinateOutputOrder ? ObservationKind.NetworkNorthing : ObservationKind.NetworkEasting;
                    // The second ordinate goes through the same filter on its own. A station whose
                    // first ordinate passes and whose second fails shows numbers on one row and
                    // dashes on the other.
                    if (station.AdjustedResult != null &&
                        station.AdjustedResult.WTests != null &&
                        station.AdjustedResult.WTests.TryGetValue(secondKind, out var secondTest) &&
                        System.Math.Abs(secondTest.RedundancyValue) > minimumRedundancy &&
                        System.Math.Abs(secondTest.BNR) < maximumBiasNoiseRatio)
                    {
                        this.WriteLiteral("            <td>");
                        this.Write(simpleNumberFormat.AsDistance(secondTest.MDB, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write(simpleNumberFormat.AsNumberNoDecimalPlaces(secondTest.RedundancyValue));
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(secondTest.BNR));
                        this.WriteLiteral("</td>\n");
                        // Evaluated independently of the first ordinate. A failing first-row
                        // w-test does not reveal the estimated error on this row; only a failing
                        // station t-test links the rows.
                        var isSecondTestOk = double.IsNaN(secondTest.WTestValue) ||
                                             System.Math.Abs(secondTest.WTestValue) <= bestFitAdjustment.Statistics.WTestLimit;
                        this.WriteLiteral("            <td");
                        writeTestClass(isSecondTestOk);
                        this.WriteLiteral(">");
                        this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(secondTest.WTestValue));
                        this.WriteLiteral("</td>\n");
                        // Uses the station's hasTTest and isTTestOk from the top of the loop, so
                        // all three rows apply the same t-test side of the rule.
                        if ((hasTTest == false || isTTestOk == true) && isSecondTestOk == true)
                        {
                            this.WriteLiteral("            <td>");
                            this.Write("-");
                            this.WriteLiteral("</td>\n");
                        }
                        else
                        {
                            this.WriteLiteral("            <td>");
                            this.Write(simpleNumberFormat.AsDistance(secondTest.WTestEstimatedError, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                            this.WriteLiteral("</td>\n");
                        }
                    }
                    else
                    {
                        // The same five-dash fill as the first row. No t-test cell follows,
                        // because that column is covered by the span from row one.
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                    }

                    // The third row is always elevation, tested under NetworkHeight, whatever the
                    // coordinate system.
                    this.WriteLiteral("        </tr>\n        <tr>\n            <td>");
                    this.Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_Elevation);
                    this.WriteLiteral("</td>\n");

                    // The height test goes through the same redundancy and BNR filter. A station
                    // can therefore show numbers on the elevation row while both horizontal rows
                    // show dashes, or the reverse.
                    if (station.AdjustedResult != null &&
                        station.AdjustedResult.WTests != null &&
                        station.AdjustedResult.WTests.TryGetValue(ObservationKind.NetworkHeight, out var heightTest) &&
                        System.Math.Abs(heightTest.RedundancyValue) > minimumRedundancy &&
                        System.Math.Abs(heightTest.BNR) < maximumBiasNoiseRatio)
                    {
                        this.WriteLiteral("            <td>");
                        this.Write(simpleNumberFormat.AsDistance(heightTest.MDB, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write(simpleNumberFormat.AsNumberNoDecimalPlaces(heightTest.RedundancyValue));
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(heightTest.BNR));
                        this.WriteLiteral("</td>\n");
                        var isHeightTestOk = double.IsNaN(heightTest.WTestValue) ||
                                             System.Math.Abs(heightTest.WTestValue) <= bestFitAdjustment.Statistics.WTestLimit;
                        this.WriteLiteral("            <td");
                        writeTestClass(isHeightTestOk);
                        this.WriteLiteral(">");
                        this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(heightTest.WTestValue));
                        this.WriteLiteral("</td>\n");
                        // A failing height w-test reveals only this row's estimated error. The
                        // horizontal rows are already written and are not affected.
                        if ((hasTTest == false || isTTestOk == true) && isHeightTestOk == true)
                        {
                            this.WriteLiteral("            <td>");
                            this.Write("-");
                            this.WriteLiteral("</td>\n");
                        }
                        else
                        {
                            this.WriteLiteral("            <td>");
                            this.Write(simpleNumberFormat.AsDistance(heightTest.WTestEstimatedError, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                            this.WriteLiteral("</td>\n");
                        }
                    }
                    else
                    {
                        // Five dashes again, with no t-test cell, since that column is covered by
                        // the first row's span.
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                    }
                    // Closes the third row. The next station starts a new group of three rows with
                    // its own spanning point and t-test cells.
                    this.WriteLiteral("        </tr>\n");
                }

                // The tbody and table are closed inside the if, so no coordinate-table markup is
                // written when no station is horizontally fixed.
                this.WriteLiteral("    </tbody>\n</table>\n");
            }

            // Nothing to test beyond the coordinate table, so the method returns here. This also
            // skips the antenna table, which needs baselines and therefore measurements.
            if (fixedObservationsAdjustment.Measurements.Any() == false &&
                fixedObservationsAdjustment.LevelLineApplications.Any() == false)
            {
                return;
            }

            // Reaching this point means at least one measurement or level line exists, and each of
            // them writes at least one row, so this table's body is never empty.
            this.WriteLiteral("<h4>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_ObservationTests);
            this.WriteLiteral("</h4>\n");
            // Eight columns. The first holds the observation-kind label (direction, zenith,
            // distance, DX, DY, DZ, height difference or level line), and the second holds the
            // source–target pair; the remaining six line up with the value cells written per row.
            this.WriteLiteral("<table class=\"reportSettingsTable\">\n    <thead>\n        <tr>\n            <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Point);
            this.WriteLiteral("</th>\n            <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Observation);
            this.WriteLiteral("</th>\n            <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_MinimalDetectableBias_Unit_Abbreviated);
            this.WriteLiteral("</th>\n            <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Redundancy_Abbreviated);
            this.WriteLiteral("</th>\n            <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_BiasNoiseRatio);
            this.WriteLiteral("</th>\n            <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_WTest);
            this.WriteLiteral("</th>\n            <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Estimated_Error_Abbreviated);
            this.WriteLiteral("</th>\n            <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_TTest_Abbreviated);
            this.WriteLiteral("</th>\n        </tr>\n    </thead>\n    <tbody>\n");

            // Baselines are excluded here and written in their own loop below, after all
            // terrestrial observations, inside the same table.
            foreach (var measurement in fixedObservationsAdjustment.Measurements.Where(observation => !(observation is IGNSSBaseline)))
            {
                // The loop's filter is an 'is' type test on IGNSSBaseline, so every measurement
                // that is not a baseline comes here. Each one opens its first row here, and the
                // dimension check below decides between one row and three.
                this.WriteLiteral("        <tr>\n");
                // In a two-plus-one-dimensional adjustment a terrestrial observation is reported
                // only as one height-difference row. The continue skips the direction, zenith and
                // distance rows.
                if (dimension == DimensionKind.TwoPlusOneDimensional)
                {
                    // The kind label goes in the first column and the source–target pair in the
                    // second. This is a different layout from the station table, where the point
                    // id comes first.
                    this.WriteLiteral("            <td>");
                    this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_DeltaHeight_Abbreviated);
                    this.WriteLiteral("</td>\n            <td>");
                    this.Write(measurement.Source.PointId());
                    this.WriteLiteral(" - ");
                    this.Write(measurement.Target.PointId());
                    this.WriteLiteral("</td>\n");

                    // The same display filter as the station rows. Terrestrial rows fill six cells
                    // after the two label cells, because they also carry their own t-test column.
                    if (measurement.AdjustedResult != null &&
                        measurement.AdjustedResult.WTests != null &&
                        measurement.AdjustedResult.WTests.TryGetValue(ObservationKind.HeightDifference, out var heightDifferenceTest) &&
                        System.Math.Abs(heightDifferenceTest.RedundancyValue) > minimumRedundancy &&
                        System.Math.Abs(heightDifferenceTest.BNR) < maximumBiasNoiseRatio)
                    {
                        // MDB and estimated error of a height difference are printed as distances
                        // with the project unit and precision.
                        this.WriteLiteral("            <td>");
                        this.Write(simpleNumberFormat.AsDistance(heightDifferenceTest.MDB, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write(simpleNumberFormat.AsNumberNoDecimalPlaces(heightDifferenceTest.RedundancyValue));
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(heightDifferenceTest.BNR));
                        this.WriteLiteral("</td>\n");
                        // The same inclusive w-test rule as the station rows. A NaN
                        // height-difference w-value is styled as passing and shows a dash for its
                        // estimated error.
                        var isHeightDifferenceOk = double.IsNaN(heightDifferenceTest.WTestValue) ||
                                                   System.Math.Abs(heightDifferenceTest.WTestValue) <= bestFitAdjustment.Statistics.WTestLimit;
                        this.WriteLiteral("            <td");
                        writeTestClass(isHeightDifferenceOk);
                        this.WriteLiteral(">");
                        this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(heightDifferenceTest.WTestValue));
                        this.WriteLiteral("</td>\n");
                        // Observation rows have no t-test, so the estimated error depends only on
                        // the w-test. The trailing t-test cell is always a dash.
                        if (isHeightDifferenceOk == true)
                        {
                            this.WriteLiteral("            <td>");
                            this.Write("-");
                            this.WriteLiteral("</td>\n");
                        }
                        else
                        {
                            this.WriteLiteral("            <td>");
                            this.Write(simpleNumberFormat.AsDistance(heightDifferenceTest.WTestEstimatedError, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                            this.WriteLiteral("</td>\n");
                        }
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                    }
                    else
                    {
                        // Six dashes cover MDB through t-test, so a filtered height difference
                        // still fills the eight header columns together with its two label cells.
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                    }
                    this.WriteLiteral("        </tr>\n");
                    // The continue skips only the rest of this observation. The loop goes on with
                    // the next terrestrial measurement, and baselines and level lines are still
                    // written afterwards.
                    continue;
                }

                // Outside two-plus-one mode each observation takes three rows: direction, zenith
                // angle and distance. Only the direction row carries the source–target ids; the
                // other rows leave that cell empty.
                this.WriteLiteral("            <td>");
                // Direction row label. Together with the zenith and distance rows below, each
                // terrestrial observation contributes exactly three rows in this mode.
                this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Direction_Abbreviated);
                this.WriteLiteral("</td>\n            <td>");
                this.Write(measurement.Source.PointId());
                this.WriteLiteral(" - ");
                this.Write(measurement.Target.PointId());
                this.WriteLiteral("</td>\n");

                // An observation whose WTests map has no Direction entry, or whose entry fails the
                // filter, gets a dashed direction row. Its zenith and distance rows are decided
                // independently.
                if (measurement.AdjustedResult != null &&
                    measurement.AdjustedResult.WTests != null &&
                    measurement.AdjustedResult.WTests.TryGetValue(ObservationKind.Direction, out var directionTest) &&
                    System.Math.Abs(directionTest.RedundancyValue) > minimumRedundancy &&
                    System.Math.Abs(directionTest.BNR) < maximumBiasNoiseRatio)
                {
                    this.WriteLiteral("            <td>");
                    // Direction and zenith MDB and estimated error are angles, so they use angle
                    // formatting instead of the distance unit.
                    this.Write(simpleNumberFormat.AsAngle(directionTest.MDB, true));
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write(simpleNumberFormat.AsNumberNoDecimalPlaces(directionTest.RedundancyValue));
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(directionTest.BNR));
                    this.WriteLiteral("</td>\n");
                    // Direction and zenith use the same WTestLimit as distances; only the
                    // formatting of MDB and estimated error differs.
                    var isDirectionOk = double.IsNaN(directionTest.WTestValue) ||
                                        System.Math.Abs(directionTest.WTestValue) <= bestFitAdjustment.Statistics.WTestLimit;
                    this.WriteLiteral("            <td");
                    writeTestClass(isDirectionOk);
                    this.WriteLiteral(">");
                    this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(directionTest.WTestValue));
                    this.WriteLiteral("</td>\n");
                    if (isDirectionOk == true)
                    {
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                    }
                    else
                    {
                        this.WriteLiteral("            <td>");
                        // The estimated error is formatted as an angle, like the MDB cell of this
                        // row, not with the distance unit.
                        this.Write(simpleNumberFormat.AsAngle(directionTest.WTestEstimatedError, true));
                        this.WriteLiteral("</td>\n");
                    }
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                }
                else
                {
                    // Six dashes fill MDB through t-test when the direction test is missing or
                    // filtered out.
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                }
                this.WriteLiteral("        </tr>\n");

                // The zenith row leaves the observation column empty. The ids appear only on the
                // direction row above.
                this.WriteLiteral("        <tr>\n            <td>");
                this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Zenith_Abbreviated);
                this.WriteLiteral("</td>\n            <td></td>\n");

                // Zenith is read from the ZenithAngle entry under the same redundancy and BNR
                // filter as every other terrestrial row.
                if (measurement.AdjustedResult != null &&
                    measurement.AdjustedResult.WTests != null &&
                    measurement.AdjustedResult.WTests.TryGetValue(ObservationKind.ZenithAngle, out var zenithTest) &&
                    System.Math.Abs(zenithTest.RedundancyValue) > minimumRedundancy &&
                    System.Math.Abs(zenithTest.BNR) < maximumBiasNoiseRatio)
                {
                    this.WriteLiteral("            <td>");
                    this.Write(simpleNumberFormat.AsAngle(zenithTest.MDB, true));
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write(simpleNumberFormat.AsNumberNoDecimalPlaces(zenithTest.RedundancyValue));
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(zenithTest.BNR));
                    this.WriteLiteral("</td>\n");
                    var isZenithOk = double.IsNaN(zenithTest.WTestValue) ||
                                     System.Math.Abs(zenithTest.WTestValue) <= bestFitAdjustment.Statistics.WTestLimit;
                    this.WriteLiteral("            <td");
                    writeTestClass(isZenithOk);
                    this.WriteLiteral(">");
                    this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(zenithTest.WTestValue));
                    this.WriteLiteral("</td>\n");
                    if (isZenithOk == true)
                    {
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                    }
                    else
                    {
                        this.WriteLiteral("            <td>");
                        this.Write(simpleNumberFormat.AsAngle(zenithTest.WTestEstimatedError, true));
                        this.WriteLiteral("</td>\n");
                    }
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                }
                else
                {
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                }
                this.WriteLiteral("        </tr>\n");

                this.WriteLiteral("        <tr>\n");
                // Only the label depends on the dimension. The test is always read from the
                // SlopeDistance entry. The two-plus-one branch cannot be reached here, because of
                // the continue above. Any other dimension gets a dash label.
                if (dimension == DimensionKind.OneDimensional)
                {
                    this.WriteLiteral("            <td>");
                    this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_HorizontalDistance_Abbreviated);
                    this.WriteLiteral("</td>\n");
                }
                else if (dimension == DimensionKind.ThreeDimensional || dimension == DimensionKind.TwoPlusOneDimensional)
                {
                    this.WriteLiteral("            <td>");
                    this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_SlopeDistance_Abbreviated);
                    this.WriteLiteral("</td>\n");
                }
                else
                {
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                }
                // Empty observation cell, as on the zenith row, so the distance row lines up under
                // the same columns.
                this.WriteLiteral("            <td></td>\n");

                // The distance test is looked up under SlopeDistance for both labels, horizontal
                // and slope.
                if (measurement.AdjustedResult != null &&
                    measurement.AdjustedResult.WTests != null &&
                    measurement.AdjustedResult.WTests.TryGetValue(ObservationKind.SlopeDistance, out var distanceTest) &&
                    System.Math.Abs(distanceTest.RedundancyValue) > minimumRedundancy &&
                    System.Math.Abs(distanceTest.BNR) < maximumBiasNoiseRatio)
                {
                    // The distance row goes back to distance formatting for MDB and estimated
                    // error, using the project unit and precision.
                    this.WriteLiteral("            <td>");
                    this.Write(simpleNumberFormat.AsDistance(distanceTest.MDB, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write(simpleNumberFormat.AsNumberNoDecimalPlaces(distanceTest.RedundancyValue));
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(distanceTest.BNR));
                    this.WriteLiteral("</td>\n");
                    var isDistanceOk = double.IsNaN(distanceTest.WTestValue) ||
                                       System.Math.Abs(distanceTest.WTestValue) <= bestFitAdjustment.Statistics.WTestLimit;
                    this.WriteLiteral("            <td");
                    writeTestClass(isDistanceOk);
                    this.WriteLiteral(">");
                    this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(distanceTest.WTestValue));
                    this.WriteLiteral("</td>\n");
                    if (isDistanceOk == true)
                    {
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                    }
                    else
                    {
                        this.WriteLiteral("            <td>");
                        this.Write(simpleNumberFormat.AsDistance(distanceTest.WTestEstimatedError, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        this.WriteLiteral("</td>\n");
                    }
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                }
                else
                {
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                }
                // Closes the distance row. Each terrestrial observation in this mode always
                // contributes exactly three rows, whatever its tests contain.
                this.WriteLiteral("        </tr>\n");
            }

            // Baselines go into the same observation table. Each takes three rows: DX, DY and DZ.
            foreach (var baseline in fixedObservationsAdjustment.Measurements.Where(observation => observation is IGNSSBaseline))
            {
                // Baselines are written in every dimension, including two-plus-one, because the
                // continue above applies only to the terrestrial loop. Both flags are reset per
                // baseline. A baseline with no AdjustedResult or no TTest keeps both false and
                // gets a plain dash in its t-test cell.
                var hasTTest = false;
                var isTTestOk = false;
                // For baselines a NaN t-value sets hasTTest to false. Estimated errors then follow
                // the w-tests only, even though isTTestOk is also false.
                if (baseline.AdjustedResult != null && baseline.AdjustedResult.TTest != null)
                {
                    hasTTest = !double.IsNaN(baseline.AdjustedResult.TTest.TTestValue);
                    // Baselines always compare against TTestLimit, never the one-dimensional limit
                    // that stations may use. Example with a limit of 2.0: t = 1.5 passes; t = -2.5
                    // fails and reveals estimated errors on DX, DY and DZ.
                    isTTestOk = System.Math.Abs(baseline.AdjustedResult.TTest.TTestValue) <= bestFitAdjustment.Statistics.TTestLimit;
                }

                // Only the DX row carries the source–target ids. The DY and DZ rows leave the
                // observation cell empty.
                this.WriteLiteral("        <tr>\n            <td>");
                this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_DX);
                this.WriteLiteral("</td>\n            <td>");
                this.Write(baseline.Source.PointId());
                this.WriteLiteral(" - ");
                this.Write(baseline.Target.PointId());
                this.WriteLiteral("</td>\n");

                // When the DX test passes the filter, only five cells are written before the
                // t-test cell, which follows separately. When it fails, the else branch writes
                // five dashes, and the t-test cell below completes the row.
                if (baseline.AdjustedResult != null &&
                    baseline.AdjustedResult.WTests != null &&
                    baseline.AdjustedResult.WTests.TryGetValue(ObservationKind.BaselineX, out var xTest) &&
                    System.Math.Abs(xTest.RedundancyValue) > minimumRedundancy &&
                    System.Math.Abs(xTest.BNR) < maximumBiasNoiseRatio)
                {
                    this.WriteLiteral("            <td>");
                    // Baseline components are printed as distances, with the project unit and
                    // precision, for both MDB and estimated error.
                    this.Write(simpleNumberFormat.AsDistance(xTest.MDB, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write(simpleNumberFormat.AsNumberNoDecimalPlaces(xTest.RedundancyValue));
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(xTest.BNR));
                    this.WriteLiteral("</td>\n");
                    var isXOk = double.IsNaN(xTest.WTestValue) ||
                                System.Math.Abs(xTest.WTestValue) <= bestFitAdjustment.Statistics.WTestLimit;
                    this.WriteLiteral("            <td");
                    writeTestClass(isXOk);
                    this.WriteLiteral(">");
                    this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(xTest.WTestValue));
                    this.WriteLiteral("</td>\n");
                    // The same rule as for stations: a failing baseline t-test reveals the
                    // estimated error on each component, even when its w-test passes.
                    if ((hasTTest == false || isTTestOk == true) && isXOk == true)
                    {
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                    }
                    else
                    {
                        // Reached for a failing DX w-test, or for a passing one when the baseline
                        // t-test is present, not NaN, and fails. A NaN t-value alone never leads
                        // here, because it clears hasTTest.
                        this.WriteLiteral("            <td>");
                        this.Write(simpleNumberFormat.AsDistance(xTest.WTestEstimatedError, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        this.WriteLiteral("</td>\n");
                    }
                }
                else
                {
                    // Only five dashes, because the DX row's t-test cell is written after this
                    // if/else in both cases.
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                }

                // This checks only for a non-null TTest, not for NaN. A NaN t-value is still
                // printed, in a cell styled as failing, while hasTTest is false above.
                if (baseline.AdjustedResult != null && baseline.AdjustedResult.TTest != null)
                {
                    // Unlike the station t-test, this cell has no rowspan. It sits on the DX row
                    // only, and the DY and DZ rows each write their own dash in that column.
                    this.WriteLiteral("            <td");
                    writeTestClass(isTTestOk);
                    this.WriteLiteral(">");
                    this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(baseline.AdjustedResult.TTest.TTestValue));
                    this.WriteLiteral("</td>\n");
                }
                else
                {
                    // A plain dash without rowspan, matching the per-row t-test column of the DY
                    // and DZ rows.
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                }
                this.WriteLiteral("        </tr>\n");

                this.WriteLiteral("        <tr>\n            <td>");
                this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_DY);
                this.WriteLiteral("</td>\n            <td></td>\n");

                // The DY and DZ rows write six cells when their test is shown, including a
                // trailing dash in the t-test column.
                if (baseline.AdjustedResult != null &&
                    baseline.AdjustedResult.WTests != null &&
                    baseline.AdjustedResult.WTests.TryGetValue(ObservationKind.BaselineY, out var yTest) &&
                    System.Math.Abs(yTest.RedundancyValue) > minimumRedundancy &&
                    System.Math.Abs(yTest.BNR) < maximumBiasNoiseRatio)
                {
                    this.WriteLiteral("            <td>");
                    this.Write(simpleNumberFormat.AsDistance(yTest.MDB, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write(simpleNumberFormat.AsNumberNoDecimalPlaces(yTest.RedundancyValue));
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(yTest.BNR));
                    this.WriteLiteral("</td>\n");
                    // DY uses the BaselineY entry under the same filter and the same inclusive
                    // w-test rule. The hasTTest and isTTestOk set at the top of the loop are
                    // shared by all three components.
                    var isYOk = double.IsNaN(yTest.WTestValue) ||
                                System.Math.Abs(yTest.WTestValue) <= bestFitAdjustment.Statistics.WTestLimit;
                    this.WriteLiteral("            <td");
                    writeTestClass(isYOk);
                    this.WriteLiteral(">");
                    this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(yTest.WTestValue));
                    this.WriteLiteral("</td>\n");
                    if ((hasTTest == false || isTTestOk == true) && isYOk == true)
                    {
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                    }
                    else
                    {
                        this.WriteLiteral("            <td>");
                        this.Write(simpleNumberFormat.AsDistance(yTest.WTestEstimatedError, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        this.WriteLiteral("</td>\n");
                    }
                    // This trailing dash fills DY's own t-test column, since the DX t-test cell
                    // does not span down.
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                }
                else
                {
                    // Six dashes: five value cells plus the t-test column, one more than the DX
                    // row's dash fill.
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                }
                this.WriteLiteral("        </tr>\n");

                // DZ mirrors DY, reading the BaselineZ entry and writing an empty observation
                // cell.
                this.WriteLiteral("        <tr>\n            <td>");
                this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_DZ);
                this.WriteLiteral("</td>\n            <td></td>\n");

                if (baseline.AdjustedResult != null &&
                    baseline.AdjustedResult.WTests != null &&
                    baseline.AdjustedResult.WTests.TryGetValue(ObservationKind.BaselineZ, out var zTest) &&
                    System.Math.Abs(zTest.RedundancyValue) > minimumRedundancy &&
                    System.Math.Abs(zTest.BNR) < maximumBiasNoiseRatio)
                {
                    this.WriteLiteral("            <td>");
                    this.Write(simpleNumberFormat.AsDistance(zTest.MDB, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write(simpleNumberFormat.AsNumberNoDecimalPlaces(zTest.RedundancyValue));
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(zTest.BNR));
                    this.WriteLiteral("</td>\n");
                    var isZOk = double.IsNaN(zTest.WTestValue) ||
                                System.Math.Abs(zTest.WTestValue) <= bestFitAdjustment.Statistics.WTestLimit;
                    this.WriteLiteral("            <td");
                    writeTestClass(isZOk);
                    this.WriteLiteral(">");
                    this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(zTest.WTestValue));
                    this.WriteLiteral("</td>\n");
                    if ((hasTTest == false || isTTestOk == true) && isZOk == true)
                    {
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                    }
                    else
                    {
                        // As for DX and DY, a failing baseline t-test on its own is enough to show
                        // this component's estimated error, even when its w-test passes.
                        this.WriteLiteral("            <td>");
                        this.Write(simpleNumberFormat.AsDistance(zTest.WTestEstimatedError, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        this.WriteLiteral("</td>\n");
                    }
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                }
                else
                {
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                }
                // Closes the DZ row. Each baseline always contributes exactly three rows, whatever
                // its tests contain.
                this.WriteLiteral("        </tr>\n");
            }

            // A bare newline between the baseline and level-line rows. Inside the tbody it is only
            // whitespace.
            this.WriteLiteral("\n");

            // Level lines are listed after the baselines, in the same table, each as a single row
            // from start point to end point.
            foreach (var levelLine in fixedObservationsAdjustment.LevelLineApplications)
            {
                // Level lines are taken directly from LevelLineApplications with no filter, so
                // every level line gets exactly one row: the level-line label first, then its
                // start and end point ids.
                this.WriteLiteral("        <tr>\n            <td>");
                this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_LevelLine_Abbreviated);
                this.WriteLiteral("</td>\n            <td>");
                this.Write(levelLine.StartPoint.PointId());
                this.WriteLiteral(" - ");
                this.Write(levelLine.EndPoint.PointId());
                this.WriteLiteral("</td>\n");

                // Level lines are tested under LevelHeightDifference, not HeightDifference.
                if (levelLine.AdjustedResult != null &&
                    levelLine.AdjustedResult.WTests != null &&
                    levelLine.AdjustedResult.WTests.TryGetValue(ObservationKind.LevelHeightDifference, out var levelTest) &&
                    System.Math.Abs(levelTest.RedundancyValue) > minimumRedundancy &&
                    System.Math.Abs(levelTest.BNR) < maximumBiasNoiseRatio)
                {
                    // Level-line MDB and estimated error are printed as distances with the project
                    // unit and precision.
                    this.WriteLiteral("            <td>");
                    this.Write(simpleNumberFormat.AsDistance(levelTest.MDB, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write(simpleNumberFormat.AsNumberNoDecimalPlaces(levelTest.RedundancyValue));
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(levelTest.BNR));
                    this.WriteLiteral("</td>\n");
                    // The same inclusive w-test rule as every other row. A NaN value passes, keeps
                    // the passing class and shows a dash for the estimated error.
                    var isLevelOk = double.IsNaN(levelTest.WTestValue) ||
                                    System.Math.Abs(levelTest.WTestValue) <= bestFitAdjustment.Statistics.WTestLimit;
                    this.WriteLiteral("            <td");
                    writeTestClass(isLevelOk);
                    this.WriteLiteral(">");
                    this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(levelTest.WTestValue));
                    this.WriteLiteral("</td>\n");
                    // Level lines have no t-test, so the estimated error depends only on the
                    // w-test.
                    if (isLevelOk == true)
                    {
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                    }
                    else
                    {
                        this.WriteLiteral("            <td>");
                        this.Write(simpleNumberFormat.AsDistance(levelTest.WTestEstimatedError, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        this.WriteLiteral("</td>\n");
                    }
                    // A dash in the t-test column completes the eight cells of the level-line row.
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                }
                else
                {
                    // Six dashes when there is no LevelHeightDifference entry or the filter
                    // rejects it.
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                }
                this.WriteLiteral("        </tr>\n");
            }

            // Closes the observation table. Terrestrial, baseline and level-line rows all share
            // its one header.
            this.WriteLiteral("    </tbody>\n</table>\n");

            // The antenna table is written only when at least one baseline exists, so its body is
            // never empty.
            if (fixedObservationsAdjustment.Measurements.Where(observation => observation is IGNSSBaseline).Any() == false)
            {
                return;
            }

            this.WriteLiteral("<h4>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_AntennaHeightTests);
            this.WriteLiteral("</h4>\n");
            // Six columns: station, observation, date/time, antenna MDB, antenna w-test and
            // antenna estimated error. There is no redundancy, BNR or t-test column.
            this.WriteLiteral("<table class=\"reportSettingsTable\">\n    <thead>\n        <tr>\n            <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Station);
            this.WriteLiteral("</th>\n            <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Observation);
            this.WriteLiteral("</th>\n            <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_DateTime);
            this.WriteLiteral("</th>\n            <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_AntennaMinimalDetectableBias_Abbreviated);
            this.WriteLiteral("</th>\n            <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_AntennaWTest_Abbreviated);
            this.WriteLiteral("</th>\n            <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_AntennaEstimatedError_Abbreviated);
            this.WriteLiteral("</th>\n        </tr>\n    </thead>\n    <tbody>\n");

            // One antenna row per baseline, in the same order as the baseline rows above.
            foreach (var setup in fixedObservationsAdjustment.Measurements.Where(observation => observation is IGNSSBaseline))
            {
                // The date comes from the target of the baseline. A dash is written when the
                // target is not a GNSS instrument setup.
                var instrumentSetup = setup.Target as IGNSSInstrumentSetup;
                // The station column shows the target point id, and the observation column repeats
                // the source–target pair, as on the baseline's DX row.
                this.WriteLiteral("        <tr>\n            <td>");
                this.Write(setup.Target.PointId());
                this.WriteLiteral("</td>\n            <td>");
                this.Write(setup.Source.PointId());
                this.WriteLiteral(" - ");
                this.Write(setup.Target.PointId());
                this.WriteLiteral("</td>\n");
                // Only the date cell depends on the type test. The id cells above are written
                // whether or not the target is an IGNSSInstrumentSetup.
                if (instrumentSetup != null)
                {
                    this.WriteLiteral("            <td>");
                    // The DateTime is read through the ISetup interface and formatted with the
                    // date format chosen at the top of the method.
                    this.Write(simpleNumberFormat.AsDateTime(((ISetup)instrumentSetup).DateTime, dateTimeFormat));
                    this.WriteLiteral("</td>\n");
                }
                else
                {
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                }
                // A bare newline between cells; it adds only whitespace inside the row.
                this.WriteLiteral("\n");

                // Unlike every other test here, antenna-height values have no redundancy or BNR
                // filter. Any entry found under AntennaHeight is printed.
                if (setup.AdjustedResult != null &&
                    setup.AdjustedResult.WTests != null &&
                    setup.AdjustedResult.WTests.TryGetValue(ObservationKind.AntennaHeight, out var antennaTest))
                {
                    // The MDB cell is printed for any AntennaHeight entry, including one whose
                    // redundancy or BNR would have hidden it in the other tables.
                    this.WriteLiteral("            <td>");
                    this.Write(simpleNumberFormat.AsDistance(antennaTest.MDB, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    this.WriteLiteral("</td>\n");
                    // As elsewhere, a NaN w-value counts as passed, and the estimated error is
                    // shown only on failure.
                    var isAntennaOk = double.IsNaN(antennaTest.WTestValue) ||
                                      System.Math.Abs(antennaTest.WTestValue) <= bestFitAdjustment.Statistics.WTestLimit;
                    // Example with a limit of 3.0: an antenna w-value of 4.2 fails, gets the
                    // failing class here and prints WTestEstimatedError in the next cell; a value
                    // of 2.5 passes and shows a dash.
                    this.WriteLiteral("            <td");
                    writeTestClass(isAntennaOk);
                    this.WriteLiteral(">");
                    this.Write(simpleNumberFormat.AsNumberWith2DecimalPlaces(antennaTest.WTestValue));
                    this.WriteLiteral("</td>\n");
                    if (isAntennaOk == true)
                    {
                        this.WriteLiteral("            <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\n");
                    }
                    else
                    {
                        // Formatted with the project distance unit and precision, like the MDB
                        // cell of the same row.
                        this.WriteLiteral("            <td>");
                        this.Write(simpleNumberFormat.AsDistance(antennaTest.WTestEstimatedError, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        this.WriteLiteral("</td>\n");
                    }
                }
                else
                {
                    // Three dashes fill the MDB, w-test and estimated-error columns when there is
                    // no antenna-height test.
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                    this.WriteLiteral("            <td>");
                    this.Write("-");
                    this.WriteLiteral("</td>\n");
                }
                // Each baseline yields exactly one antenna row, in the same order as its baseline
                // rows, whatever its tests contain.
                this.WriteLiteral("        </tr>\n");
            }

            // Closes the antenna table. This is the last output of the section.
            this.WriteLiteral("    </tbody>\n</table>\n");
        }
    }
}
