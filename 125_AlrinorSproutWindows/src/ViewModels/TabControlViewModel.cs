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
			// An index outside Tabs, e.g. -1 for no selection or 2 with two tabs, selects no tab.
			selectedTab = field >= 0 && field < Tabs.Count ? Tabs[field] : null;
			// SelectedTab is changed through the field, so its notification is raised
			// here.
			NotifyOfPropertyChange(() => SelectedIndex);
			NotifyOfPropertyChange(() => SelectedTab);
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
