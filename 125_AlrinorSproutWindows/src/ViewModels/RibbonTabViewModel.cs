/*
 * Abstract bindable state for a ribbon tab whose setters ignore unchanged values before notifying,
 * except AccessKey; Groups is created once by the constructor.
 */
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.ViewModels;
/// <summary>  View model for Ribbon Tab.    </summary>
public abstract class RibbonTabViewModel : PropertyChangedBase
	{
	public string AccessKey
		{
		get;
		set
			{
			// Unlike the other setters, assigning an equal key still raises a notification.
			field = value;
			NotifyOfPropertyChange(() => AccessKey);
			}
		}


	/// <summary>
	/// Get-only, so subclasses fill this collection rather than replacing it.
	/// </summary>
	public BindableCollection<RibbonGroupViewModel> Groups { get; }

	public bool HasLicense
		{
		get;
		set
			{
			if (field == value) { return; }

			field = value;
			NotifyOfPropertyChange(() => HasLicense);
			}
		}

	public int Index
		{
		get;
		set
			{
			if (value == field) { return; }

			field = value;
			NotifyOfPropertyChange(() => Index);
			}
		}

	public string Text
		{
		get;
		set
			{
			if (field == value) { return; }

			field = value;
			NotifyOfPropertyChange(() => Text);
			}
		}


	public virtual void Initialize() { }

	/// <summary>  Initializes a new instance of RibbonTabViewModel.    </summary>
	protected RibbonTabViewModel() {
		Groups = [];
		}
	}
