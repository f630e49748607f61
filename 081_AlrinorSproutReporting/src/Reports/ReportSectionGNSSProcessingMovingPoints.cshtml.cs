#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    #line 3 "..\..\Reports\ReportSectionGNSSProcessingMovingPoints.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Reports\ReportSectionGNSSProcessingMovingPoints.cshtml"
    using Alrinor.Sprout.Data.Template;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Reports\ReportSectionGNSSProcessingMovingPoints.cshtml"
    using Alrinor.Sprout.Dom;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Reports\ReportSectionGNSSProcessingMovingPoints.cshtml"
    using Alrinor.Sprout.Dom.Gnss;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Reports\ReportSectionGNSSProcessingMovingPoints.cshtml"
    using Alrinor.Sprout.Dom.Persistence.Settings;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Reports\ReportSectionGNSSProcessingMovingPoints.cshtml"
    using Alrinor.Sprout.Math.Units;
    
    #line default
    #line hidden
    
    #line 11 "..\..\Reports\ReportSectionGNSSProcessingMovingPoints.cshtml"
    using Alrinor.Sprout.Data;
    
    #line default
    #line hidden
    
    #line 17 "..\..\Reports\ReportSectionGNSSProcessingMovingPoints.cshtml"
    using Alrinor.Sprout.Dom.Extended;
    
    #line default
    #line hidden
    
    #line 21 "..\..\Reports\ReportSectionGNSSProcessingMovingPoints.cshtml"
    using Alrinor.Sprout.Reporting.Properties;
    
    #line default
    #line hidden
    
    #line 23 "..\..\Reports\ReportSectionGNSSProcessingMovingPoints.cshtml"
    using WorkspaceResources = Alrinor.Sprout.Workspace.Properties.Resources;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Reports\ReportSectionGNSSProcessingMovingPoints.cshtml"
    using RazorEngine.Templating;
    
    #line default
    #line hidden
    
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSProcessingMovingPoints : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden

        /// <summary>
        /// Executes the compiled template.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("\r\n");

    IEnumerable<IGNSSPosition> positions = Model.DynamicParameters.Positions as IEnumerable<IGNSSPosition>;
    IGNSSKernelResult kernelResult = Model.DynamicParameters.GNSSKernelResult;
    IGNSSProcessingParameters processingParameters = Model.DynamicParameters.GNSSKernelResult.Parameters;

    IUnitSettings unitSettings = Model.DynamicParameters.UnitSettings as IUnitSettings;
    DateTimeFormat dateTimeFormat = Model.GNSSSettings?.DateTimeFormat ?? DateTimeFormat.Default;
    TimeSpanFormat timeSpanFormat = Model.GNSSSettings?.TimeSpanFormat ?? TimeSpanFormat.Default;

    CoordinateOrder coordinateOrder = Model.OrdinateProvider?.CoordinateOrder ?? CoordinateOrder.XY;

    var title = Model.DynamicParameters.Title;
    bool showCoordinatesAndQuality = (bool)Model.DynamicParameters.ShowCoordinatesAndQuality;

    #region Instrument setups

    IGNSSPosition firstPosition = positions.FirstOrDefault();
    if (firstPosition == null)
    {
        return;
    }
    IGNSSPosition lastPosition = positions.LastOrDefault();

    bool baselineSPP = firstPosition.IsSPP();
    IGNSSInstrumentSetup referenceSetup = baselineSPP ? null : firstPosition.SourceGNSSInstrumentSetup();
    IGNSSInstrumentSetup instrumentSetup = baselineSPP ? firstPosition.SourceGNSSInstrumentSetup() : firstPosition.TargetGNSSInstrumentSetup();

    string unitNameByUnit = Alrinor.Sprout.Math.Units.Abbreviation.Get(unitSettings.DistanceUnit);

    Dictionary<IGNSSAntenna, List<IGNSSAntenna>> antennas = GNSSAntenna.CreateAntennaLookup(((IQueryCache)Model.Content).GNSSAntennas);

    AntennaCorrectionKind antennaCalibrationCorrectionKind = processingParameters.AntennaCalibrationCorrectionKind;
    string antennaCalibrationAgency = processingParameters.AntennaCalibrationAgency;

