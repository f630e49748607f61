/*
 * Renders one HTML report section for a total station instrument setup, writing markup in a single
 * pass through the template base's WriteLiteral and Write calls. The setup comes from the model's
 * dynamic parameters; when it is absent, only a leading line break is written. First come a
 * station header, an orientation and instrument block and, for Helmert transformation setups, a
 * parameter block. The setup's corrections and its station position supply the ppm ranges and
 * standard deviations shown there. When residuals are enabled and the orientation was computed,
 * observation, control point, target point and residual tables follow, with residual columns
 * chosen from the setup method near the start.
 */
namespace Alrinor.Sprout.Reporting.Reports
{
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Reporting.Properties;

    public partial class ReportSectionTPSInstrumentSetup : ReportTemplateBase<ReportTemplateModel>
    {
        /// <summary>
        /// Builds the whole section in one pass. Every value needed later (column flags, widths,
        /// ppm ranges, standard deviations) is computed before the first table markup, and tables
        /// are written in display order, so moving a write moves it in the output. Three early
        /// returns end the section: after the setup check, after the orientation block when
        /// residuals do not apply, and after the target point table for SetAzimuth.
        /// </summary>
        public override void Execute()
        {
            WriteLiteral("\r\n");

            // The setup stays null unless the caller passed a TotalStation parameter; the key is
            // checked on Parameters while the value is read through DynamicParameters.
            ITPSInstrumentSetup setup = null;
            if (Model.Parameters.ContainsKey("TotalStation"))
            {
                setup = Model.DynamicParameters.TotalStation;
            }

            // Residual tables are shown by default; a Level500 parameter, when present, replaces
            // this default, and false suppresses everything after the orientation block.
            bool showResiduals = true;
            if (Model.Parameters.ContainsKey("Level500"))
            {
                showResiduals = Model.DynamicParameters.Level500;
            }

            // Distance and angle units and their precisions come from here and are used by every
            // formatted value below; the model must implement IUnitProvider for this cast to
            // succeed.
            IUnitSettings unit = ((IUnitProvider)Model.Model).UnitSettings;

            // With no setup there is nothing to report, so the section ends here.
            if (setup == null)
            {
                return;
            }

            // The instrument info and the station's technical point are read through the ISetup
            // view of the same setup object, and the application through the TPS setup; info,
            // application and technicalPoint can each be null and are checked where they are
            // written.
            ITPSInstrumentInfo info = (ITPSInstrumentInfo)((ISetup)setup).Instrument;
            // A null application makes the method None below, which disables every residual column
            // and makes the standard deviation cells show a dash.
            ITPSSetupApplication application = (ITPSSetupApplication)setup.Application;
            ITechnicalPoint technicalPoint = ((ISetup)setup).TechnicalPoint;
            // Collects the correction of each measurement recorded for this setup, found by using
            // the setup as the key into the content's setup-to-measurement map. Only corrections
            // with at least one of reflector height, reference height, temperature or pressure set
            // are kept. These feed the minimum and maximum geometric and atmospheric ppm values
            // shown in the orientation block.
            List<ITPSCorrection> corrections = Model.Model.Content.SetupToTPSMeasurement[setup].Select(m => m.Correction).Where(correction => correction.ReflectorHeight != null || correction.ReferenceHeight != null || correction.Temperature != null || correction.Pressure != null).ToList();

            // The ppm extremes stay NaN when no correction qualifies and are passed as NaN to the
            // one-decimal formatter.
            double minGeometricPpm = double.NaN;
            double maxGeometricPpm = double.NaN;
            double minAtmosphericPpm = double.NaN;
            double maxAtmosphericPpm = double.NaN;

            // Entered or measured azimuths put the azimuth source into the title instead of the
            // setup method.
            bool showAzimuthSource = setup.OrientationAzimuthSource == OrientationAzimuthSource.Entered || setup.OrientationAzimuthSource == OrientationAzimuthSource.Measured;
            TPSSetupMethod method = application != null ? application.SetupMethod : TPSSetupMethod.None;

            // Residual column flags per setup method. A Resection enables the distance, horizontal
            // angle, easting/northing, height and target usage columns. KnownBacksightPoint
            // enables only distance and height. None and SetAzimuth enable nothing.
            bool showDeltaDistance = method != TPSSetupMethod.None && method != TPSSetupMethod.SetAzimuth && method != TPSSetupMethod.HeightTransfer;
            // The horizontal angle residual is also dropped for KnownBacksightPoint and
            // HeightTransfer, which still keep the height column.
            bool showDeltaHz = method != TPSSetupMethod.None && method != TPSSetupMethod.SetAzimuth && method != TPSSetupMethod.KnownBacksightPoint && method != TPSSetupMethod.HeightTransfer;
            // Easting and northing residuals, counted as two columns, appear only for the three
            // resection methods.
            bool showDeltaPosition = method == TPSSetupMethod.Resection || method == TPSSetupMethod.ResectionHelmert || method == TPSSetupMethod.LocalResection;
            // Height residuals appear for every method except None and SetAzimuth, so
            // HeightTransfer shows only this residual column.
            bool showDeltaHeight = method != TPSSetupMethod.None && method != TPSSetupMethod.SetAzimuth;
            // Target usage is reported only for the resection methods and for
            // OrientationAndHeightTransfer.
            bool showTargetUsage = showDeltaPosition || method == TPSSetupMethod.OrientationAndHeightTransfer;

            // Widths are percentages written into the residual table headers; the defaults of 100
            // and 14 are kept when more than five columns are shown.
            int pointColumnWidth = 100;
            int columnWidth = 14;
            // The count starts at one for the point id column and adds one for each enabled
            // residual column, or two for the easting and northing pair.
            int columnCount = 1;
            if (showDeltaDistance)
            {
                columnCount++;
            }

            if (showDeltaHz)
            {
                columnCount++;
            }

            if (showDeltaPosition)
            {
                columnCount += 2;
            }

            if (showDeltaHeight)
            {
                columnCount++;
            }

            if (showTargetUsage)
            {
                columnCount++;
            }

            // With at most five columns, the widths are derived from the count.
            // KnownBacksightPoint counts 3, so the point column gets 3 * 20 = 60 and each other
            // column gets 100 / 3 = 33 by integer division. HeightTransfer counts 2, giving 40 and
            // 50. A Resection counts 1+1+1+2+1+1 = 7 and keeps the defaults.
            if (columnCount <= 5)
            {
                pointColumnWidth = columnCount * 20;
                columnWidth = 100 / columnCount;
            }

            // Each filtered correction contributes one geometric and one atmospheric value; for
            // example, geometric values 2.1, -0.4 and 1.0 give a written range of -0.4 to 2.1.
            if (corrections.Count > 0)
            {
                List<double> geometricPpms = corrections.Select(correction => correction.GeometricPpm).ToList();
                // Both lists hold one entry per correction, so inside this branch Min and Max are
                // called on a non-empty list.
                if (geometricPpms.Count > 0)
                {
                    minGeometricPpm = geometricPpms.Min();
                    maxGeometricPpm = geometricPpms.Max();
                }

                List<double> atmosphericPpms = corrections.Select(correction => correction.AtmosphericPpm).ToList();
                if (atmosphericPpms.Count > 0)
                {
                    minAtmosphericPpm = atmosphericPpms.Min();
                    maxAtmosphericPpm = atmosphericPpms.Max();
                }
            }

            // Standard deviations of the station position are filled by reference from the
            // technical point's position, and stay NaN when there is no technical point.
            double sdNorthing = double.NaN;
            double sdEasting = double.NaN;
            double sdHeight = double.NaN;
            if (technicalPoint != null)
            {
                PositionExtensions.ComputeStandardDeviations(technicalPoint.Position, ref sdNorthing, ref sdEasting, ref sdHeight);
            }

            // The title reads: the station id label, the point id or a dash, then either the
            // azimuth source or the setup method, joined by a space and a spaced hyphen.
            string title = Resources.SetupReport_StationId;
            title = title + " ";
            title = title + (technicalPoint == null ? "-" : technicalPoint.PointId());
            title = title + " - ";
            title = title + (!showAzimuthSource ? Format.AsText(method) : Format.AsText(setup.OrientationAzimuthSource));

            // The station block has three rows. Each pairs one item (date, point code, instrument
            // height) with one ordinate from the ordinate provider and a standard deviation.
            WriteLiteral("<h3>");
            Write(title);
            WriteLiteral("</h3>\r\n");
            WriteLiteral("<table>\r\n    <tr>\r\n        <td nowrap>");
            Write(Resources.SetupReport_Date);
            WriteLiteral("</td>\r\n        <td nowrap>");
            Write(Format.AsDateTime(setup.Time));
            WriteLiteral("</td>\r\n        <td nowrap>");
            Write(Model.OrdinateProvider.FirstHeader);
            WriteLiteral("</td>\r\n        <td nowrap align=right>");
            // The first ordinate's header and value both come from the ordinate provider, so the
            // column follows the provider's configured coordinate order.
            Write(Format.AsDistance(Model.OrdinateProvider.GetFirstValue(technicalPoint), unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
            WriteLiteral("</td>\r\n");

            // The standard deviation beside the first ordinate matches that ordinate: northing
            // unless the order is EastingNorthing, in which case easting comes first. The second
            // row swaps them the same way.
            if (Model.OrdinateProvider.CoordinateOrder != CoordinateOrder.EastingNorthing)
            {
                WriteLiteral("        <td nowrap>");
                Write(Resources.SetupReport_SdNorthing);
                WriteLiteral("</td>\r\n");
                WriteLiteral("        <td nowrap align=right>");
                // Standard deviations are shown only when the setup has an application; otherwise
                // a dash is written even if a technical point supplied values.
                if (application != null)
                {
                    Write(Format.AsDistance(sdNorthing, unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
                }
                else
                {
                    Write("-");
                }

                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("        <td nowrap>");
                Write(Resources.SetupReport_SdEasting);
                WriteLiteral("</td>\r\n");
                WriteLiteral("        <td nowrap align=right>");
                if (application != null)
                {
                    Write(Format.AsDistance(sdEasting, unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
                }
                else
                {
                    Write("-");
                }

                WriteLiteral("</td>\r\n");
            }

            // The second station row holds the point code, the second ordinate and the other
            // horizontal standard deviation.
            WriteLiteral("    </tr>\r\n    <tr>\r\n        <td nowrap>");
            Write(Resources.SetupReport_PointCode);
            WriteLiteral("</td>\r\n");
            WriteLiteral("        <td nowrap>");
            // The point code falls back to a dash when the setup has no technical point.
            if (technicalPoint != null)
            {
                Write(Format.AsText(technicalPoint.Code));
            }
            else
            {
                Write("-");
            }

            WriteLiteral("</td>\r\n");
            WriteLiteral("        <td nowrap>");
            Write(Model.OrdinateProvider.SecondHeader);
            WriteLiteral("</td>\r\n        <td nowrap align=right>");
            Write(Format.AsDistance(Model.OrdinateProvider.GetSecondValue(technicalPoint), unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
            WriteLiteral("</td>\r\n");

            // This mirrors the first-row choice, so the second standard deviation belongs to the
            // other horizontal ordinate.
            if (Model.OrdinateProvider.CoordinateOrder != CoordinateOrder.EastingNorthing)
            {
                WriteLiteral("        <td nowrap>");
                Write(Resources.SetupReport_SdEasting);
                WriteLiteral("</td>\r\n");
                WriteLiteral("        <td nowrap align=right>");
                if (application != null)
                {
                    Write(Format.AsDistance(sdEasting, unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
                }
                else
                {
                    Write("-");
                }

                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("        <td nowrap>");
                Write(Resources.SetupReport_SdNorthing);
                WriteLiteral("</td>\r\n");
                WriteLiteral("        <td nowrap align=right>");
                if (application != null)
                {
                    Write(Format.AsDistance(sdNorthing, unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
                }
                else
                {
                    Write("-");
                }

                WriteLiteral("</td>\r\n");
            }

            // The third station row pairs instrument height, formatted as a distance in the
            // configured unit, with the third ordinate and the height standard deviation.
            WriteLiteral("    </tr>\r\n    <tr>\r\n        <td nowrap>");
            Write(Resources.SetupReport_InstrumentHeight);
            WriteLiteral("</td>\r\n        <td nowrap>");
            Write(Format.AsDistance(setup.InstrumentHeight, unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
            WriteLiteral("</td>\r\n        <td nowrap>");
            Write(Model.OrdinateProvider.ThirdHeader);
            WriteLiteral("</td>\r\n        <td nowrap align=right>");
            Write(Format.AsDistance(Model.OrdinateProvider.GetThirdValue(technicalPoint), unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
            WriteLiteral("</td>\r\n        <td nowrap>");
            Write(Resources.SetupReport_SdHeight);
            WriteLiteral("</td>\r\n");
            WriteLiteral("        <td nowrap>");
            // The height standard deviation follows the same application rule as the horizontal
            // ones, but has no ordering choice.
            if (application != null)
            {
                Write(Format.AsDistance(sdHeight, unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
            }
            else
            {
                Write("-");
            }

            WriteLiteral("</td>\r\n");
            WriteLiteral("    </tr>\r\n</table>\r\n");

            WriteLiteral("\r\n");
            WriteLiteral("\r\n");
            // The orientation block holds azimuth, instrument type, serial number, orientation
            // with the maximum ppm values, and station scale with the minimum ppm values, followed
            // by method-dependent rows.
            WriteLiteral("<table>\r\n");
            WriteLiteral("\r\n");
            WriteLiteral("    <tr>\r\n        <td nowrap>");
            Write(Resources.SetupReport_Azimuth);
            WriteLiteral("</td>\r\n");

            // For SetAzimuth with a valid entered azimuth, that value is shown directly.
            if (method == TPSSetupMethod.SetAzimuth && application != null && !double.IsNaN(application.Azimuth))
            {
                WriteLiteral("        <td nowrap>");
                Write(Format.AsAngle(application.Azimuth, unit.AngularUnit, unit.AngularUnitPrecision, true));
                WriteLiteral("</td>\r\n");
            }
            else if (application != null)
            {
                // Otherwise the azimuth is derived as the setup orientation plus the first
                // observation's horizontal angle, added with MathAngle.Add. If that observation,
                // its measurement or the angle is missing, the row carries only its label.
                ITPSSetupObservation firstObservation = application.SetupObservations.FirstOrDefault();
                if (firstObservation != null && firstObservation.Measurement != null && !double.IsNaN(firstObservation.Measurement.HorizontalAngle))
                {
                    WriteLiteral("        <td nowrap align=right>");
                    Write(Format.AsAngle(MathAngle.Add(setup.Orientation, firstObservation.Measurement.HorizontalAngle), unit.AngularUnit, unit.AngularUnitPrecision, true));
                    WriteLiteral("</td>\r\n");
                }
            }
            else
            {
                // Without an application, the stored orientation azimuth is written as is, without
                // angle formatting.
                WriteLiteral("        <td nowrap>");
                Write(setup.OrientationAzimuth);
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("    </tr>\r\n    <tr>\r\n        <td nowrap>");
            Write(Resources.SetupReport_InstrumentType);
            WriteLiteral("</td>\r\n");
            WriteLiteral("        <td nowrap>");
            // Instrument type and serial number fall back to a dash when the setup has no TPS
            // instrument info.
            if (info != null)
            {
                Write(info.InstrumentType);
            }
            else
            {
                Write("-");
            }

            WriteLiteral("</td>\r\n");

            WriteLiteral("    </tr>\r\n    <tr>\r\n        <td nowrap>");
            Write(Resources.SetupReport_SerialNumber);
            WriteLiteral("</td>\r\n");
            WriteLiteral("        <td nowrap>");
            if (info != null)
            {
                Write(info.SerialNumber);
            }
            else
            {
                Write("-");
            }

            WriteLiteral("</td>\r\n");

            WriteLiteral("    </tr>\r\n    <tr>\r\n        <td nowrap>");
            Write(Resources.SetupReport_Orientation);
            WriteLiteral("</td>\r\n        <td nowrap>");
            // The orientation row also carries the maximum geometric and atmospheric ppm, and the
            // scale row below carries the minimums, so the two rows read as a range.
            Write(Format.AsAngle(setup.Orientation, unit.AngularUnit, unit.AngularUnitPrecision, true));
            WriteLiteral("</td>\r\n        <td nowrap>");
            Write(Resources.SetupReport_GeometricPPM_Maximum_Abbreviated);
            WriteLiteral("</td>\r\n        <td nowrap>");
            Write(Format.AsNumberWith1DecimalPlace(maxGeometricPpm));
            WriteLiteral("</td>\r\n        <td nowrap>");
            Write(Resources.SetupReport_AtmosphericPPM_Maximum_Abbreviated);
            WriteLiteral("</td>\r\n        <td nowrap>");
            Write(Format.AsNumberWith1DecimalPlace(maxAtmosphericPpm));
            WriteLiteral("</td>\r\n    </tr>\r\n");
            WriteLiteral("\r\n");
            WriteLiteral("    <tr>\r\n        <td nowrap>");
            Write(Resources.SetupReport_StationScale);
            WriteLiteral("</td>\r\n");
            WriteLiteral("        <td nowrap>");
            // A scale within MathPrecision's tolerance of 1 is treated as no scale and shown as a
            // dash.
            if (MathPrecision.AlmostEqual(setup.Scale, 1d))
            {
                Write("-");
            }
            else
            {
                Write(Format.AsScale(setup.Scale));
            }

            WriteLiteral("</td>\r\n");
            WriteLiteral("        <td nowrap>");
            Write(Resources.SetupReport_GeometricPPM_Minimum_Abbreviated);
            WriteLiteral("</td>\r\n        <td nowrap>");
            Write(Format.AsNumberWith1DecimalPlace(minGeometricPpm));
            WriteLiteral("</td>\r\n        <td nowrap>");
            Write(Resources.SetupReport_AtmosphericPPM_Minimum_Abbreviated);
            WriteLiteral("</td>\r\n        <td nowrap>");
            Write(Format.AsNumberWith1DecimalPlace(minAtmosphericPpm));
            WriteLiteral("</td>\r\n    </tr>\r\n");

            // Only Resection, ResectionHelmert and OrientationAndHeightTransfer report whether
            // scale was computed and which adjustment method was used, and only when an
            // application exists.
            if (application != null && (method == TPSSetupMethod.Resection || method == TPSSetupMethod.ResectionHelmert || method == TPSSetupMethod.OrientationAndHeightTransfer))
            {
                WriteLiteral("    <tr>\r\n        <td nowrap>");
                Write(Resources.SetupReport_ComputeScale);
                WriteLiteral("</td>\r\n        <td nowrap>");
                // HasFlag tests the ComputeScale bit of the calculation options, which is printed
                // as yes or no.
                Write(Format.AsYesNo(application.SetupCalculationOptions.HasFlag(SetupCalculationOptions.ComputeScale)));
                WriteLiteral("</td>\r\n    </tr>\r\n");
                WriteLiteral("    <tr>\r\n        <td nowrap>");
                Write(Resources.SetupReport_Method);
                WriteLiteral("</td>\r\n        <td nowrap>");
                Write(Format.AsText(application.AdjustmentMethod));
                WriteLiteral("</td>\r\n    </tr>\r\n");
            }

            // For HelmertTransformation, the parameters are listed only when the application's
            // transformation is an IHelmert3D; any other transformation type writes nothing here.
            if (application != null && method == TPSSetupMethod.HelmertTransformation)
            {
                IHelmert3D helmert = application.Transformation as IHelmert3D;
                if (helmert != null)
                {
                    // Each parameter row has four cells: label, estimate, and then either the
                    // standard deviation label and value or two empty cells, so rows stay aligned
                    // whether or not deviations are available.
                    WriteLiteral("<table>\r\n");

                    WriteLiteral("    <tr>\r\n        <td nowrap>");
                    Write(Resources.SetupReport_TranslationX);
                    WriteLiteral("</td>\r\n        <td nowrap align=right>");
                    Write(Format.AsDistance(helmert.EstimatedShift.X, unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                    // The shift deviation is tested as a whole vector, so X, Y and Z show their
                    // deviations together or not at all.
                    if (!helmert.StandardDeviationShift.IsNaN)
                    {
                        WriteLiteral("        <td nowrap align=right>");
                        Write(Resources.SetupReport_StandardDeviation_TranslationX);
                        WriteLiteral("</td>");
                        WriteLiteral("        <td nowrap align=right>");
                        Write(Format.AsDistance(helmert.StandardDeviationShift.X, unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("        <td></td>\r\n");
                        WriteLiteral("        <td></td>\r\n");
                    }

                    WriteLiteral("    </tr>\r\n");

                    WriteLiteral("    <tr>\r\n        <td nowrap>");
                    Write(Resources.SetupReport_TranslationY);
                    WriteLiteral("</td>\r\n        <td nowrap align=right>");
                    Write(Format.AsDistance(helmert.EstimatedShift.Y, unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                    if (!helmert.StandardDeviationShift.IsNaN)
                    {
                        WriteLiteral("        <td nowrap align=right>");
                        Write(Resources.SetupReport_StandardDeviation_TranslationY);
                        WriteLiteral("</td>");
                        WriteLiteral("        <td nowrap align=right>");
                        Write(Format.AsDistance(helmert.StandardDeviationShift.Y, unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("        <td></td>\r\n");
                        WriteLiteral("        <td></td>\r\n");
                    }

                    WriteLiteral("    </tr>\r\n");

                    WriteLiteral("    <tr>\r\n        <td nowrap>");
                    Write(Resources.SetupReport_TranslationZ);
                    WriteLiteral("</td>\r\n        <td nowrap align=right>");
                    Write(Format.AsDistance(helmert.EstimatedShift.Z, unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                    if (!helmert.StandardDeviationShift.IsNaN)
                    {
                        WriteLiteral("        <td nowrap align=right>");
                        Write(Resources.SetupReport_StandardDeviation_TranslationZ);
                        WriteLiteral("</td>");
                        WriteLiteral("        <td nowrap align=right>");
                        Write(Format.AsDistance(helmert.StandardDeviationShift.Z, unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("        <td></td>\r\n");
                        WriteLiteral("        <td></td>\r\n");
                    }

                    WriteLiteral("    </tr>\r\n");

                    WriteLiteral("    <tr>\r\n        <td nowrap>");
                    Write(Resources.SetupReport_RotationX);
                    WriteLiteral("</td>\r\n        <td nowrap align=right>");
                    // Rotations use angle formatting and the angular unit, unlike the shifts and
                    // the rotation origin, which use distance formatting.
                    Write(Format.AsAngle(helmert.Rotation.X, unit.AngularUnit, unit.AngularUnitPrecision, true));
                    WriteLiteral("</td>\r\n");
                    if (!helmert.StandardDeviationRotation.IsNaN)
                    {
                        WriteLiteral("        <td nowrap align=right>");
                        Write(Resources.SetupReport_StandardDeviation_RotationX);
                        WriteLiteral("</td>");
                        WriteLiteral("        <td nowrap align=right>");
                        Write(Format.AsAngle(helmert.StandardDeviationRotation.X, unit.AngularUnit, unit.AngularUnitPrecision, true));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("        <td></td>\r\n");
                        WriteLiteral("        <td></td>\r\n");
                    }

                    WriteLiteral("    </tr>\r\n");

                    WriteLiteral("    <tr>\r\n        <td nowrap>");
                    Write(Resources.SetupReport_RotationY);
                    WriteLiteral("</td>\r\n        <td nowrap align=right>");
                    Write(Format.AsAngle(helmert.Rotation.Y, unit.AngularUnit, unit.AngularUnitPrecision, true));
                    WriteLiteral("</td>\r\n");
                    if (!helmert.StandardDeviationRotation.IsNaN)
                    {
                        WriteLiteral("        <td nowrap align=right>");
                        Write(Resources.SetupReport_StandardDeviation_RotationY);
                        WriteLiteral("</td>");
                        WriteLiteral("        <td nowrap align=right>");
                        Write(Format.AsAngle(helmert.StandardDeviationRotation.Y, unit.AngularUnit, unit.AngularUnitPrecision, true));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("        <td></td>\r\n");
                        WriteLiteral("        <td></td>\r\n");
                    }

                    WriteLiteral("    </tr>\r\n");

                    WriteLiteral("    <tr>\r\n        <td nowrap>");
                    Write(Resources.SetupReport_RotationZ);
                    WriteLiteral("</td>\r\n        <td nowrap align=right>");
                    Write(Format.AsAngle(helmert.Rotation.Z, unit.AngularUnit, unit.AngularUnitPrecision, true));
                    WriteLiteral("</td>\r\n");
                    if (!helmert.StandardDeviationRotation.IsNaN)
                    {
                        WriteLiteral("        <td nowrap align=right>");
                        Write(Resources.SetupReport_StandardDeviation_RotationZ);
                        WriteLiteral("</td>");
                        WriteLiteral("        <td nowrap align=right>");
                        Write(Format.AsAngle(helmert.StandardDeviationRotation.Z, unit.AngularUnit, unit.AngularUnitPrecision, true));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("        <td></td>\r\n");
                        WriteLiteral("        <td></td>\r\n");
                    }

                    WriteLiteral("    </tr>\r\n");

                    WriteLiteral("    <tr>\r\n        <td nowrap>");
                    Write(Resources.SetupReport_Scale);
                    WriteLiteral("</td>\r\n        <td nowrap align=right>");
                    Write(Format.AsScale(helmert.Scale));
                    WriteLiteral("</td>\r\n");
                    // The scale deviation is a plain double, so it is checked with double.IsNaN
                    // instead of the vector IsNaN used above, and it is formatted as a scale.
                    if (!double.IsNaN(helmert.StandardDeviationScale))
                    {
                        WriteLiteral("        <td nowrap align=right>");
                        Write(Resources.SetupReport_StandardDeviation_Scale);
                        WriteLiteral("</td>");
                        WriteLiteral("        <td nowrap align=right>");
                        Write(Format.AsScale(helmert.StandardDeviationScale));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("        <td></td>\r\n");
                        WriteLiteral("        <td></td>\r\n");
                    }

                    WriteLiteral("    </tr>\r\n");

                    WriteLiteral("    <tr>\r\n        <td nowrap>");
                    // Rotation origin rows follow the shift pattern: distance formatting, with one
                    // vector-wide NaN check deciding whether all three show deviations.
                    Write(Resources.SetupReport_RotationOriginX);
                    WriteLiteral("</td>\r\n        <td nowrap align=right>");
                    Write(Format.AsDistance(helmert.RotationOrigin.X, unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                    if (!helmert.StandardDeviationRotationOrigin.IsNaN)
                    {
                        WriteLiteral("        <td nowrap align=right>");
                        Write(Resources.SetupReport_StandardDeviation_RotationOriginX);
                        WriteLiteral("</td>");
                        WriteLiteral("        <td nowrap align=right>");
                        Write(Format.AsDistance(helmert.StandardDeviationRotationOrigin.X, unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("        <td></td>\r\n");
                        WriteLiteral("        <td></td>\r\n");
                    }

                    WriteLiteral("    </tr>\r\n");

                    WriteLiteral("    <tr>\r\n        <td nowrap>");
                    Write(Resources.SetupReport_RotationOriginY);
                    WriteLiteral("</td>\r\n        <td nowrap align=right>");
                    Write(Format.AsDistance(helmert.RotationOrigin.Y, unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                    if (!helmert.StandardDeviationRotationOrigin.IsNaN)
                    {
                        WriteLiteral("        <td nowrap align=right>");
                        Write(Resources.SetupReport_StandardDeviation_RotationOriginY);
                        WriteLiteral("</td>");
                        WriteLiteral("        <td nowrap align=right>");
                        Write(Format.AsDistance(helmert.StandardDeviationRotationOrigin.Y, unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("        <td></td>\r\n");
                        WriteLiteral("        <td></td>\r\n");
                    }

                    WriteLiteral("    </tr>\r\n");

                    WriteLiteral("    <tr>\r\n        <td nowrap>");
                    Write(Resources.SetupReport_RotationOriginZ);
                    WriteLiteral("</td>\r\n        <td nowrap align=right>");
                    Write(Format.AsDistance(helmert.RotationOrigin.Z, unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                    if (!helmert.StandardDeviationRotationOrigin.IsNaN)
                    {
                        WriteLiteral("        <td nowrap align=right>");
                        Write(Resources.SetupReport_StandardDeviation_RotationOriginZ);
                        WriteLiteral("</td>");
                        WriteLiteral("        <td nowrap align=right>");
                        Write(Format.AsDistance(helmert.StandardDeviationRotationOrigin.Z, unit.DistanceUnit, unit.DistanceUnitPrecision, true, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("        <td></td>\r\n");
                        WriteLiteral("        <td></td>\r\n");
                    }

                    WriteLiteral("    </tr>\r\n");
                }
            }

            WriteLiteral("</table>\r\n");

            // The remaining tables need residuals enabled, an orientation azimuth source of
            // Computed, an application, and at least one setup observation; if any of these is
            // missing, the section ends here.
            if (!showResiduals || setup.OrientationAzimuthSource != OrientationAzimuthSource.Computed || application == null || application.SetupObservations.Count <= 0)
            {
                return;
            }

            // The observation table has one row per setup observation that has a measurement,
            // listing raw angles, distances, target height and reflector name.
            WriteLiteral("<table>\r\n    <caption>");
            Write(Resources.SetupReport_Header_Observations);
            WriteLiteral("</caption>\r\n    <tr>\r\n");
            // Column headers append the angle or distance unit abbreviation in brackets after the
            // label.
            WriteLiteral("        <th nowrap>");
            Write(Resources.SetupReport_Header_PointId);
            WriteLiteral("</th>\r\n        <th nowrap>");
            Write(Resources.SetupReport_Header_HorizontalAngle);
            WriteLiteral(" [");
            Write(Abbreviation.ForAngle);
            WriteLiteral("]</th>\r\n        <th nowrap>");
            Write(Resources.SetupReport_Header_VerticalAngle);
            WriteLiteral(" [");
            Write(Abbreviation.ForAngle);
            WriteLiteral("]</th>\r\n        <th nowrap>");
            Write(Resources.SetupReport_Header_SlopeDistance);
            WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            WriteLiteral("]</th>\r\n        <th nowrap>");
            Write(Resources.SetupReport_Header_HorizontalDistance);
            WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            WriteLiteral("]</th>\r\n        <th nowrap>");
            Write(Resources.SetupReport_Header_TargetHeight);
            WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            WriteLiteral("]</th>\r\n        <th nowrap>");
            Write(Resources.SetupReport_Header_Reflector);
            WriteLiteral("</th>\r\n    </tr>\r\n");

            // Observations without a measurement are skipped, so this table can have a different
            // row count from the control and target tables, which filter on other fields.
            foreach (ITPSSetupObservation observation in application.SetupObservations.Where(o => o.Measurement != null))
            {
                // The reflector is cast to the TPS reflector type and can be null, in which case a
                // dash is written.
                ITPSReflector reflector = (ITPSReflector)observation.Measurement.Reflector;

                WriteLiteral("    <tr>\r\n        <td nowrap>");
                Write(observation.ReferencePoint.PointId());
                WriteLiteral("</td>\r\n        <td nowrap align=right>");
                // The horizontal angle is shown as measured, not combined with the orientation as
                // in the azimuth row.
                Write(Format.AsAngle(observation.Measurement.HorizontalAngle, unit.AngularUnit, unit.AngularUnitPrecision, false));
                WriteLiteral("</td>\r\n        <td nowrap align=right>");
                // The vertical angle is read through the TPS measurement type, hence the cast.
                Write(Format.AsAngle(((ITPSMeasurement)observation.Measurement).VerticalAngle, unit.AngularUnit, unit.AngularUnitPrecision, false));
                WriteLiteral("</td>\r\n        <td nowrap align=right>");
                Write(Format.AsDistance(observation.Measurement.SlopeDistance, unit.DistanceUnit, unit.DistanceUnitPrecision, false, null));
                WriteLiteral("</td>\r\n        <td nowrap align=right>");
                Write(Format.AsDistance(observation.Measurement.HorizontalDistance, unit.DistanceUnit, unit.DistanceUnitPrecision, false, null));
                WriteLiteral("</td>\r\n        <td nowrap align=right>");
                // Target height is the reflector height that MeasurementExtensions derives from
                // the measurement.
                Write(Format.AsDistance(MeasurementExtensions.ReflectorHeight(observation.Measurement), unit.DistanceUnit, unit.DistanceUnitPrecision, false, null));
                WriteLiteral("</td>\r\n");
                WriteLiteral("        <td nowrap>");
                if (reflector != null)
                {
                    Write(reflector.Name);
                }
                else
                {
                    Write("-");
                }

                WriteLiteral("</td>\r\n");
                WriteLiteral("    </tr>\r\n");
            }

            WriteLiteral("</table>\r\n");

            // The control point table lists each observation's reference point with its code and
            // the three ordinates, headed in the provider's order.
            WriteLiteral("<table>\r\n    <caption>");
            Write(Resources.SetupReport_Header_ControlPoints);
            WriteLiteral("</caption>\r\n    <tr>\r\n");
            WriteLiteral("        <th nowrap>");
            Write(Resources.SetupReport_Header_PointId);
            WriteLiteral("</th>\r\n        <th nowrap>");
            Write(Resources.SetupReport_Header_PointCode);
            WriteLiteral("</th>\r\n        <th nowrap>");
            Write(Model.OrdinateProvider.FirstHeader);
            WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            WriteLiteral("]</th>\r\n        <th nowrap>");
            Write(Model.OrdinateProvider.SecondHeader);
            WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            WriteLiteral("]</th>\r\n        <th nowrap>");
            Write(Model.OrdinateProvider.ThirdHeader);
            WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            WriteLiteral("]</th>\r\n    </tr>\r\n");

            // Only observations with a reference point are listed; with no deduplication, a point
            // shared by several observations appears once per observation.
            foreach (ITPSSetupObservation observation in application.SetupObservations.Where(o => o.ReferencePoint != null))
            {
                WriteLiteral("    <tr>\r\n        <td nowrap>");
                Write(observation.ReferencePoint.PointId());
                WriteLiteral("</td>\r\n        <td nowrap>");
                Write(Format.AsText(observation.ReferencePoint.Code));
                WriteLiteral("</td>\r\n        <td nowrap align=right>");
                // Ordinates pass through the same provider as the headers above, so each value
                // sits under its matching header.
                Write(Format.AsDistance(Model.OrdinateProvider.GetFirstValue(observation.ReferencePoint), unit.DistanceUnit, unit.DistanceUnitPrecision, false, null));
                WriteLiteral("</td>\r\n        <td nowrap align=right>");
                Write(Format.AsDistance(Model.OrdinateProvider.GetSecondValue(observation.ReferencePoint), unit.DistanceUnit, unit.DistanceUnitPrecision, false, null));
                WriteLiteral("</td>\r\n        <td nowrap align=right>");
                Write(Format.AsDistance(Model.OrdinateProvider.GetThirdValue(observation.ReferencePoint), unit.DistanceUnit, unit.DistanceUnitPrecision, false, null));
                WriteLiteral("</td>\r\n    </tr>\r\n");
            }

            WriteLiteral("</table>\r\n");

            // The target point table uses the same columns and header order as the control point
            // table.
            WriteLiteral("<table>\r\n    <caption>");
            Write(Resources.SetupReport_Header_TargetPoints);
            WriteLiteral("</caption>\r\n    <tr>\r\n");
            WriteLiteral("        <th nowrap>");
            Write(Resources.SetupReport_Header_PointId);
            WriteLiteral("</th>\r\n        <th nowrap>");
            Write(Resources.SetupReport_Header_PointCode);
            WriteLiteral("</th>\r\n        <th nowrap>");
            Write(Model.OrdinateProvider.FirstHeader);
            WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            WriteLiteral("]</th>\r\n        <th nowrap>");
            Write(Model.OrdinateProvider.SecondHeader);
            WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            WriteLiteral("]</th>\r\n        <th nowrap>");
            Write(Model.OrdinateProvider.ThirdHeader);
            WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            WriteLiteral("]</th>\r\n    </tr>\r\n");

            // Lists the observations that have a target point. All three ordinates are taken from
            // the target point itself.
            foreach (ITPSSetupObservation observation in application.SetupObservations.Where(o => o.TargetPoint != null))
            {
                WriteLiteral("    <tr>\r\n        <td nowrap>");
                Write(observation.TargetPoint.PointId());
                WriteLiteral("</td>\r\n        <td nowrap>");
                Write(Format.AsText(observation.TargetPoint.Code));
                WriteLiteral("</td>\r\n        <td nowrap align=right>");
                Write(Format.AsDistance(Model.OrdinateProvider.GetFirstValue(observation.TargetPoint), unit.DistanceUnit, unit.DistanceUnitPrecision, false, null));
                WriteLiteral("</td>\r\n        <td nowrap align=right>");
                Write(Format.AsDistance(Model.OrdinateProvider.GetSecondValue(observation.TargetPoint), unit.DistanceUnit, unit.DistanceUnitPrecision, false, null));
                WriteLiteral("</td>\r\n        <td nowrap align=right>");
                Write(Format.AsDistance(Model.OrdinateProvider.GetThirdValue(observation.TargetPoint), unit.DistanceUnit, unit.DistanceUnitPrecision, false, null));
                WriteLiteral("</td>\r\n    </tr>\r\n");
            }

            WriteLiteral("</table>\r\n");

            // SetAzimuth has no residual table, so the section ends after the target points.
            if (method == TPSSetupMethod.SetAzimuth)
            {
                return;
            }

            // The first setup observation is treated as the backsight; the deltas computed from it
            // are used only for KnownBacksightPoint.
            ITPSSetupObservation backsightObservation = application.SetupObservations.FirstOrDefault();
            double deltaDistance = double.NaN;
            double deltaHeight = double.NaN;

            // For KnownBacksightPoint, the stored deltas on the observation are used when both are
            // numbers; otherwise both are recomputed from the station and target positions, and
            // either may stay NaN.
            if (method == TPSSetupMethod.KnownBacksightPoint && backsightObservation != null)
            {
                if (!double.IsNaN(backsightObservation.DeltaDistance) && !double.IsNaN(backsightObservation.DeltaHeight))
                {
                    deltaDistance = backsightObservation.DeltaDistance;
                    deltaHeight = backsightObservation.DeltaHeight;
                }
                else
                {
                    ITechnicalPoint targetPoint = backsightObservation.TargetPoint;
                    ITechnicalPoint stationPoint = technicalPoint;
                    // Both positions are resolved through ExtendedPosition with the model's
                    // ordinate and transformation set providers. A missing point gives a null
                    // position, and then both residuals stay NaN.
                    IPosition stationPosition = stationPoint != null ? new ExtendedPosition(stationPoint, Model.OrdinateProvider, Model.TransformationSetProvider).Position : null;
                    IPosition targetPosition = targetPoint != null ? new ExtendedPosition(targetPoint, Model.OrdinateProvider, Model.TransformationSetProvider).Position : null;

                    if (stationPosition != null && targetPosition != null)
                    {
                        // The distance residual is the measured horizontal distance minus the
                        // horizontal distance between the two positions; for example, 100.012
                        // measured against 100.000 computed gives 0.012.
                        if (stationPosition.HasHorizontal && targetPosition.HasHorizontal)
                        {
                            deltaDistance = backsightObservation.Measurement.HorizontalDistance - PositionExtensions.HorizontalDistance(stationPosition, targetPosition);
                        }

                        // The height residual compares the measured height difference, plus
                        // instrument height minus reflector height, with target height minus
                        // station height. For example, 1.500 + 1.600 - 1.800 = 1.300 measured
                        // against 51.290 - 50.000 = 1.290 computed gives 0.010.
                        if (stationPosition.IsDefined && stationPosition.HasHeight && targetPosition.IsDefined && targetPosition.HasHeight)
                        {
                            double instrumentHeight = setup.InstrumentHeight;
                            // The reflector height is taken from the measurement's target through
                            // SetupExtensions, reached via the IMeasurement view.
                            double reflectorHeight = SetupExtensions.ReflectorHeight(((IMeasurement)backsightObservation.Measurement).Target);
                            double measuredHeightDifference = backsightObservation.Measurement.HeightDifference + instrumentHeight - reflectorHeight;
                            double computedHeightDifference = targetPosition.Height - stationPosition.Height;
                            deltaHeight = measuredHeightDifference - computedHeightDifference;
                        }
                    }
                }
            }

            // Residual header cells run in this order: point, target usage, horizontal angle,
            // distance, easting, northing, height. Each is gated by its flag and sized with the
            // widths computed earlier. The row cells below use the same order and flags, so
            // changing one side requires changing the other.
            WriteLiteral("<table>\r\n    <caption>");
            Write(Resources.SetupReport_Header_Residuals);
            WriteLiteral("</caption>\r\n");
            WriteLiteral("    <tr>\r\n        <th nowrap width=");
            // The width is written followed by a percent sign, for example width=60% for the point
            // column under KnownBacksightPoint.
            Write(pointColumnWidth);
            WriteLiteral("%>");
            Write(Resources.SetupReport_Header_PointId);
            WriteLiteral("</th>\r\n");

            if (showTargetUsage)
            {
                WriteLiteral("        <th nowrap width=");
                Write(columnWidth);
                WriteLiteral("%>");
                Write(Resources.SetupReport_Header_TargetUsage);
                WriteLiteral("</th>\r\n");
            }

            WriteLiteral("        ");

            if (showDeltaHz)
            {
                WriteLiteral("        <th nowrap width=");
                Write(columnWidth);
                WriteLiteral("%>");
                Write(Resources.SetupReport_Header_DeltaHorizontalAngle);
                WriteLiteral(" [");
                Write(Abbreviation.ForAngle);
                WriteLiteral("]</th>\r\n");
            }

            WriteLiteral("        ");

            if (showDeltaDistance)
            {
                WriteLiteral("        <th nowrap width=");
                Write(columnWidth);
                WriteLiteral("%>");
                Write(Resources.SetupReport_Header_DeltaDistance);
                WriteLiteral(" [");
                Write(Abbreviation.ForDistance);
                WriteLiteral("]</th>\r\n");
            }

            WriteLiteral("        ");

            if (showDeltaPosition)
            {
                WriteLiteral("        <th nowrap width=");
                Write(columnWidth);
                WriteLiteral("%>");
                Write(Resources.SetupReport_Header_DeltaEasting);
                WriteLiteral(" [");
                Write(Abbreviation.ForDistance);
                WriteLiteral("]</th>\r\n");
                WriteLiteral("        <th nowrap width=");
                Write(columnWidth);
                WriteLiteral("%>");
                Write(Resources.SetupReport_Header_DeltaNorthing);
                WriteLiteral(" [");
                Write(Abbreviation.ForDistance);
                WriteLiteral("]</th>\r\n");
            }

            WriteLiteral("        ");

            if (showDeltaHeight)
            {
                WriteLiteral("        <th nowrap width=");
                Write(columnWidth);
                WriteLiteral("%>");
                Write(Resources.SetupReport_Header_DeltaHeight);
                WriteLiteral(" [");
                Write(Abbreviation.ForDistance);
                WriteLiteral("]</th>\r\n");
            }

            WriteLiteral("    </tr>\r\n");

            // Rows cover observations that have a measurement, the same filter as the observation
            // table; the point id comes from the target point rather than the reference point.
            foreach (ITPSSetupObservation observation in application.SetupObservations.Where(o => o.Measurement != null))
            {
                WriteLiteral("    <tr>\r\n        <td nowrap>");
                Write(observation.TargetPoint.PointId());
                WriteLiteral("</td>\r\n");

                if (showTargetUsage)
                {
                    WriteLiteral("        <td nowrap>");
                    // Target usage is the observation's free station usage value rendered as text.
                    Write(Format.AsText(observation.FreeStationTargetUsage));
                    WriteLiteral("</td>\r\n");
                }

                if (showDeltaHz)
                {
                    WriteLiteral("        <td nowrap align=right>");
                    // The horizontal angle residual is the observation's delta azimuth, written by
                    // the delta angle formatter without the unit settings.
                    Write(Format.AsDeltaAngle(observation.DeltaAzimuth, false));
                    WriteLiteral("</td>\r\n");
                }

                if (showDeltaDistance)
                {
                    WriteLiteral("        <td nowrap align=right>");
                    // For KnownBacksightPoint, every row shows the single backsight distance
                    // residual computed above instead of the observation's own value.
                    if (method == TPSSetupMethod.KnownBacksightPoint)
                    {
                        Write(Format.AsDistance(deltaDistance, unit.DistanceUnit, unit.DistanceUnitPrecision, false, null));
                    }
                    else
                    {
                        Write(Format.AsDistance(observation.DeltaDistance, unit.DistanceUnit, unit.DistanceUnitPrecision, false, null));
                    }

                    WriteLiteral("</td>\r\n");
                }

                if (showDeltaPosition)
                {
                    WriteLiteral("        <td nowrap align=right>");
                    // Easting is written before northing regardless of the ordinate provider's
                    // coordinate order, matching the header order.
                    Write(Format.AsDistance(observation.DeltaEasting, unit.DistanceUnit, unit.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("        <td nowrap align=right>");
                    Write(Format.AsDistance(observation.DeltaNorthing, unit.DistanceUnit, unit.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                }

                if (showDeltaHeight)
                {
                    WriteLiteral("        <td nowrap align=right>");
                    // The height column uses the same backsight substitution as the distance
                    // column.
                    if (method == TPSSetupMethod.KnownBacksightPoint)
                    {
                        Write(Format.AsDistance(deltaHeight, unit.DistanceUnit, unit.DistanceUnitPrecision, false, null));
                    }
                    else
                    {
                        Write(Format.AsDistance(observation.DeltaHeight, unit.DistanceUnit, unit.DistanceUnitPrecision, false, null));
                    }

                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("    </tr>\r\n");
            }

            // Closing the residual table is the last output of the section.
            WriteLiteral("</table>\r\n");
        }
    }
}
