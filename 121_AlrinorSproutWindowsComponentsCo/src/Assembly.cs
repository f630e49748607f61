/*
 * Makes this assembly's view models discoverable by Caliburn.Micro and registers the
 * "ComputeCogoForwardIntersection" command. The command's can-execute and execute handlers apply
 * the same three checks: a licence for the base feature, a parameter of the forward-intersection
 * parameter type, and a non-null DocumentContext. Only when all three pass does execution show the
 * forward-intersection window for those parameters. Uninitialize does nothing.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ForwardIntersection.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Cogo
{
	public abstract class Assembly
	{
		/// <summary>
		/// The licence is checked out again on every read, so each command query asks the licence
		/// manager afresh.
		/// </summary>
		internal static bool IsLicenseAvailable => LicenseManager.Instance.TryCheckOut(Product.Features.Base);

		public static void Initialize()
		{
			RegisterViewModels();
			RegisterCommands();
		}

		public static void Uninitialize()
		{
		}

		private static bool CanComputeCogoForwardIntersection(object obj)
		{
			if (!IsLicenseAvailable)
			{
				return false;
			}
			Contracts.CommandParameters.CogoComputeForwardIntersectionParameters commandParameters = obj as Contracts.CommandParameters.CogoComputeForwardIntersectionParameters;
			// A null argument also fails this type test, so the command is disabled when no
			// parameters are supplied.
			if (!(obj is Contracts.CommandParameters.CogoComputeForwardIntersectionParameters))
			{
				return false;
			}
			if (commandParameters.DocumentContext is null)
			{
				return false;
			}
			return true;
		}

		private static void ComputeCogoForwardIntersection(object obj)
		{
			if (!IsLicenseAvailable)
			{
				return;
			}
			Contracts.CommandParameters.CogoComputeForwardIntersectionParameters commandParameters = obj as Contracts.CommandParameters.CogoComputeForwardIntersectionParameters;
			if (!(obj is Contracts.CommandParameters.CogoComputeForwardIntersectionParameters))
			{
				return;
			}
			if (!(commandParameters.DocumentContext is null))
			{
				// The window's view model receives the same parameters object that passed the
				// checks.
				ServiceProvider.Current.GetExport<Alrinor.Sprout.ComponentModel.Contracts.ISproutWindowManager>().Value.ShowRadWindow(new ComputeForwardIntersectionWindowViewModel(commandParameters), default(Alrinor.Sprout.ComponentModel.DialogStyle), null, true);
			}
		}

		private static void RegisterCommands()
		{
			// Ties the command to selection changes, so its availability is re-evaluated whenever
			// the selection changes.
			SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister("ComputeCogoForwardIntersection", ComputeCogoForwardIntersection, CanComputeCogoForwardIntersection));
		}

		private static void RegisterViewModels()
		{
			// Adding this assembly lets Caliburn.Micro locate the views for its view models by
			// convention.
			AssemblySource.Instance.Add(typeof(Alrinor.Sprout.Windows.Components.Cogo.Assembly).Assembly);
		}
	}
}