WriteLiteral("\r\n");

    if (referenceSetup == null && !baselineSPP)
    {
        return;
    }
    if (instrumentSetup == null)
    {
        return;
    }

    IGNSSTrack referenceTrack = referenceSetup?.Interval?.Track;
    IGNSSTrack instrumentTrack = instrumentSetup.Interval?.Track;

    #endregion

    #region Antenna Information

    IGNSSAntennaInfo referenceAntennaInfo = null;
    IGNSSAntennaCalibration referenceCalibration = null;

    if (referenceTrack != null)
    {
        List<IGNSSAntenna> referenceAntennas;
        if (GNSSAntenna.TryGetAntennas(antennas, referenceTrack.AntennaInfo, out referenceAntennas))
        {
            referenceAntennaInfo = referenceTrack.AntennaInfo;
            IGNSSAntenna referenceAntenna = referenceAntennas.FirstOrDefault();

            if (referenceAntenna != null && referenceAntenna.Calibrations != null)
            {
                foreach (IGNSSAntennaCalibration calibration in referenceAntenna.Calibrations)
                {
                    if (calibration.CalibrationValues == null)
                        continue;
                    if (calibration.CorrectionKind != antennaCalibrationCorrectionKind)
                        continue;

                    if (!string.Equals(calibration.Agency, antennaCalibrationAgency))
                        continue;

                    referenceCalibration = calibration;
                    break;
                }
            }
        }
    }

    IGNSSAntennaInfo calibratedAntennaInfo = null;
    IGNSSAntennaCalibration calibratedAntenna = null;

    if (instrumentTrack != null)
    {
        List<IGNSSAntenna> instrumentAntennas;
        if (GNSSAntenna.TryGetAntennas(antennas, instrumentTrack.AntennaInfo, out instrumentAntennas))
        {
            calibratedAntennaInfo = instrumentTrack.AntennaInfo;
            IGNSSAntenna instrumentAntenna = instrumentAntennas.FirstOrDefault();

            if (instrumentAntenna != null && instrumentAntenna.Calibrations != null)
            {
                foreach (IGNSSAntennaCalibration calibration in instrumentAntenna.Calibrations)
                {
                    if (calibration.CalibrationValues == null)
                        continue;
                    if (calibration.CorrectionKind != antennaCalibrationCorrectionKind)
                        continue;

                    if (!string.Equals(calibration.Agency, antennaCalibrationAgency))
                        continue;

                    calibratedAntenna = calibration;
                    break;
                }
            }
        }
    }

    #endregion

    #region Availability of WGS84 positions

    IPosition receiverWGS84Cartesian = null;
    IPosition receiverWGS84Position = null;
    if (referenceSetup != null)
    {
        IPosition setupPosition = SetupExtensions.Position(referenceSetup);
        if (setupPosition.IsWGS84Cartesian())
        {
            receiverWGS84Cartesian = new Position(setupPosition);
            receiverWGS84Position = new Position(setupPosition);
            if (!receiverWGS84Position.ConvertWGS84CartesianToEllipsoidal())
                receiverWGS84Position = null;
        }
        else if (setupPosition.IsWGS84Ellipsoidal())
        {
            receiverWGS84Cartesian = new Position(setupPosition);
            receiverWGS84Position = new Position(setupPosition);
            if (!receiverWGS84Cartesian.ConvertWGS84EllipsoidalToCartesian())
                receiverWGS84Cartesian = null;
        }
    }

    #endregion

WriteLiteral("<div class=\"row-fluid print-section-top-margin\">\r\n   <div class=\"span12 box header\">\r\n      <h3 class=\"header-no-top-margin\">");

Write(title);

