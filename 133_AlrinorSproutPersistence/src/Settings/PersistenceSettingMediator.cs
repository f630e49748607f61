namespace Alrinor.Sprout.Persistence.Settings
{
	using System;
	using System.Linq;
	using System.Diagnostics.CodeAnalysis;
	using Alrinor.Sprout.Configuration;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Persistence.Operations;
	using Alrinor.Sprout.Utility.Events;

	/// <summary>
	/// Mediator for the persistence of the current settings' set.
	/// </summary>
	/// <typeparam name="T">Type of the actual settings.</typeparam>
	public sealed class PersistenceSettingMediator<T> : IWeakEventListener<SettingsSavedEventArgs<T>>, IWeakEventListener<OperationSucceededEventArgs>, IWeakEventListener<ProjectPostActivatedEventArgs>, IWeakEventListener<ProjectDeactivatingEventArgs>
		where T : PersistenceSettingBase
	{
		#region --- Fields ---

		private readonly bool readOnly;
		private readonly SettingKind settingKind;
		private PersistenceSettingBase settings;
		private bool preserveModificationState;
		private WeakEvent<SettingsRefreshedEventArgs<T>> refreshed;
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="PersistenceSettingMediator&lt;T&gt;"/> class for the current session.
		/// </summary>
		/// <param name="readOnly">Flag, if setting are readonly. </param>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "The mediator couples settings objects so it is somehow justified")]
		public PersistenceSettingMediator(bool readOnly)
			: this(Session.Instance, readOnly) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="PersistenceSettingMediator&lt;T&gt;"/> class.
		/// </summary>
		/// <param name="session">The session.</param>
		/// <param name="readOnly">Flag, if setting are readonly. </param>
		/// <exception cref="ArgumentNullException">Session must not be null.</exception>
		/// <exception cref="InvalidOperationException">Project is already active.</exception>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "The mediator couples settings objects so it is somehow justified")]
		public PersistenceSettingMediator(Session session, bool readOnly)
		{
			if (session == null)
			{
				throw new ArgumentNullException("session");
			}
			if (session.Project != null)
			{
				throw new InvalidOperationException("Project is already active.");
			}

			this.settings = null;
			// This constructor always sets the kind to Project, so activation queries project
			// settings.
			this.settingKind = SettingKind.Project;

			this.readOnly = readOnly;
			this.preserveModificationState = true;

			// Subscribing in the constructor is why an already open project is rejected: its
			// activation event has already fired and would never reach this mediator.
			ProjectActivation.PostProjectActivated.Subscribe(this, session);
			ProjectActivation.ProjectDeactivating.Subscribe(this, session);
		}

		#region --- Properties ---

		/// <summary>
		/// Event called when settings got refreshed for some reason.
		/// </summary>
		public WeakEvent<SettingsRefreshedEventArgs<T>> Refreshed
		{
			get
			{
				return this.refreshed;
			}
		}

		/// <summary>
		/// Gets the settings.
		/// </summary>
		public T Settings
		{
			get
			{
				// Null until a query delivers settings, after deactivation, after a discard, or
				// when the stored object is not a T.
				return this.settings as T;
			}
		}
		#endregion

		/// <summary>
		/// return the proper IPersistenceCatalog for the current setting.
		/// </summary>
		/// <param name="settingKind">the SettingKind.</param>
		/// <returns>the IPersistenceCatalog.</returns>
		public IPersistenceCatalog GetPersistenceCatalog(SettingKind settingKind)
		{
			switch (settingKind)
			{
				case SettingKind.Project: return new ProjectSettingsCatalog();
				case SettingKind.Session: return new SessionSettingsCatalog();
				// Kinds other than Project and Session give null, so callers must handle a missing
				// catalog.
				default: return null;
			}
		}
		#region --- Methods ---

		/// <summary>
		/// Saves the setting to persistence.
		/// </summary>
		public void Save()
		{
			this.Save(new CollectionOperation());
		}

		/// <summary>
		/// Saves the setting to persistence.
		/// </summary>
		/// <param name="embed">The embedding operation.</param>
		public void Save(IOperation embed)
		{
			// Saving before a project is active, or after deactivation, is a no-op.
			if (this.settings == null)
			{
				return;
			}

			// The mediator passes itself so the save result comes back through the SettingsSaved
			// listener below.
			this.settings.Save(embed, this);
		}
		#endregion

		#region --- IWeakEventListener Support ---

		/// <summary>
		/// Gets called on a weak event delivery.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="args">The event arguments.</param>
		void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs args)
		{
			// A fresh event object is made for each activation, so listeners must subscribe again
			// after every project change.
			this.refreshed = new WeakEvent<SettingsRefreshedEventArgs<T>>(this);

			var factory = new SettingsQueryFactory(args.Project, this.readOnly);
			var query = factory.CreateQuery<T>(this.settingKind);

			// Settings entities saved through this project's persistence come back as
			// OperationSucceeded and trigger a reload.
			args.Project.Persistence.EntitySaved.Subscribe(this);

			query.Execute();
		}

		/// <summary>
		/// Gets called on a weak event delivery.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="args">The event arguments.</param>
		void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(object sender, ProjectDeactivatingEventArgs args)
		{
			T settings = this.settings as T;

			if (settings != null)
			{
				// Clearing the event makes the SettingsSaved listener drop results that arrive
				// after deactivation.
				this.refreshed = null;

				settings.Dispose();

				this.settings = null;
			}

			// This runs even when no settings were loaded, so the subscription made on activation
			// is always removed.
			args.Project.Persistence.EntitySaved.Unsubscribe(this);
		}

		/// <summary>
		/// Gets called on a weak event delivery.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="args">The event arguments.</param>
		void IWeakEventListener<OperationSucceededEventArgs>.Listen(object sender, OperationSucceededEventArgs args)
		{
			// Redo and silent operations do not reload settings.
			if (args.IsRedo || args.IsSilent)
			{
				return;
			}

			// Only operations touching a project or session settings repository cause a reload.
			if (!args.AffectedEntitySet.Where(IsSettingsEntity).Any<Entity>())
			{
				return;
			}

			T settings = this.settings as T;

			if (settings == null)
			{
				return;
			}

			// Reloaded entities reflect what was just saved, so their modification state is kept
			// rather than rejected.
			this.preserveModificationState = true;

			settings.RefreshEntities();
		}

		/// <summary>
		/// Gets called on a weak event delivery.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="message">The weak message.</param>
		void IWeakEventListener<SettingsSavedEventArgs<T>>.Listen(object sender, SettingsSavedEventArgs<T> message)
		{
			// Null before the first activation and after deactivation; results arriving then are
			// ignored.
			if (this.refreshed == null)
			{
				return;
			}

			// A null setting means the stored settings were removed; listeners receive null with
			// DiscardedSettings.
			if (message.Setting == null)
			{
				this.settings = null;
				this.refreshed.Notify(new SettingsRefreshedEventArgs<T>(null, SettingsAction.DiscardedSettings));
			}
			else
			{
				this.settings = message.Setting;

				// When the flag is false, pending edits on the incoming settings are rejected
				// before listeners see them.
				if (!this.preserveModificationState)
				{
					message.Setting.RejectChanges();
				}

				this.refreshed.Notify(new SettingsRefreshedEventArgs<T>(message.Setting, SettingsAction.RefreshedSettings));
			}
		}

		private static bool IsSettingsEntity(Entity entity)
		{
			// Entities without a repository never count as settings.
			if (entity == null || entity.Repository == null)
			{
				return false;
			}

			return entity.Repository.Identifier == ProjectSettingsCatalog.ProjectSettingsRepositoryIdentifier
				|| entity.Repository.Identifier == SessionSettingsCatalog.SessionSettingsRepositoryIdentifier;
		}
		#endregion
	}
}
