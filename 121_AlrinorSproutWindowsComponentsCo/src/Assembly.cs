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
			CommandParameters.CogoComputeForwardIntersectionParameters commandParameters = obj as CommandParameters.CogoComputeForwardIntersectionParameters;
			if (!(obj is CommandParameters.CogoComputeForwardIntersectionParameters))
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
			CommandParameters.CogoComputeForwardIntersectionParameters commandParameters = obj as CommandParameters.CogoComputeForwardIntersectionParameters;
			if (!(obj is CommandParameters.CogoComputeForwardIntersectionParameters))
			{
				return;
			}
			if (!(commandParameters.DocumentContext is null))
			{
				ServiceProvider.Current.GetExport<ISproutWindowManager>().Value.ShowRadWindow(new ComputeForwardIntersectionWindowViewModel(commandParameters), default(DialogStyle), null, true);
			}
		}

		private static void RegisterCommands()
		{
			SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister("ComputeCogoForwardIntersection", ComputeCogoForwardIntersection, CanComputeCogoForwardIntersection));
		}

		private static void RegisterViewModels()
		{
			AssemblySource.Instance.Add(typeof(Alrinor.Sprout.Windows.Components.Cogo.Assembly).Assembly);
		}
	}
}