WriteLiteral("</h3>\r\n   </div>\r\n</div>\r\n");

    if (positions.Count() > 0 && Model.TransformationSetProvider != null && Model.TransformationSetProvider.Master != null)
    {
        GNSSChain chain = new GNSSChain();
        foreach (IGNSSPosition gnssBaseline in positions)
        {
            GNSSMeasurement gnssMeasurement = new GNSSMeasurement()
            {
                PositionKind = PositionKind.SinglePointPosition,
            };

            if (receiverWGS84Cartesian != null)
            {
                gnssMeasurement.DX = gnssBaseline.DX + receiverWGS84Cartesian.X;
                gnssMeasurement.DY = gnssBaseline.DY + receiverWGS84Cartesian.Y;
                gnssMeasurement.DZ = gnssBaseline.DZ + receiverWGS84Cartesian.Z;
            }
            else
            {
                gnssMeasurement.DX = gnssBaseline.X;
                gnssMeasurement.DY = gnssBaseline.Y;
                gnssMeasurement.DZ = gnssBaseline.Z;
            }

            chain.Positions.Add(gnssMeasurement);
        }

        DataCameraModel cameraModel = new DataCameraModel();
        cameraModel.IsOrthometric = true;
        cameraModel.ViewingDirection = DataCameraModel.PredefinedViewingDirection.Top;
        string imageData = Convert.ToBase64String(Graphics.GetImageData(new IEntity[] { chain }, 600, 600, cameraModel, Color.White));
        string imageSource = string.Concat("data:image/png;base64,", imageData);

WriteLiteral("<div class=\"row-fluid\">\r\n   <div class=\"span12 box center-align\">\r\n      <img src=\"");

Write(imageSource);

WriteLiteral("\" />\r\n   </div>\r\n</div>\r\n");

    }

WriteLiteral("\r\n<div class=\"row-fluid print-section-top-margin\">\r\n   <div class=\"span12 box header\">\r\n      <h3 class=\"header-no-top-margin\">");

Write(Resources.GnssProcessingReport_Acquisition);

WriteLiteral("</h3>\r\n   </div>\r\n</div>\r\n");

WriteLiteral("<div class=\"row-fluid\">\r\n");

    DateTime startOfOccupation = firstPosition.StartOfOccupation.ToDateTime(DateTimeKind.Local);
    TimeSpan occupationTime = firstPosition.OccupationTime;
    if (lastPosition != null)
    {
        occupationTime = (lastPosition.StartOfOccupation + lastPosition.OccupationTime) - firstPosition.StartOfOccupation;
    }
    DateTime endOfOccupation = DateTimeFormatter.Default.RoundInterval(ref startOfOccupation, ref occupationTime, dateTimeFormat);

WriteLiteral("   <div class=\"span4 box key\">");

Write(Resources.GnssProcessingReport_TimeSpan);

WriteLiteral("</div>\r\n");

    if (instrumentTrack != null)
    {
WriteLiteral("   <div class=\"span8 box formatter\">");

Write(Format.AsDateTime(startOfOccupation, dateTimeFormat));

WriteLiteral(" - ");

Write(Format.AsDateTime(endOfOccupation, dateTimeFormat));
    }
    else
    {
WriteLiteral("   <div class=\"span8 box formatter\">");

Write("-");
    }

WriteLiteral("</div>\r\n</div>\r\n");

WriteLiteral("<div class=\"row-fluid\">\r\n   <div class=\"span4 box key\">");

Write(Resources.GnssProcessingReport_Duration);

WriteLiteral("</div>\r\n");

    if (instrumentTrack != null)
    {
WriteLiteral("   <div class=\"span8 box formatter\">");

Write(Format.AsTimeSpan(occupationTime, timeSpanFormat));
    }
    else
    {
WriteLiteral("   <div class=\"span8 box formatter\">");

Write("-");
    }

WriteLiteral("</div>\r\n</div>\r\n");

WriteLiteral("<div class=\"row-fluid\">\r\n   <div class=\"span4 box key\">");

Write(Resources.GnssProcessingReport_Points);

WriteLiteral("</div>\r\n   <div class=\"span8 box formatter\">");

Write(positions.Count());

WriteLiteral("</div>\r\n</div>\r\n");

WriteLiteral("\r\n<div class=\"row-fluid print-section-top-margin\">\r\n   <div class=\"span12 box header\">\r\n      <h3 class=\"header-no-top-margin\">");

Write(Resources.GnssProcessingReport_Antennas);

WriteLiteral("</h3>\r\n   </div>\r\n</div>\r\n");

WriteLiteral("<div class=\"row-fluid\">\r\n   <div class=\"span4 box key\"></div>\r\n");

    if (!baselineSPP)
    {
WriteLiteral("   <div class=\"span4 box header center-align\">");

Write(Resources.GnssProcessingReport_Reference);

WriteLiteral(" - ");

Write(referenceSetup.PointId());

WriteLiteral("</div>\r\n");

WriteLiteral("   <div class=\"span4 box header center-align\">");

Write(Resources.GnssProcessingReport_Rover);

WriteLiteral("</div>\r\n");
    }
    else
    {
WriteLiteral("   <div class=\"span4 box header center-align\"></div>\r\n");

WriteLiteral("   <div class=\"span4 box header center-align\"></div>\r\n");
    }

