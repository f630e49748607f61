namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using RazorEngine;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Extended;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
	public class ReportSectionGNSSProcessingSPPPoint : ReportTemplateBase<ReportTemplateModel>
    {
        #pragma warning disable 1591

        public override void Execute()
        {
            WriteLiteral("\n");

 IGNSSPosition measurement = Model.DynamicParameters.Source; 
 IGNSSKernelResult kernelResult = Model.DynamicParameters.KernelResult; 
 IGNSSInstrumentSetup setup = measurement != null ? ((IMeasurement)measurement).Source as IGNSSInstrumentSetup : null; 

 IUnitSettings unitSettings = Model.ProjectSettings.UnitSettings;
    
 CoordinateOrder coordinateOrder = Model.OrdinateProvider != null ? Model.OrdinateProvider.CoordinateOrder : CoordinateOrder.EastingNorthing;
 
 Alrinor.Sprout.Math.Units.DateTimeFormat dateTimeFormat = Model.GNSSSettings != null && Model.GNSSSettings.DateTimeFormat != null ? Model.GNSSSettings.DateTimeFormat : Alrinor.Sprout.Math.Units.DateTimeFormat.Default;
 Alrinor.Sprout.Math.Units.TimeSpanFormat timeSpanFormat = Model.GNSSSettings != null && Model.GNSSSettings.TimeSpanFormat != null ? Model.GNSSSettings.TimeSpanFormat : Alrinor.Sprout.Math.Units.TimeSpanFormat.Default;

            WriteLiteral("\n");

 if ( measurement == null || !((IGNSSMeasurement)measurement).IsStaticSPP() || setup == null ) return; 

 IGNSSTrack track = setup.Interval != null ? setup.Interval.Track : null;

 IPosition position = null;
 IPosition dps = null;

    double s_x = double.NaN,s_y = double.NaN, s_z = double.NaN;
    double p = double.NaN, s = double.NaN, t = double.NaN;
    double s_e = double.NaN,s_n = double.NaN, s_h = double.NaN;
    double id = double.NaN;

    ExtendedPosition lgp = null;

    TimeSpan occupationTime;
    DateTime start;
    DateTime end;

    if ( !((IGNSSMeasurement)measurement).BaselineFlags.HasFlag( GNSSBaselineFlags.Rejected ) )
    {
        var coordinateReferenceSystem = new CoordinateReferenceSystem( CoordinateReferenceSystem.WGS84Cartesian);
        var cartesianPosition = new Position( coordinateReferenceSystem, measurement.X, measurement.Y, measurement.Z, Alrinor.Sprout.Geometry.Contracts.DimensionKind.XYZ );
        cartesianPosition.Quality = new Quality( ((IGNSSMeasurement)measurement).Quality );
        position = cartesianPosition;

        if (position.Quality != null) position.Quality.ComputeStandardDeviations(out s_x, out s_y, out s_z);

        dps = new Position(position);
        if ( !dps.ConvertWGS84CartesianToEllipsoidal() ) dps = null;

        if (dps != null && dps.Quality != null) 
        {
            dps.Quality.ComputeStandardDeviations(out s_n, out s_e, out s_h);
            dps.Quality.ComputeCoordinateQuality(out p, out s, out t);
        }
    }

    lgp = new ExtendedPosition( position, ((IGroupable)setup).DataSource, Model.OrdinateProvider, Model.TransformationSetProvider );

    start = ((IGNSSMeasurement)measurement).StartOfOccupation.ToDateTime( DateTimeKind.Local );
    occupationTime = ((IGNSSBaseline)measurement).OccupationTime;
    end = Alrinor.Sprout.Math.Units.DateTimeFormatter.Default.RoundInterval( ref start, ref occupationTime, dateTimeFormat );

            WriteLiteral("    <table class=\"table\">\n        <thead>\n            <tr>\n                <th>");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Results_SPPPoint );
            WriteLiteral("</th>\n                <th colspan=\"5\">");
            Write( ((IMeasurement)measurement).SourcePointId() );
            WriteLiteral("</th>\n            </tr>\n        </thead>\n        <tbody>\n");

            WriteLiteral("            <tr>\n                <th colspan=\"6\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Acquisition );
            WriteLiteral("</th>\n            </tr>\n");
            WriteLiteral("            <tr>\n                <td data-valuetype=\"name\">");
            Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_TimeSpan);
            WriteLiteral("</td>\n                <td colspan=\"5\">");
            Write( base.Format.AsDateTime( start, dateTimeFormat ) );
            WriteLiteral(" - ");
            Write( base.Format.AsDateTime( end, dateTimeFormat ) );
            WriteLiteral(" <i>(");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Duration );
            WriteLiteral(" ");
            Write( base.Format.AsTimeSpan( occupationTime, timeSpanFormat ) );
            WriteLiteral(")</i></td>\n            </tr>\n");

            WriteLiteral("            <tr>\n                <th colspan=\"6\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Antenna );
            WriteLiteral("</th>\n            </tr>\n");
            WriteLiteral("            <tr>\n                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_ReceiverType_SerialNumber );
            WriteLiteral("</td>\n");

            if ( track != null && track.InstrumentInfo != null )
            {
                WriteLiteral("                <td>");
                Write( string.IsNullOrEmpty( track.InstrumentInfo.IGSName ) ? "-" : track.InstrumentInfo.IGSName );
                WriteLiteral(" / ");
                Write( string.IsNullOrEmpty( track.InstrumentInfo.SerialNumber ) ? "-" : track.InstrumentInfo.SerialNumber );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("            </tr>\n            <tr>\n                <td data-valuetype=\"name\">");
            Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_AntennaType_SerialNumber);
            WriteLiteral("</td>\n");

            if ( track != null && track.AntennaInfo != null )
            {
                WriteLiteral("                <td>");
                Write( track.AntennaInfo.GetDisplayIGSName() );
                WriteLiteral(" / ");
                Write( string.IsNullOrEmpty( track.AntennaInfo.SerialNumber ) ? "-" : track.AntennaInfo.SerialNumber );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("            </tr>\n            <tr>\n                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_CarrierOffset );
            WriteLiteral("</td>\n");

            if ( !double.IsNaN( setup.AntennaCarrierOffset ) )
            {
                WriteLiteral("                <td data-valuetype=\"distance\">");
                Write( base.Format.AsDistance( setup.AntennaCarrierOffset, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("            </tr>\n            <tr>\n                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_HeightReading );
            WriteLiteral("</td>\n");

            if ( !double.IsNaN( setup.AntennaHeight ) )
            {
                WriteLiteral("                <td data-valuetype=\"distance\">");
                Write( base.Format.AsDistance( setup.AntennaHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("            </tr>\n            <tr>\n                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_AntennaHeight );
            WriteLiteral("</td>\n");

            id = setup.TrueVerticalAntennaHeight( double.NaN );
            if ( !double.IsNaN( id ) )
            {
                WriteLiteral("                <td data-valuetype=\"distance\">");
                Write( base.Format.AsDistance( id, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("            </tr>\n");

            WriteLiteral("            <tr>\n                <th colspan=\"6\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Coordinates );
            WriteLiteral("</th>\n            </tr>\n");
            WriteLiteral("            <tr>\n                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Latitude );
            WriteLiteral("</td>\n");

            if ( dps != null )
            {
                WriteLiteral("                <td data-valuetype=\"coordinate\">");
                Write( base.Format.AsLatitude( dps.X, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision , true, true ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_StandardDeviation );
            WriteLiteral(" ");
            Write( Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Latitude );
            WriteLiteral("</td>\n");

            if ( !double.IsNaN( s_n ) )
            {
                WriteLiteral("                <td data-valuetype=\"distance\">");
                Write( base.Format.AsDistance( s_n, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("                <td data-valuetype=\"name\">");
            if ( coordinateOrder == CoordinateOrder.EastingNorthing )
            {
                Write( Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_Easting );
            }
            else
            {
                Write( Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_Northing );
            }
            WriteLiteral("</td>\n");

            if ( lgp.LocalGridPosition != null )
            {
                if ( coordinateOrder == CoordinateOrder.EastingNorthing && !double.IsNaN( lgp.Easting ) )
                {
                    WriteLiteral("                <td data-valuetype=\"distance\">");
                    Write( base.Format.AsDistance( lgp.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                    WriteLiteral("</td>\n");
                }
                else if ( coordinateOrder == CoordinateOrder.NorthingEasting && !double.IsNaN( lgp.Northing ) )
                {
                    WriteLiteral("                <td data-valuetype=\"distance\">");
                    Write( base.Format.AsDistance( lgp.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                    WriteLiteral("</td>\n");
                }
                else
                {
                    WriteLiteral("                <td data-valuetype=\"distance\">");
                    Write( "-" );
                    WriteLiteral("</td>\n");
                }
            }
            else
            {
                WriteLiteral("                <td data-valuetype=\"distance\">");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("            </tr>\n            <tr>\n                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Longitude );
            WriteLiteral("</td>\n");

            if ( dps != null )
            {
                WriteLiteral("                <td data-valuetype=\"coordinate\">");
                Write( base.Format.AsLongitude( dps.Y, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision , true, true ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_StandardDeviation );
            WriteLiteral(" ");
            Write( Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Longitude );
            WriteLiteral("</td>\n");

            if ( !double.IsNaN( s_e ) )
            {
                WriteLiteral("                <td data-valuetype=\"distance\">");
                Write( base.Format.AsDistance( s_e, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("                <td data-valuetype=\"name\">");
            if ( coordinateOrder != CoordinateOrder.EastingNorthing )
            {
                Write( Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_Easting );
            }
            else
            {
                Write( Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_Northing );
            }
            WriteLiteral("</td>\n");

            if ( lgp.LocalGridPosition != null )
            {
                if ( coordinateOrder == CoordinateOrder.EastingNorthing && !double.IsNaN( lgp.Northing ) )
                {
                    WriteLiteral("                <td data-valuetype=\"distance\">");
                    Write( base.Format.AsDistance( lgp.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                    WriteLiteral("</td>\n");
                }
                else if ( coordinateOrder == CoordinateOrder.NorthingEasting && !double.IsNaN( lgp.Easting ) )
                {
                    WriteLiteral("                <td data-valuetype=\"distance\">");
                    Write( base.Format.AsDistance( lgp.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                    WriteLiteral("</td>\n");
                }
                else
                {
                    WriteLiteral("                <td data-valuetype=\"distance\">");
                    Write( "-" );
                    WriteLiteral("</td>\n");
                }
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("            </tr>\n            <tr>\n                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Ellipsoidal_Height );
            WriteLiteral("</td>\n");

            if ( dps != null )
            {
                WriteLiteral("                <td data-valuetype=\"distance\">");
                Write( base.Format.AsDistance( dps.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_StandardDeviation );
            WriteLiteral(" ");
            Write( Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Ellipsoidal_Height );
            WriteLiteral("</td>\n");

            if ( !double.IsNaN( s_h ) )
            {
                WriteLiteral("                <td data-valuetype=\"distance\">");
                Write( base.Format.AsDistance( s_h, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_Orthometric_Height );
            WriteLiteral("</td>\n");

            if ( lgp.LocalGridPosition != null && !double.IsNaN( lgp.OrthometricHeight ) )
            {
                WriteLiteral("                <td data-valuetype=\"distance\">");
                Write( base.Format.AsDistance( lgp.OrthometricHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision  ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("            </tr>\n            <tr>\n                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_X );
            WriteLiteral("</td>\n");

            if ( position != null )
            {
                WriteLiteral("                <td data-valuetype=\"distance\">");
                Write( base.Format.AsDistance( position.X, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_StandardDeviation );
            WriteLiteral(" ");
            Write( Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_X );
            WriteLiteral("</td>\n");

            if ( !double.IsNaN( s_x ) )
            {
                WriteLiteral("                <td data-valuetype=\"distance\">");
                Write( base.Format.AsDistance( s_x, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("            </tr>\n            <tr>\n                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Y );
            WriteLiteral("</td>\n");

            if ( position != null )
            {
                WriteLiteral("                <td data-valuetype=\"distance\">");
                Write( base.Format.AsDistance( position.Y, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_StandardDeviation );
            WriteLiteral(" ");
            Write( Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Y );
            WriteLiteral("</td>\n");

            if ( !double.IsNaN( s_y ) )
            {
                WriteLiteral("                <td data-valuetype=\"distance\">");
                Write( base.Format.AsDistance( s_y, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("            </tr>\n            <tr>\n                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Z );
            WriteLiteral("</td>\n");

            if ( position != null )
            {
                WriteLiteral("                <td data-valuetype=\"distance\">");
                Write( base.Format.AsDistance( position.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_StandardDeviation );
            WriteLiteral(" ");
            Write( Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Z );
            WriteLiteral("</td>\n");

            if ( !double.IsNaN( s_z ) )
            {
                WriteLiteral("                <td data-valuetype=\"distance\">");
                Write( base.Format.AsDistance( s_z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("            </tr>\n");
            WriteLiteral("        </tbody>\n    </table>\n");
            WriteLiteral("    <table class=\"table\">\n        <tbody>\n            <tr>\n                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Quality_M0 );
            WriteLiteral("</td>\n");

            if ( position != null && position.Quality != null )
            {
                WriteLiteral("                <td data-valuetype=\"distance\">");
                Write( base.Format.AsDistance( position.Quality.MeanError, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Quality_1D );
            WriteLiteral("</td>\n");

            if ( !double.IsNaN( s ) )
            {
                WriteLiteral("                <td data-valuetype=\"distance\">");
                Write( base.Format.AsDistance( s, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("            </tr>\n            <tr>\n                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Quality_Q11 );
            WriteLiteral("</td>\n");

            if ( position != null && position.Quality != null && !double.IsNaN( position.Quality.Q11 ) )
            {
                WriteLiteral("                <td data-valuetype=\"number\">");
                Write( base.Format.AsNumber( position.Quality.Q11, 8 ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Quality_2D );
            WriteLiteral("</td>\n");

            if ( !double.IsNaN( p ) )
            {
                WriteLiteral("                <td data-valuetype=\"distance\">");
                Write( base.Format.AsDistance( p, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("            </tr>\n            <tr>\n                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Quality_Q12 );
            WriteLiteral("</td>\n");

            if ( position != null && position.Quality != null && !double.IsNaN( position.Quality.Q12 ) )
            {
                WriteLiteral("                <td data-valuetype=\"number\">");
                Write( base.Format.AsNumber( position.Quality.Q12, 8 ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Quality_3D );
            WriteLiteral("</td>\n");

            if ( !double.IsNaN( t ) )
            {
                WriteLiteral("                <td data-valuetype=\"distance\">");
                Write( base.Format.AsDistance( t, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("            </tr>\n            <tr>\n                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Quality_Q22 );
            WriteLiteral("</td>\n");

            if ( position != null && position.Quality != null && !double.IsNaN( position.Quality.Q22 ) )
            {
                WriteLiteral("                <td data-valuetype=\"number\">");
                Write( base.Format.AsNumber( position.Quality.Q22, 8 ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("            </tr>\n            <tr>\n                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Quality_Q13 );
            WriteLiteral("</td>\n");

            if ( position != null && position.Quality != null && !double.IsNaN( position.Quality.Q13 ) )
            {
                WriteLiteral("                <td data-valuetype=\"number\">");
                Write( base.Format.AsNumber( position.Quality.Q13, 8 ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("            </tr>\n            <tr>\n                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Quality_Q23 );
            WriteLiteral("</td>\n");

            if ( position != null && position.Quality != null && !double.IsNaN( position.Quality.Q23 ) )
            {
                WriteLiteral("                <td data-valuetype=\"number\">");
                Write( base.Format.AsNumber( position.Quality.Q23, 8 ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("            </tr>\n            <tr>\n                <td data-valuetype=\"name\">");
            Write( Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Quality_Q33 );
            WriteLiteral("</td>\n");

            if ( position != null && position.Quality != null && !double.IsNaN( position.Quality.Q33 ) )
            {
                WriteLiteral("                <td data-valuetype=\"number\">");
                Write( base.Format.AsNumber( position.Quality.Q33, 8 ) );
                WriteLiteral("</td>\n");
            }
            else
            {
                WriteLiteral("                <td>");
                Write( "-" );
                WriteLiteral("</td>\n");
            }

            WriteLiteral("            </tr>\n");
            WriteLiteral("        </tbody>\n    </table>\n");

            Write( Include( "ReportSectionGNSSProcessingKernelResult", Model.WithParameters( new { Source = measurement, KernelResult = kernelResult } ) ) );
        }
        #pragma warning restore 1591
    }
}
