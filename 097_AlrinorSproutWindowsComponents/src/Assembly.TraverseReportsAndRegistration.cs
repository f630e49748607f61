using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Windows;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Gnss;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Controls.Contracts;
using Alrinor.Sprout.Workspace;
using NLog;

namespace Alrinor.Sprout.Windows.Components;

public abstract partial class Assembly
{
		private static void OpenTPSSetsOfAnglesApplicationReport(object obj)
		{
			// Shown before the report is built, so the user sees the busy state while the report
			// data is gathered.
			WaitCursor.ShowWaitUntilIdle();
			// The command parameter must be ApplicationsReportParameters; any other type throws
			// here after the wait cursor is already shown.
			ApplicationsReportParameters reportParameters = ( ApplicationsReportParameters )obj;
			// If Applications() returns null, the list is null and the Count pattern below does
			// not match. A null list is then passed on to the report factory, so only an empty
			// list stops here.
			IReadOnlyList< ITPSSetsOfAnglesApplication > tpsSetsOfAnglesApplications = reportParameters.Applications()?.OfType<ITPSSetsOfAnglesApplication>()
#if OTHER_DOMAIN_VERSION
				.Where( application => application.IsIgnored is not true )
#endif
				.ToList();
			// Ignored applications were filtered out above. A selection made only of ignored
			// sets-of-angles applications therefore opens no report.
			if( tpsSetsOfAnglesApplications is { Count: 0 } )
				return;

			IDictionary< string, object > reportParametersDictionary = ReportFactory.GetSetsOfAnglesReportParameters( tpsSetsOfAnglesApplications );
			reportParameters.ShowReport( reportParametersDictionary );
		}

	    private static void OpenTPSTraverseApplicationReport(object obj)
        {
	        WaitCursor.ShowWaitUntilIdle();
	        ApplicationsReportParameters reportParameters = ( ApplicationsReportParameters )obj;
	        // Only the first traverse application in the selection is reported. Any others are
	        // ignored.
	        ITPSTraverseApplication tpsTraverseApplication = reportParameters.Applications()?.OfType<ITPSTraverseApplication>().FirstOrDefault();
	        if( tpsTraverseApplication is not { } )
		        return;

	        IAdjustmentResult adjustmentResult = null;
	        IAdjustmentKernelResult adjustmentKernelResult = null;
	        // Only least-squares traverses need the stored adjustment. Other methods build the
	        // report with both adjustment values left null.
	        if( tpsTraverseApplication.TraverseParameter.AdjustmentMethod == TPSTraverseAdjustmentMethod.LeastSquares )
	        {
		        var ( kernelResult, result ) = TryGetAdjustmentKernelResult( reportParameters, tpsTraverseApplication );
		        // Both values are required for a least-squares report. If either is missing, no
		        // report is shown at all, rather than a report without adjustment data.
		        if( result is null || kernelResult is null )
			        return;

		        adjustmentResult = result;
		        adjustmentKernelResult = kernelResult;
	        }

	        IDictionary< string, object > reportParametersDictionary = ReportFactory.GetTraverseReportParameters( tpsTraverseApplication, adjustmentResult, adjustmentKernelResult );
	        reportParameters.ShowReport( reportParametersDictionary );
        }

		private static void OpenTransformationReport( object arg )
		{
			WaitCursor.ShowWaitUntilIdle();
			TransformationReportParameters reportParameters = ( TransformationReportParameters )arg;
			ITransformation transformation = null;
			// Without a perspective there is no resolver to turn the providers into objects, so
			// the report is skipped.
			if ( !reportParameters.TryGetPerspective( out IPerspective perspective ) )
			{
				return;
			}

			ObjectProvider<ITransformation> transformationProvider = reportParameters.Transformation;

			if ( transformationProvider is not null )
			{
				transformation = transformationProvider.GetObject( perspective.Resolver );
			}

			// Covers both a missing provider and a provider that resolves to nothing.
			if ( transformation is null )
			{
				return;
			}

			// The transformation set is optional and may reach the factory as null. The current
			// unit settings are passed so the report uses the document's units.
			reportParameters.ShowReport
			(
				ReportFactory.GetTransformationReportParameters
				(
					transformation,
					reportParameters.TransformationSet?.GetObject( perspective.Resolver ),
					reportParameters.DocumentContext.UnitSettings.Current
				)
			);
		}