WriteLiteral("</div>\r\n<div class=\"row-fluid\">\r\n   <div class=\"span4 box key\">");

Write(Resources.GnssProcessingReport_ReceiverType_SerialNumber);

WriteLiteral("</div>\r\n");

    if (!baselineSPP)
    {
        if (referenceTrack != null && referenceTrack.InstrumentInfo != null)
        {
WriteLiteral("   <div class=\"span4 box formatter center-align\">");

Write(string.IsNullOrEmpty(referenceTrack.InstrumentInfo.IGSName) ? "-" : referenceTrack.InstrumentInfo.IGSName);

WriteLiteral(" / ");

Write(string.IsNullOrEmpty(referenceTrack.InstrumentInfo.SerialNumber) ? "-" : referenceTrack.InstrumentInfo.SerialNumber);

WriteLiteral("</div>\r\n");
        }
        else
        {
WriteLiteral("   <div class=\"span4 box formatter center-align\">");

Write("-");

WriteLiteral("</div>\r\n");
        }
    }

    if (instrumentTrack != null && instrumentTrack.InstrumentInfo != null)
    {
WriteLiteral("   <div class=\"span4 box formatter center-align\">");

Write(string.IsNullOrEmpty(instrumentTrack.InstrumentInfo.IGSName) ? "-" : instrumentTrack.InstrumentInfo.IGSName);

WriteLiteral(" / ");

Write(string.IsNullOrEmpty(instrumentTrack.InstrumentInfo.SerialNumber) ? "-" : instrumentTrack.InstrumentInfo.SerialNumber);

WriteLiteral("</div>\r\n");
    }
    else
    {
WriteLiteral("   <div class=\"span4 box formatter center-align\">");

Write("-");

WriteLiteral("</div>\r\n");
    }

WriteLiteral("</div>\r\n<div class=\"row-fluid\">\r\n   <div class=\"span4 box key\">");

Write(Resources.GnssProcessingReport_AntennaType_SerialNumber);

WriteLiteral("</div>\r\n");

    if (!baselineSPP)
    {
        if (referenceTrack != null && referenceTrack.AntennaInfo != null)
        {
WriteLiteral("   <div class=\"span4 box formatter center-align\">");

Write(referenceTrack.AntennaInfo.GetDisplayIGSName());

WriteLiteral(" / ");

Write(string.IsNullOrEmpty(referenceTrack.AntennaInfo.SerialNumber) ? "-" : referenceTrack.AntennaInfo.SerialNumber);

WriteLiteral("</div>\r\n");
        }
        else
        {
WriteLiteral("   <div class=\"span4 box formatter center-align\">");

Write("-");

WriteLiteral("</div>\r\n");
        }
    }

    if (instrumentTrack != null && instrumentTrack.AntennaInfo != null)
    {
WriteLiteral("   <div class=\"span4 box formatter center-align\">");

Write(instrumentTrack.AntennaInfo.GetDisplayIGSName());

WriteLiteral(" / ");

Write(string.IsNullOrEmpty(instrumentTrack.AntennaInfo.SerialNumber) ? "-" : instrumentTrack.AntennaInfo.SerialNumber);

WriteLiteral("</div>\r\n");
    }
    else
    {
WriteLiteral("   <div class=\"span4 box formatter center-align\">");

Write("-");

WriteLiteral("</div>\r\n");
    }

WriteLiteral("</div>\r\n<div class=\"row-fluid\">\r\n   <div class=\"span4 box key\">");

Write(Resources.GnssProcessingReport_CarrierOffset);

