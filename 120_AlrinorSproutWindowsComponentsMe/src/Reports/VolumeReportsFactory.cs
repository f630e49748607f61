/*
 * Opens report windows for the four kinds of volume result view model. Each ShowReport overload
 * returns silently when the result is null or no report is found for the "VOLUMES_REPORTS"
 * category. Otherwise it wraps the project in a DataContext, flattens the result into a named
 * parameter dictionary and passes both to the IReportingWindowManager export from
 * ServiceProvider.Current. VolumeReports is loaded lazily from the same category.
 */
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Meshing.ViewModels;
using Alrinor.Sprout.Workspace.Project;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Meshing.Reports;

public abstract class VolumeReportsFactory
{
	/// <summary>
	/// Lazy&lt;T&gt; in its default mode runs the loader once, even on concurrent first access, so
	/// the list shows the directory as it was at that moment; reports added to the category later
	/// are not picked up.
	/// </summary>
	private static readonly Lazy<List<ReportDescription>> VolumeReportsField = new Lazy<List<ReportDescription>>(LoadReportSecriptions);

	/// <summary>
	/// Returns the cached List itself, so a change any caller makes to it is seen by every other
	/// reader.
	/// </summary>
	public static IList<ReportDescription> VolumeReports => VolumeReportsField.Value;

	internal static void ShowReport(ProjectPerspective project, StockpileVolumeResultViewModel result, ReportDescription reportDescription)
	{
		if (result == null)
		{
			return;
		}
		// A null description falls back to what TryGetReportDescription yields for the volumes
		// category key; if that also leaves it null, no window opens.
		if (reportDescription == null)
		{
			ReportDirectory.Instance.TryGetReportDescription("VOLUMES_REPORTS", out reportDescription);
		}
		if (reportDescription == null)
		{
			return;
		}
		DataContext project2 = DataContextFactory.FromProject(project);
		IDictionary<string, object> reportParameters = GetVolumeReportParameters(Properties.Resources.CalculationMethod_Stockpile, result);
		// Unlike the other overloads, this one passes one chosen description rather than the
		// category's whole collection.
		ServiceProvider.Current.GetExport<IReportingWindowManager>().Value.ShowReportWindow(reportDescription, project2, reportParameters);
	}

	internal static void ShowReport(ProjectPerspective project, SurfaceToHeightVolumeResultViewModel result)
	{
		if (result == null)
		{
			return;
		}
		// Here the full set of descriptions in the category is handed on, not a single picked
		// entry.
		if (!ReportDirectory.Instance.ReportsByCategory.TryGetValue("VOLUMES_REPORTS", out var reportDescriptions))
		{
			return;
		}
		DataContext project2 = DataContextFactory.FromProject(project);
		IDictionary<string, object> reportParameters = GetSurfaceToHeightReportParameters(Properties.Resources.CalculationMethod_ToHeight, result);
		ServiceProvider.Current.GetExport<IReportingWindowManager>().Value.ShowReportWindow(reportDescriptions, project2, reportParameters);
	}

	internal static void ShowReport(ProjectPerspective project, SurfaceToPointVolumeResultViewModel result)
	{
		if (result == null)
		{
			return;
		}
		if (!ReportDirectory.Instance.ReportsByCategory.TryGetValue("VOLUMES_REPORTS", out var reportDescriptions))
		{
			return;
		}
		DataContext project2 = DataContextFactory.FromProject(project);
		IDictionary<string, object> reportParameters = GetSurfaceToPointReportParameters(Properties.Resources.CalculationMethod_ToPoint, result);
		ServiceProvider.Current.GetExport<IReportingWindowManager>().Value.ShowReportWindow(reportDescriptions, project2, reportParameters);
	}

	internal static void ShowReport(ProjectPerspective project, SurfaceToSurfaceVolumeResultViewModel result)
	{
		if (result == null)
		{
			return;
		}
		if (ReportDirectory.Instance.ReportsByCategory.TryGetValue("VOLUMES_REPORTS", out var reportDescriptions))
		{
			DataContext project2 = DataContextFactory.FromProject(project);
			IDictionary<string, object> reportParameters = GetSurfaceToSurfaceReportParameters(Properties.Resources.CalculationMethod_SurfaceToSurface, result);
			ServiceProvider.Current.GetExport<IReportingWindowManager>().Value.ShowReportWindow(reportDescriptions, project2, reportParameters);
		}
	}

