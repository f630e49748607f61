// (namespace in no part) using Alrinor.Sprout.Caliburn.IntermediaryCommand;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
	/// <summary>
	/// Apply and Cancel are paired with the CanApply and CanCancel flags, and Initialize takes an
	/// untyped object.
	/// </summary>
	public interface IActivityItemViewModel
	{
		string Title { get; }

		string ApplyButtonText { get; }

		bool CanApply { get; }

		bool CanCancel { get; }

		void Apply();

		void Cancel();

		void Initialize(object o);

		void UnInitialize();
	}
}