WriteLiteral("</div>\r\n");

    if (!baselineSPP)
    {
        if (!double.IsNaN(referenceSetup.AntennaCarrierOffset))
        {
WriteLiteral("   <div class=\"span4 box formatter center-align\">");

Write(Format.AsDistance(referenceSetup.AntennaCarrierOffset, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

WriteLiteral("</div>\r\n");
        }
        else
        {
WriteLiteral("   <div class=\"span4 box formatter center-align\">");

Write("-");

WriteLiteral("</div>\r\n");
        }
    }

    if (!double.IsNaN(instrumentSetup.AntennaCarrierOffset))
    {
WriteLiteral("   <div class=\"span4 box formatter center-align\">");

Write(Format.AsDistance(instrumentSetup.AntennaCarrierOffset, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

WriteLiteral("</div>\r\n");
    }
    else
    {
WriteLiteral("   <div class=\"span4 box formatter center-align\">");

Write("-");

WriteLiteral("</div>\r\n");
    }

WriteLiteral("</div>\r\n<div class=\"row-fluid\">\r\n   <div class=\"span4 box key\">");

Write(Resources.GnssProcessingReport_HeightReading);

WriteLiteral("</div>\r\n");

    if (!baselineSPP)
    {
        if (!double.IsNaN(referenceSetup.AntennaHeight))
        {
WriteLiteral("   <div class=\"span4 box formatter center-align\">");

Write(Format.AsDistance(referenceSetup.AntennaHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

WriteLiteral("</div>\r\n");
        }
        else
        {
WriteLiteral("   <div class=\"span4 box formatter center-align\">");

Write("-");

WriteLiteral("</div>\r\n");
        }
    }

    if (!double.IsNaN(instrumentSetup.AntennaHeight))
    {
WriteLiteral("   <div class=\"span4 box formatter center-align\">");

Write(Format.AsDistance(instrumentSetup.AntennaHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

WriteLiteral("</div>\r\n");
    }
    else
    {
WriteLiteral("   <div class=\"span4 box formatter center-align\">");

Write("-");

WriteLiteral("</div>\r\n");
    }

WriteLiteral("</div>\r\n<div class=\"row-fluid\">\r\n   <div class=\"span4 box key\">");

Write(Resources.GnssProcessingReport_AntennaHeight);

WriteLiteral("</div>\r\n");

    if (!baselineSPP)
    {
        double referenceAntennaHeight = referenceSetup.TrueVerticalAntennaHeight(double.NaN);
        if (!double.IsNaN(referenceAntennaHeight))
        {
WriteLiteral("   <div class=\"span4 box formatter center-align\">");

Write(Format.AsDistance(referenceAntennaHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

WriteLiteral("</div>\r\n");
        }
        else
        {
WriteLiteral("   <div class=\"span4 box formatter center-align\">");

Write("-");

WriteLiteral("</div>\r\n");
        }
    }

    double trueAntennaHeight = instrumentSetup.TrueVerticalAntennaHeight(double.NaN);
    if (!double.IsNaN(trueAntennaHeight))
    {
WriteLiteral("   <div class=\"span4 box formatter center-align\">");

Write(Format.AsDistance(trueAntennaHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

WriteLiteral("</div>\r\n");
    }
    else
    {
WriteLiteral("   <div class=\"span4 box formatter center-align\">");

Write("-");

WriteLiteral("</div>\r\n");
    }

WriteLiteral("</div>\r\n\r\n");

    if (referenceCalibration != null || calibratedAntenna != null)
    {
Write(Include("ReportSectionGNSSAntennaCalibration", Model.WithParameters(new { referenceAntennaInfo = referenceAntennaInfo, referenceCalibration = referenceCalibration, roverAntennaInfo = calibratedAntennaInfo, roverCalibration = calibratedAntenna, unitSettings = unitSettings })));
    }

    if (!baselineSPP)
    {
WriteLiteral("\r\n<div class=\"row-fluid print-section-top-margin\">\r\n   <div class=\"span12 box header\">\r\n      <h3 class=\"header-no-top-margin\">");

Write(Resources.GnssProcessingReport_ReferenceCoordinatesWGS84);

WriteLiteral("</h3>\r\n   </div>\r\n</div>\r\n");

WriteLiteral("<div class=\"row-fluid\">\r\n   <div class=\"span2 box key\">");

Write(Resources.GnssProcessingReport_DateTime);

WriteLiteral("</div>\r\n");

        if (referenceTrack != null)
        {
WriteLiteral("   <div class=\"span2 box formatter\">");

Write(Format.AsDateTime(referenceTrack.StartOfOccupation.ToDateTime(DateTimeKind.Local), dateTimeFormat));

WriteLiteral("</div>\r\n");
        }
        else
        {
WriteLiteral("   <div class=\"span2 box formatter\">");

Write("-");

WriteLiteral("</div>\r\n");
        }

WriteLiteral("   <div class=\"span2 box key\">");

Write(Resources.GnssProcessingReport_WGS84Latitude);

WriteLiteral("</div>\r\n");

        if (receiverWGS84Position != null)
        {
WriteLiteral("   <div class=\"span2 box formatter\">");

Write(Format.AsLatitude(receiverWGS84Position.X, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true, null));

WriteLiteral("</div>\r\n");
        }
        else
        {
WriteLiteral("   <div class=\"span2 box formatter\">");

Write("-");

WriteLiteral("</div>\r\n");
        }

WriteLiteral("   <div class=\"span2 box key\">");

Write(Resources.GnssProcessingReport_WGS84CartesianX);

WriteLiteral("</div>\r\n");

        if (receiverWGS84Cartesian != null)
        {
WriteLiteral("   <div class=\"span2 box formatter\">");

Write(Format.AsDistance(receiverWGS84Cartesian.X, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

WriteLiteral("</div>\r\n");
        }
        else
        {
WriteLiteral("   <div class=\"span2 box formatter\">");

Write("-");

WriteLiteral("</div>\r\n");
        }

WriteLiteral("</div>\r\n<div class=\"row-fluid\">\r\n   <div class=\"span2 box key\">");

Write(Resources.GnssProcessingReport_PointRole);

WriteLiteral("</div>\r\n");

        if (referenceSetup != null && referenceSetup.TechnicalPoint != null)
        {
WriteLiteral("   <div class=\"span2 box formatter\">");

Write(Format.AsEnum(referenceSetup.TechnicalPoint.PointRole));

WriteLiteral("</div>\r\n");
        }
        else
        {
WriteLiteral("   <div class=\"span2 box formatter\">");

Write("-");

WriteLiteral("</div>\r\n");
        }

WriteLiteral("   <div class=\"span2 box key\">");

Write(Resources.GnssProcessingReport_WGS84Longitude);

WriteLiteral("</div>\r\n");

        if (receiverWGS84Position != null)
        {
WriteLiteral("   <div class=\"span2 box formatter\">");

Write(Format.AsLongitude(receiverWGS84Position.Y, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true, null));

WriteLiteral("</div>\r\n");
        }
        else
        {
WriteLiteral("   <div class=\"span2 box formatter\">");

Write("-");

WriteLiteral("</div>\r\n");
        }

WriteLiteral("   <div class=\"span2 box key\">");

Write(Resources.GnssProcessingReport_WGS84CartesianY);

WriteLiteral("</div>\r\n");

        if (receiverWGS84Cartesian != null)
        {
WriteLiteral("   <div class=\"span2 box formatter\">");

Write(Format.AsDistance(receiverWGS84Cartesian.Y, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

WriteLiteral("</div>\r\n");
        }
        else
        {
WriteLiteral("   <div class=\"span2 box formatter\">");

Write("-");

WriteLiteral("</div>\r\n");
        }

WriteLiteral("</div>\r\n<div class=\"row-fluid\">\r\n   <div class=\"span4\"></div>\r\n   <div class=\"span2 box key\">");

Write(Resources.GnssProcessingReport_WGS84EllipsoidalHeight);

WriteLiteral("</div>\r\n");

        if (receiverWGS84Position != null)
        {
WriteLiteral("   <div class=\"span2 box formatter\">");

Write(Format.AsDistance(receiverWGS84Position.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

WriteLiteral("</div>\r\n");
        }
        else
        {
WriteLiteral("   <div class=\"span2 box formatter\">");

Write("-");

WriteLiteral("</div>\r\n");
        }

WriteLiteral("   <div class=\"span2 box key\">");

Write(Resources.GnssProcessingReport_WGS84CartesianZ);

WriteLiteral("</div>\r\n");

        if (receiverWGS84Cartesian != null)
        {
WriteLiteral("   <div class=\"span2 box formatter\">");

Write(Format.AsDistance(receiverWGS84Cartesian.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

WriteLiteral("</div>\r\n");
        }
        else
        {
WriteLiteral("   <div class=\"span2 box formatter\">");

Write("-");

WriteLiteral("</div>\r\n");
        }

WriteLiteral("</div>\r\n");
    }

    if (showCoordinatesAndQuality)
    {
WriteLiteral("\r\n<div class=\"row-fluid print-section-top-margin breakBefore\">\r\n   <div class=\"span12 box header\">\r\n      <h3 class=\"header-no-top-margin\">");

Write(Resources.GnssProcessingReport_CoordinatesAndQuality);

WriteLiteral("</h3>\r\n   </div>\r\n</div>\r\n");

WriteLiteral("<div class=\"row-fluid\">\r\n   <div class=\"span12 table box\">\r\n      <table>\r\n         <thead>\r\n            <tr>\r\n               <th class=\"box header center-align\">");

Write(Resources.GnssProcessingReport_DateTime);

WriteLiteral("</th>\r\n               <th class=\"box header center-align\">");

Write(WorkspaceResources.OrdinateProvider_WGS84_X);

WriteLiteral(" [");

Write(unitNameByUnit);

WriteLiteral("]</th>\r\n               <th class=\"box header center-align\">");

Write(WorkspaceResources.OrdinateProvider_WGS84_Y);

WriteLiteral(" [");

Write(unitNameByUnit);

WriteLiteral("]</th>\r\n               <th class=\"box header center-align\">");

Write(WorkspaceResources.OrdinateProvider_WGS84_Z);

WriteLiteral(" [");

Write(unitNameByUnit);

WriteLiteral("]</th>\r\n");

        if (coordinateOrder == CoordinateOrder.XY)
        {
WriteLiteral("               <th class=\"box header center-align\">");

Write(WorkspaceResources.OrdinateProvider_Easting);

WriteLiteral(" [");

Write(unitNameByUnit);

WriteLiteral("]</th>\r\n");
        }
        else
        {
WriteLiteral("               <th class=\"box header center-align\">");

Write(WorkspaceResources.OrdinateProvider_Northing);

WriteLiteral(" [");

Write(unitNameByUnit);

WriteLiteral("]</th>\r\n");
        }

WriteLiteral("\r\n");

        if (coordinateOrder == CoordinateOrder.XY)
        {
WriteLiteral("               <th class=\"box header center-align\">");

Write(WorkspaceResources.OrdinateProvider_Northing);

WriteLiteral(" [");

Write(unitNameByUnit);

WriteLiteral("]</th>\r\n");
        }
        else
        {
WriteLiteral("               <th class=\"box header center-align\">");

Write(WorkspaceResources.OrdinateProvider_Easting);

WriteLiteral(" [");

Write(unitNameByUnit);

WriteLiteral("]</th>\r\n");
        }

WriteLiteral("               <th class=\"box header center-align\">");

Write(WorkspaceResources.OrdinateProvider_Orthometric_Height);

WriteLiteral(" [");

Write(unitNameByUnit);

WriteLiteral("]</th>\r\n               <th class=\"box header center-align\">");

Write(Resources.GnssProcessingReport_Quality_1D);

WriteLiteral(" [");

Write(unitNameByUnit);

WriteLiteral("]</th>\r\n               <th class=\"box header center-align\">");

Write(Resources.GnssProcessingReport_Quality_2D);

WriteLiteral(" [");

Write(unitNameByUnit);

WriteLiteral("]</th>\r\n               <th class=\"box header center-align\">");

Write(Resources.GnssProcessingReport_Quality_3D);

WriteLiteral(" [");

Write(unitNameByUnit);

WriteLiteral("]</th>\r\n               <th class=\"box header center-align\">");

Write(Resources.GnssProcessingReport_SolutionType);

WriteLiteral("</th>\r\n            </tr>\r\n         </thead>\r\n         <tbody>\r\n");

        foreach (IGNSSPosition gnssBaseline in positions)
        {
            IGNSSInstrumentSetup setupItem = baselineSPP ? gnssBaseline.SourceGNSSInstrumentSetup() : gnssBaseline.TargetGNSSInstrumentSetup();
            if (setupItem == null)
                continue;

            IPosition targetPositionWGS84 = null;
            double quality2D = double.NaN;
            double quality1D = double.NaN;
            double quality3D = double.NaN;

            if (!gnssBaseline.BaselineFlags.HasFlag(GNSSBaselineFlags.SinglePointPosition))
            {
                Position cartesianPosition = new Position(new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84Cartesian),
                    gnssBaseline.X, gnssBaseline.Y, gnssBaseline.Z, DimensionKind.XYZ);
                cartesianPosition.Quality = new Quality(gnssBaseline.Quality);
                targetPositionWGS84 = cartesianPosition;

                Position localPostion = new Position(targetPositionWGS84);
                if (!localPostion.ConvertWGS84CartesianToEllipsoidal())
                    localPostion = null;

                if (localPostion != null && localPostion.Quality != null)
                    localPostion.Quality.ComputeCoordinateQuality(out quality2D, out quality1D, out quality3D);
            }

            ExtendedPosition absolutePosition = new ExtendedPosition(targetPositionWGS84, setupItem.DataSource, Model.OrdinateProvider, Model.TransformationSetProvider);
            DateTime actualStartTime = gnssBaseline.StartOfOccupation.ToDateTime(DateTimeKind.Local);

WriteLiteral("            <tr class=\"formatter\">\r\n               <td class=\"box header center-align\">");

Write(Format.AsDateTime(actualStartTime, dateTimeFormat));

WriteLiteral("</td>\r\n");

            if (targetPositionWGS84 != null)
            {
WriteLiteral("               <td class=\"box center-align\">");

Write(Format.AsDistance(targetPositionWGS84.X, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral("</td>\r\n               <td class=\"box center-align\">");

Write(Format.AsDistance(targetPositionWGS84.Y, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral("</td>\r\n               <td class=\"box center-align\">");

Write(Format.AsDistance(targetPositionWGS84.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("               <td class=\"box center-align\">");

Write("-");

WriteLiteral("</td>\r\n               <td class=\"box center-align\">");

Write("-");

WriteLiteral("</td>\r\n               <td class=\"box center-align\">");

Write("-");

WriteLiteral("</td>\r\n");
            }

WriteLiteral("\r\n");

            if (coordinateOrder == CoordinateOrder.XY && !double.IsNaN(absolutePosition.Easting))
            {
WriteLiteral("               <td class=\"box center-align\">");

Write(Format.AsDistance(absolutePosition.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral("</td>\r\n");
            }
            else if (coordinateOrder == CoordinateOrder.YX && !double.IsNaN(absolutePosition.Northing))
            {
WriteLiteral("               <td class=\"box center-align\">");

Write(Format.AsDistance(absolutePosition.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("               <td class=\"box center-align\">");

Write("-");

WriteLiteral("</td>\r\n");
            }

            if (coordinateOrder == CoordinateOrder.XY && !double.IsNaN(absolutePosition.Northing))
            {
WriteLiteral("               <td class=\"box center-align\">");

Write(Format.AsDistance(absolutePosition.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral("</td>\r\n");
            }
            else if (coordinateOrder == CoordinateOrder.YX && !double.IsNaN(absolutePosition.Easting))
            {
WriteLiteral("               <td class=\"box center-align\">");

Write(Format.AsDistance(absolutePosition.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("               <td class=\"box center-align\">");

Write("-");

WriteLiteral("</td>\r\n");
            }

            if (!double.IsNaN(absolutePosition.OrthometricHeight))
            {
WriteLiteral("               <td class=\"box center-align\">");

Write(Format.AsDistance(absolutePosition.OrthometricHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("               <td class=\"box center-align\">");

Write("-");

WriteLiteral("</td>\r\n");
            }

WriteLiteral("\r\n");

            if (!double.IsNaN(quality1D))
            {
WriteLiteral("               <td class=\"box center-align\">");

Write(Format.AsDistance(quality1D, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("               <td class=\"box center-align\">");

Write("-");

WriteLiteral("</td>\r\n");
            }

WriteLiteral("\r\n");

            if (!double.IsNaN(quality2D))
            {
WriteLiteral("               <td class=\"box center-align\">");

Write(Format.AsDistance(quality2D, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("               <td class=\"box center-align\">");

Write("-");

WriteLiteral("</td>\r\n");
            }

WriteLiteral("\r\n");

            if (!double.IsNaN(quality3D))
            {
WriteLiteral("               <td class=\"box center-align\">");

Write(Format.AsDistance(quality3D, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("               <td class=\"box center-align\">");

Write("-");

WriteLiteral("</td>\r\n");
            }

WriteLiteral("               <td class=\"box center-align\">");

Write(gnssBaseline.FormattedPositionKind());

WriteLiteral("</td>\r\n            </tr>\r\n");
        }

WriteLiteral("         </tbody>\r\n      </table>\r\n   </div>\r\n</div>\r\n");
    }

WriteLiteral("\r\n");

        }
        
        #pragma warning restore 1591
    }
}