	/// <summary>
	/// Casts result to StockpileVolumeResultViewModel, so any other type throws
	/// InvalidCastException. A stockpile result yields three entries: the method, a one-item
	/// Surfaces list holding its Surface, and its Volume under the key "Coordinate".
	/// </summary>
	private static IDictionary<string, object> GetVolumeReportParameters(object calculationMethod, object result)
	{
		return new Dictionary<string, object>
		{
			{ "CalculationMethod", calculationMethod },
			{
				"Surfaces",
				new List<ISurface> { ((StockpileVolumeResultViewModel)result).Surface }
			},
			{
				"Coordinate",
				((StockpileVolumeResultViewModel)result).Volume
			}
		};
	}

	/// <summary>
	/// Builds six entries: the method, a one-item Surfaces list with the reference surface,
	/// Difference stored as "MinZDifference", then Height, Cut and Fill; a result of another type
	/// makes the cast throw.
	/// </summary>
	private static IDictionary<string, object> GetSurfaceToHeightReportParameters(object calculationMethod, object result)
	{
		return new Dictionary<string, object>
		{
			{ "CalculationMethod", calculationMethod },
			{
				"Surfaces",
				new List<ISurface> { ((SurfaceToHeightVolumeResultViewModel)result).ReferenceSurface }
			},
			{
				"MinZDifference",
				((SurfaceToHeightVolumeResultViewModel)result).Difference
			},
			{
				"Height",
				((SurfaceToHeightVolumeResultViewModel)result).Height
			},
			{
				"Cut",
				((SurfaceToHeightVolumeResultViewModel)result).Cut
			},
			{
				"Fill",
				((SurfaceToHeightVolumeResultViewModel)result).Fill
			}
		};
	}

	/// <summary>
	/// Same entries as the to-height parameters plus "ToPoint", seven keys in all.
	/// </summary>
	private static IDictionary<string, object> GetSurfaceToPointReportParameters(object calculationMethod, object result)
	{
		return new Dictionary<string, object>
		{
			{ "CalculationMethod", calculationMethod },
			{
				"Surfaces",
				new List<ISurface> { ((SurfaceToPointVolumeResultViewModel)result).ReferenceSurface }
			},
			{
				"MinZDifference",
				((SurfaceToPointVolumeResultViewModel)result).Difference
			},
			{
				"ToPoint",
				((SurfaceToPointVolumeResultViewModel)result).ToPoint
			},
			{
				"Height",
				((SurfaceToPointVolumeResultViewModel)result).Height
			},
			{
				"Cut",
				((SurfaceToPointVolumeResultViewModel)result).Cut
			},
			{
				"Fill",
				((SurfaceToPointVolumeResultViewModel)result).Fill
			}
		};
	}

	/// <summary>
	/// Surfaces holds two items in fixed order, reference surface first and ToSurface second; no
	/// Height entry is added for this method.
	/// </summary>
	private static IDictionary<string, object> GetSurfaceToSurfaceReportParameters(object calculationMethod, object result)
	{
		return new Dictionary<string, object>
		{
			{ "CalculationMethod", calculationMethod },
			{
				"Surfaces",
				new List<ISurface>
				{
					((SurfaceToSurfaceVolumeResultViewModel)result).ReferenceSurface,
					((SurfaceToSurfaceVolumeResultViewModel)result).ToSurface
				}
			},
			{
				"MinZDifference",
				((SurfaceToSurfaceVolumeResultViewModel)result).Difference
			},
			{
				"Cut",
				((SurfaceToSurfaceVolumeResultViewModel)result).Cut
			},
			{
				"Fill",
				((SurfaceToSurfaceVolumeResultViewModel)result).Fill
			}
		};
	}

	/// <summary>
	/// Returns the category's list when TryGetReportDescriptions succeeds, and a new empty list
	/// when the category is missing.
	/// </summary>
	private static List<ReportDescription> LoadReportSecriptions()
	{
		List<ReportDescription> reportDescriptions = null;
		if (ReportDirectory.Instance.TryGetReportDescriptions("VOLUMES_REPORTS", out reportDescriptions))
		{
			return reportDescriptions;
		}
		return new List<ReportDescription>();
	}
}
