using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Service.Clients;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Operations.Gnss;

namespace Alrinor.Sprout.Windows.Components.Gnss
{
    public abstract partial class Assembly
    {
		#region Tools

		private static bool CanReportGNSSProcessingBaselinesResult(object obj)
		{
#if OTHER_DOMAIN_VERSION
			return GNSSShowResultsTool.CanReport(obj);
#else
			// The baselines report is built by the processing report's path (Assembly.RegistrationReportsAndModes), so it can run when that one can.
			return CanReportGNSSProcessingResult(obj);
#endif
		}

		private static bool CanReportGNSSProcessingResult(object obj)
		{
			// The argument must be GNSSProcessingReportParameters; any other type throws instead
			// of returning false.
			GNSSProcessingReportParameters parameters = (GNSSProcessingReportParameters)obj;
			ProjectPerspective perspective;
			if (!parameters.TryGetPerspective(out perspective))
				return false;
			// Sources are tried in order: checked grid rows, then position providers, then the
			// single processing result. An earlier non-null source decides alone, even when it
			// yields false.
			IEnumerable<IDomainItemViewModel> domainItemViewModels = parameters.DomainItemViewModels;
#if OTHER_DOMAIN_VERSION
			if (domainItemViewModels != null)
				return domainItemViewModels.OfType<IGNSSPositionGridViewModel>().Any(gvm => gvm.IsChecked);
#endif
			List<ObjectProvider<GNSSPosition>> gnssPositions = parameters.GNSSPositions?.ToList();
			// An empty position list falls through to the processing result.
			if (gnssPositions != null && gnssPositions.Any())
				return gnssPositions.WhereNotNull().Select(p => p.GetObject(perspective.Resolver)).Any(position => position != null);

			return parameters.GNSSProcessingResult?.GetObject(perspective.Resolver) != null;
		}

		// The tool an interval is processed with: the settings' processing selection keyed by the interval's id.
		private static ProcessingTool ProcessorOf(Dictionary<string, ProcessingTool> processingSelection, IGNSSInterval interval)
		{
			return processingSelection.TryGetValue(interval.Id(), out ProcessingTool tool) ? tool : ProcessingTool.Unknown;
		}

		private static bool CanProcessGNSSStandard(object arg)
		{
			// The single-feature license is checked out only when the dual feature is not visible;
			// with dual visible no license check happens here.
			if (!LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Processing_GNSS_Dual))
			{
				if (!LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Processing_GNSS_Single))
					return false;
			}

			Components.DocumentContext.DocumentContext ctx = arg as Components.DocumentContext.DocumentContext;
			IQueryCache query = ctx?.QueryCache;
			if (query == null)
				return false;

			if (!query.GNSSTracks.Any())
				return false;

			Dictionary<string, ProcessingTool> processingSelection = ctx.GNSSSettings?.Current?.ProcessingConfiguration?.ProcessingSelection;
			if (processingSelection == null)
				return false;

			// An empty selection means no tool is chosen, so nothing can be processed.
			if (processingSelection.Count == 0)
				return false;

			// Any selected tool outside Trimble, Alrinor and Csrs enables processing at once, with
			// no interval-overlap check.
			if (processingSelection.Values.Any(t => !(new[] { ProcessingTool.Trimble, ProcessingTool.Alrinor, ProcessingTool.Csrs }).Contains(t)))
				return true;

			// OrbitCharacterization intervals are paired against Trimble intervals; any pair with
			// a positive overlap enables processing.
			var candidates = query.GNSSIntervals.Where(i => ProcessorOf(processingSelection, i) == ProcessingTool.OrbitCharacterization).ToList();
			var tracks = query.GNSSIntervals.Where(i => ProcessorOf(processingSelection, i) == ProcessingTool.Trimble).ToList();
			foreach (var cand in candidates)
			{
				foreach (var track in tracks)
				{
					// An interval is never paired with itself, which would otherwise always
					// overlap.
					if (cand.IsIdentical(track))
						continue;
					var overlap = cand.Overlap(track);
					// A zero overlap (intervals that only touch, or are disjoint) does not count.
					if (overlap.TotalMilliseconds > 0)
						return true;
				}
			}

			// Csrs intervals are paired among themselves, so at least two distinct overlapping
			// Csrs intervals are needed.
			var rovers = query.GNSSIntervals.Where(i => ProcessorOf(processingSelection, i) == ProcessingTool.Csrs).ToList();
			foreach (var rover in rovers)
			{
				foreach (var base_ in rovers)
				{
					if (rover.IsIdentical(base_))
						continue;
					var overlap = rover.Overlap(base_);
					if (overlap.TotalMilliseconds > 0)
						return true;
				}
			}
			return false;
		}
		#endregion
	}
}
