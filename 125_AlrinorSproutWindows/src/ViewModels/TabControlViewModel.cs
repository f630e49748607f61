using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;

namespace Alrinor.Sprout.Windows.ViewModels;
public sealed class TabControlViewModel : Conductor<ITabItemViewModel>.Collection.OneActive, ITabControlViewModel
	{
	private ITabItemViewModel selectedTab;

	public int SelectedIndex
		{
		get;
		set
			{
			if (field == value) { return; }

			field = value;
			// The index must lie within Tabs, else the indexer throws; e.g. index 2 with two tabs
			// fails.
			selectedTab = Tabs[field];
			// SelectedTab is changed through the field, so no SelectedTab notification is raised
			// here.
			NotifyOfPropertyChange(() => SelectedIndex);
			}
		}


	public ITabItemViewModel SelectedTab
		{
		get => selectedTab;
		set
			{
			if (selectedTab == value) { return; }

			selectedTab = value;
			NotifyOfPropertyChange(() => SelectedTab);
			}
		}

	public BindableCollection<ITabItemViewModel> Tabs { get; }

	public TabControlViewModel() {
		Tabs = [];
		}
	}
