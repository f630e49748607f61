using Caliburn.Micro;
using Telerik.Windows.Controls.Input;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components
{
	public abstract partial class Assembly
	{
		static bool CanOpenTPSInstrumentSetupReport(object arg)
		{
			var setupsReportParameters = (SetupsReportParameters)arg;
			ProjectPerspective perspective;
			// Without a project perspective the report is never offered.
			if (!setupsReportParameters.TryGetPerspective(out perspective))
				return false;
			var setups = setupsReportParameters.Setups()?.OfType<ITPSInstrumentSetup>();
			// Either source is enough. An empty or null setup list still enables the report when
			// the parameters carry TPS instrument setups.
			return (setups != null && setups.Any()) || setupsReportParameters.DocumentContext.QueryCache.TPSInstrumentSetups.Any();
		}

		static bool CanOpenTPSMeasureForesightApplicationReport(object arg)
		{
			var reportParameters = (ApplicationsReportParameters)arg;
			ProjectPerspective perspective;
			if (!reportParameters.TryGetPerspective(out perspective))
				return false;
			var applications = reportParameters.Applications()?.OfType<ITPSMeasureForesightApplication>().Where(x => x.Foresights.Any()).ToList();
			// Only applications that hold at least one foresight are passed on, so an application
			// with an empty foresight list never makes the report available by itself.
			return applications != null && applications.Count != 0 && ReportFactory.CanGenerateForesightsReport(applications);
		}

		static bool CanOpenTPSMeasurementReport(object arg)
		{
			var reportParameters = (MeasurementsReportParameters)arg;
			ProjectPerspective perspective;
			if (!reportParameters.TryGetPerspective(out perspective))
				return false;
			var measurements = reportParameters.Measurements();
			// Excluded measurements do not count. A list where every measurement is excluded falls
			// back to whether any TPS instrument setups exist.
			return (measurements != null && measurements.Any(x => (x.MeasurementFlags & MeasurementFlags.Excluded) == 0)) || reportParameters.DocumentContext.QueryCache.TPSInstrumentSetups.Any();
		}

		static bool CanOpenTPSSetsOfAnglesApplicationReport(object arg)
		{
			var reportParameters = (ApplicationsReportParameters)arg;
			ProjectPerspective perspective;
			if (!reportParameters.TryGetPerspective(out perspective))
				return false;
			var applications = reportParameters.Applications()?.OfType<ITPSSetsOfAnglesApplication>().ToList();
			return applications != null && applications.Count > 0 && ReportFactory.CanGenerateSetsOfAnglesReport(applications);
		}

		static bool CanOpenTPSTraverseApplicationReport(object arg)
		{
			var reportParameters = (ApplicationsReportParameters)arg;
			ProjectPerspective perspective;
			if (!reportParameters.TryGetPerspective(out perspective))
				return false;
			var applications = reportParameters.Applications();
			var tpsTraverseApplication = applications?.OfType<ITPSTraverseApplication>().FirstOrDefault();
			// Only the first traverse application is checked, so later traverse applications in
			// the same list never affect the result.
			return tpsTraverseApplication != null && CanGenerateTraverseReport(reportParameters, tpsTraverseApplication);
		}

		static bool CanOpenTransformationReport(object arg)
		{
			var reportParameters = (TransformationReportParameters)arg;
			IPerspective perspective;
			if (!reportParameters.TryGetPerspective(out perspective))
				return false;
			var objectProvider1 = reportParameters.Transformation;
			ITransformation transformation;
			if ((object)objectProvider1 == null)
			{
				transformation = null;
			}
			else
			{
				// Object references are resolved with the perspective's resolver. The
				// transformation set below uses the same resolver.
				var objectReferenceResolver = perspective.Resolver;
				transformation = objectProvider1.GetObject(objectReferenceResolver);
			}
			// A missing or unresolvable transformation disables the report, while a null
			// transformation set is still handed to the factory.
			if (transformation == null)
				return false;
			var objectProvider2 = reportParameters.TransformationSet;
			ITransformationSet transformationSet;
			if ((object)objectProvider2 == null)
			{
				transformationSet = null;
			}
			else
			{
				var objectReferenceResolver = perspective.Resolver;
				transformationSet = objectProvider2.GetObject(objectReferenceResolver);
			}
			// The check depends on the current unit settings of the document context, not only on
			// the transformation data.
			return ReportFactory.CanGenerateTransformationReport(transformation, transformationSet, reportParameters.DocumentContext.UnitSettings.Current );
		}

		static MvsKernelResult GetMvsKernelResult(object documentContext, object mvsProcessingResult)
		{
			// The catalog unit is disposed when the block ends, whether or not a result was found.
			using (var catalog = ((IDocumentContext)documentContext).Catalog.BeginRead())
			{
				MvsKernelResult result;
				if (((IResult)mvsProcessingResult).TryGetResult(catalog, out result))
					return result;
			}
			// Null means the processing result held no kernel result readable through the catalog.
			return null;
		}


		static void OpenCodeReport(object obj)
		{
			var arg = (CodeTablesReportParameters)obj;
			IPerspective p;
			if (!arg.TryGetPerspective(out p))
				return;

			// This report takes every code table except validation tables. OpenCodeTableReport
			// takes only the validation tables.
#if OTHER_DOMAIN_VERSION
			arg.ShowReport((IDictionary<string, object>) ReportFactory.GetCodeTableReportParameters(arg.CodeTables().Where(ct => !(ct is ValidationCodeTable))));
#else
			arg.ShowReport((IDictionary<string, object>) ReportFactory.GetCodeTableReportParameters(arg.CodeTables()));
#endif
		}

		static void OpenCodeTableReport(object obj)
		{
			var arg = (CodeTablesReportParameters)obj;
			IPerspective p;
			if (!arg.TryGetPerspective(out p))
				return;

#if OTHER_DOMAIN_VERSION
			arg.ShowReport((IDictionary<string, object>) ReportFactory.GetCodeTableReportParameters(arg.CodeTables().Where(ct => ct is ValidationCodeTable)));
#else
			arg.ShowReport((IDictionary<string, object>) ReportFactory.GetCodeTableReportParameters(arg.CodeTables()));
#endif
		}

		static void OpenCogoResultReport(object obj)
		{
			var arg = (CogoResultsReportParameters)obj;
			// Unlike the other report openers, no perspective is required before the report is
			// shown.
			arg.ShowReport((IDictionary<string, object>) ReportFactory.GetCogoResultReportParameters(arg.CogoApplications()));
		}
	}
}
