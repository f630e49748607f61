/*
 * Carries one change-notifying flag for the infrastructure view, on top of a named base view
 * model.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure
{
	using Alrinor.Sprout.ComponentModel.ViewModels;

	internal sealed class InfrastructureBaseViewModel : BaseViewModel
	{
		#region Fields

		private bool hasNoStationEquations;

		#endregion

		#region Constructors

		public InfrastructureBaseViewModel(string name) : base(name)
		{
		}

		#endregion

		#region Public properties

		public bool HasNoStationEquations
		{
			get => this.hasNoStationEquations;

			set
			{
				// Equal values return early, so bindings are notified only on an actual change.
				if (this.hasNoStationEquations == value)
				{
					return;
				}

				this.hasNoStationEquations = value;
				this.NotifyOfPropertyChange(nameof(this.HasNoStationEquations));
			}
		}

		#endregion
	}
}
