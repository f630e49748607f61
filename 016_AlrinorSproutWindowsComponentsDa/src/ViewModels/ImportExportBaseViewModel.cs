using Caliburn.Micro;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Controls.Telerik;
// using Alrinor.Sprout.Windows.Resources.Components.Data;
using System;
using System.Security;
using Alrinor.Sprout.Utility.Events;


namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
	/// <summary>
	/// Baseclass to hand over to import/export viewmodels.
	/// </summary>
	public abstract class ImportExportBaseViewModel : Screen, IWeakEventListener<NetworkChangedEventArgs>
	{
		#region Fields

		private string favoriteImageKey = PackIcons.StarKey;

		private bool monitorNetworkAddressChanges;
		private readonly IFileSystemTreeCustomizer storage;
		private string selectedPathField;
		private bool hasNetworkChanged;

		#endregion

		#region Constructors

		/// <summary>
		/// Stores only weak references to hand over to subscribers. You could also give a strong reference
		/// to create and manage the event listening for implicitly the ViewModel.
		/// </summary>
		/// <param name="storage">The storage.</param>
		/// <exception cref = "ArgumentNullException">If any argument is not given.</exception>
		[SecuritySafeCritical]
		internal ImportExportBaseViewModel(IFileSystemTreeCustomizer storage)
		{
			if (storage == null)
			{
				throw new ArgumentNullException(LiteralKeys.STORAGE);
			}

			this.storage = storage;

			// This subscription is strong, so the storage keeps this view model alive for as long
			// as the storage itself lives.
			this.storage.FavoriteEntryChanged += this.StorageFavoriteEntryChanged;

			NetworkChangeListenerProvider.Instance.Subscribe(this);
		}

		#endregion

		#region Properties

		/// <summary>
		/// SetFavorite has no guard of its own; this property must be false for a null or empty
		/// path.
		/// </summary>
		public bool CanSetFavorite
		{
			get
			{
				return !String.IsNullOrEmpty(this.SelectedPathField);
			}
		}

		public string FavoriteImageKey
		{
			get
			{
				return this.favoriteImageKey;
			}

			set
			{
				if (value != this.favoriteImageKey)
				{
					this.favoriteImageKey = value;
					this.NotifyOfPropertyChange("FavoriteImageKey");

					return;
				}
			}
		}

		/// <summary>
		/// Gets the storage.
		/// </summary>
		/// <value>The storage.</value>
		public IFileSystemTreeCustomizer Storage
		{
			get
			{
				return this.storage;
			}
		}

		/// <summary>
		/// Gets the selected path.
		/// </summary>
		/// <value>The selected path.</value>
		/// <remarks>For fast access in derived classes.</remarks>
		protected string SelectedPathField
		{
			get
			{
				return this.selectedPathField;
			}

			set
			{
				this.selectedPathField = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to monitor network address changes.
		/// </summary>
		/// <value>
		/// <c>true</c> if to monitor network address changes; otherwise, <c>false</c>.
		/// </value>
		protected bool MonitorNetworkAddressChanges
		{
			get
			{
				return this.monitorNetworkAddressChanges;
			}

			set
			{
				this.monitorNetworkAddressChanges = value;

				// Setting the flag, whether on or off, always clears any change recorded earlier,
				// so a derived screen sees only changes that happen after monitoring was
				// (re)enabled.
				this.HasNetworkChanged = false;
			}
		}

		protected bool HasNetworkChanged
		{
			get
			{
				return this.hasNetworkChanged;
			}
			private set
			{
				this.hasNetworkChanged = value;
			}
		}
		#endregion

		public void SetFavorite()
		{
			this.Storage.ToogleFavoriteEntry(this.SelectedPathField);
		}

		#region IWeakEventListener<NetworkChangedEventArgs> Members

		/// <summary>
		/// Listens to the event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="message">The message.</param>
		void IWeakEventListener<NetworkChangedEventArgs>.Listen(
			object sender,
			NetworkChangedEventArgs message)
		{
			// Latches to true at the first network change while monitoring is on; changes that
			// arrive while monitoring is off are dropped, and only setting
			// MonitorNetworkAddressChanges clears the flag.
			if (this.MonitorNetworkAddressChanges && (this.HasNetworkChanged == false))
			{
				this.HasNetworkChanged = true;
			}
		}

		#endregion

		#region Methods

		public abstract bool DrillDown();
		public abstract bool DrillUp();

		[SecuritySafeCritical]
		protected void AddCurrentAsRecent()
		{
			// do not save to storage if current path is not correct
			if (String.IsNullOrEmpty(this.SelectedPathField))
			{
				return;
			}

			this.Storage.AddRecentEntry(this.SelectedPathField);
		}

		[SecuritySafeCritical]
		protected override void OnDeactivate(bool close)
		{
			// Saving runs on every deactivation, not only when close is true, so recent and
			// favourite entries persist even when the screen is just switched away from.
			base.OnDeactivate(close);

			// store all entries
			this.Storage.Save();
		}

		protected void SetFavoriteIcon()
		{
			if (this.Storage == null)
			{
				this.FavoriteImageKey = PackIcons.StarKey;

				return;
			}

			// A null path shows the plain star, but an empty path is still passed to IsFavorite
			// here, unlike CanSetFavorite and AddCurrentAsRecent, which treat empty like null.
			if (this.SelectedPathField != null)
			{
				if (this.Storage.IsFavorite(this.SelectedPathField))
				{
					// The outline star is chosen when the path is already a favourite, so the icon
					// reflects the current favourite state of the selected folder.
					this.FavoriteImageKey = PackIcons.StarOutlineKey;
				}
				else
				{
					this.FavoriteImageKey = PackIcons.StarKey;
				}
			}
			else
			{
				this.FavoriteImageKey = PackIcons.StarKey;
			}
		}

		/// <summary>
		/// Raised by the storage after a toggle, so the icon refreshes without the derived screen
		/// calling SetFavoriteIcon itself.
		/// </summary>
		private void StorageFavoriteEntryChanged(object sender, EventArgs e)
		{
			this.SetFavoriteIcon();
		}

		#endregion
	}
}
