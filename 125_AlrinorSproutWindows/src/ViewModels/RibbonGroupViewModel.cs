using System.Windows;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.ViewModels;
/// <summary>  View model for Ribbon Group.    </summary>
public class RibbonGroupViewModel : PropertyChangedBase
	{
	public bool HasLicense
		{
		get;
		set
			{
			if (field == value) { return; }

			field = value;
			// Refresh raises a change for every property, so views bound to any member re-evaluate
			// when the licence flag flips.
			Refresh();
			}
		}


	public string ImageKey
		{
		get;
		set
			{
			if (field == value) { return; }

			field = value;
			NotifyOfPropertyChange(() => ImageKey);
			}
		}

	/// <summary>  Gets the items.    </summary>
	/// <value> The items. </value>
	public BindableCollection<FrameworkElement> Items
		{
		// Created on first read, so the getter never returns null, even if a subclass never sets
		// it.
		get => field ?? (field = new BindableCollection<FrameworkElement>());
		protected set
			{
			field = value;
			NotifyOfPropertyChange(() => Items);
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

	/// <summary>  Query if 'value' is license available.    </summary>
	/// <returns> True if license available, false if not. </returns>
	public virtual bool IsLicenseAvailable() {
		return true;
		}

	protected void Bind() {
		// Deferred to the UI thread because locating and binding a view creates WPF elements.
		Execute.DeferOnUIThread
		(
		() => {
			var view = ViewLocator.LocateForModelType(GetType(), null, null);
			ViewModelBinder.Bind(this, view, null);
			// The view's own view model is its first item; each call adds another copy.
			Items.Add((FrameworkElement)view);
			}
		);
		}
	}