	/// <summary>
	///     Registers the commands related to report view.
	/// </summary>
	private static void RegisterReportCommands()
	{
		// Commands built with DelegateCommand are not wrapped by ProjectCommandEnforcer, unlike
		// most commands here.
		OperationCommandEnforcer.RefreshOnOperationCompleted( DelegateCommand.CreateAndRegister( "OpenCoordinateSystemReport", OpenCoordinateSystemReport, CanOpenCoordinateSystemReport ) );
		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenTransformationReport", OpenTransformationReport, CanOpenTransformationReport ) );
		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenPointsReport", OpenPointsReport, CanOpenPointsReport ) );
		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenImageReport", OpenImagePointsReport, CanOpenImagePointsReport ) );
		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenFlightReport", OpenFlightReport, CanOpenFlightsReport ) );
		// The extra delegates after the first can-execute check are passed straight to
		// CreateAndRegister. The same pattern is used by the other commands that take more than
		// one check.
		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenStakedPointsReport", OpenStakedPointsReport, CanOpenStakedPointsReport, CanOpenStakedPointsReportAsync, CanOpenStakedPointsReportIn ) );
		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenRoadStakeoutReport", OpenRoadStakeoutReport, CanOpenStakedRoadReport ) );
		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenRoadSurveyReport", OpenRoadSurveyReport, CanOpenRoadSurveyReport, CanOpenRoadSurveyReportAsync, CanOpenRoadSurveyReportAsyncIn ) );
		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenLevelApplicationsReport", OpenLevelApplicationsReport, CanOpenLevelApplicationsReport, CanOpenLevelApplicationsReportAsync, CanOpenLevelApplicationsReportIn ) );
		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenDataSourceReport", OpenDataSourceReport, CanOpenDataSourceReport ) );

		// Commands wrapped in RefreshOnSelectionChanged are not refreshed after operations, unlike
		// the other entries.
		SelectionCommandEnforcer.RefreshOnSelectionChanged( ProjectCommandEnforcer.CreateAndRegister( "OpenGNSSIntervalReport", OpenGNSSIntervalReport, CanOpenGNSSIntervalReport ) );
		OperationCommandEnforcer.RefreshOnOperationCompleted( DelegateCommand.CreateAndRegister( "OpenGNSSPlanningReport", OpenGNSSPlanningReport, CanOpenGNSSPlanningReport ) );
		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenLineAreaReport", OpenLineAreaReport, CanOpenLineAreaReport, CanOpenLineAreaReportAsync, CanOpenLineAreaReportIn ) );

		SelectionCommandEnforcer.RefreshOnSelectionChanged( ProjectCommandEnforcer.CreateAndRegister( "OpenSurfaceReport", OpenSurfaceReport, CanOpenSurfaceReport, CanOpenSurfaceReportAsync, CanOpenSurfaceReportAsyncIn ) );

		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenGNSSBaselineReport", OpenGNSSBaselineReport, CanOpenGNSSBaselineReport, CanOpenGNSSBaselineReportAsync, CanOpenGNSSBaselineReportAsyncIn ) );
		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenTPSMeasurementReport", OpenTPSMeasurementReport, CanOpenTPSMeasurementReport, CanOpenTPSMeasurementReportAsync, CanOpenTPSMeasurementReportIn ) );
		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenTPSSetsOfAnglesApplicationReport", OpenTPSSetsOfAnglesApplicationReport, CanOpenTPSSetsOfAnglesApplicationReport ) );

		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenTPSInstrumentSetupReport", OpenTPSInstrumentSetupReport, CanOpenTPSInstrumentSetupReport, CanOpenTPSInstrumentSetupReportAsync, CanOpenTPSInstrumentSetupReportIn ) );
		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenTPSTraverseApplicationReport", OpenTPSTraverseApplicationReport, CanOpenTPSTraverseApplicationReport ) );

		SelectionCommandEnforcer.RefreshOnSelectionChanged( ProjectCommandEnforcer.CreateAndRegister( "OpenTPSMeasureForesightApplicationReport", OpenTPSMeasureForesightApplicationReport, CanOpenTPSMeasureForesightApplicationReport ) );

		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenShiftRotateScaleReport", OpenShiftRotateScaleReport, CanOpenShiftRotateScaleReport ) );
		OperationCommandEnforcer.RefreshOnOperationCompleted( DelegateCommand.CreateAndRegister( "OpenCodeReport", OpenCodeReport, CanOpenCodeReport ) );
		OperationCommandEnforcer.RefreshOnOperationCompleted( DelegateCommand.CreateAndRegister( "OpenCodeTableReport", OpenCodeTableReport, CanOpenCodeTableReport ) );
		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenCutFillMapReport", OpenCutFillMapReport, CanOpenCutFillMapReport, CanOpenCutFillMapReportAsync, CanOpenCutFillMapReportAsyncIn ) );
		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenComparisonMapReport", OpenComparisonMapReport, CanOpenComparisonMapReport ) );

		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenCogoResultReport", OpenCogoResultReport, CanOpenCogoResultReport ) );
		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenMvsProcessingReport", OpenMvsProcessingReport, CanOpenMvsProcessingReport ) );
		OperationCommandEnforcer.RefreshOnOperationCompleted( ProjectCommandEnforcer.CreateAndRegister( "OpenTimeSeriesPointResultReport", OpenTimeSeriesPointResultReport, CanOpenTimeSeriesPointResultReport, CanOpenTimeSeriesPointResultReportAsync, CanOpenTimeSeriesPointResultReportAsyncIn ) );
	}

		/// <summary>
		/// Returns (null, null) when the document context is missing or no adjustment result
		/// matches the application's adjusted result. If the stored result exists but its kernel
		/// result cannot be read, the first element is null and the second is not.
		/// </summary>
		private static ( AdjustmentKernelResult AdjustmentKernelResult, AdjustmentResult AdjustmentResult ) TryGetAdjustmentKernelResult( object applicationsReportParameters, object tpsTraverseApplication )
		{
			// Both arguments are typed object but are cast here. A wrong parameter type throws
			// InvalidCastException rather than returning (null, null).
			if( ( ( BaseCommandParameters )applicationsReportParameters ).DocumentContext?.QueryCache.AdjustmentResults.Find( ( ( ITPSTraverseApplication )tpsTraverseApplication )?.AdjustedTraverseResult?.Result ) is not { } adjustmentResult )
				return ( null, null );

			using ICatalogOperationUnit operationUnit = ( ( BaseCommandParameters )applicationsReportParameters ).DocumentContext.Catalog.BeginRead();
			// The success flag is discarded on purpose; a failed read leaves the kernel result
			// null, and the caller treats that as "no report".
			_                                                = adjustmentResult.TryGetResult( operationUnit, out AdjustmentKernelResult adjustmentKernelResult );
			return ( AdjustmentKernelResult: adjustmentKernelResult, AdjustmentResult: adjustmentResult );
		}
}
