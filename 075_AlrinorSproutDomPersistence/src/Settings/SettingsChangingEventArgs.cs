using System;
using System.Linq;
using System.Collections.Generic;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

using Environment = System.Environment;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
	/// <summary>
	/// Represents the changing event arguments intended for settings classes.
	/// </summary>
	public class SettingsChangingEventArgs<T> : EventArgs, ISettingsChangingEventArgs<T>, ISettingsRefreshedEventArgs<T>
		where T : DomainObject
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SettingsChangingEventArgs{T}"/> class.
		/// </summary>
		/// <param name="oldSettings">The active instance of the settings class, not existing after the <see cref="ISettingsProvider.SettingsChanging"/> event is issued.</param>
		/// <param name="newSettings">The new instance of the settings class, existing after the <see cref="ISettingsProvider.SettingsChanging"/> event is issued.</param>
		/// <exception cref="ArgumentNullException">
		/// <para>Occurs, when the parameter <paramref name="oldSettings"/> is a null reference.</para>
		/// <para>-or-</para>
		/// <para>Occurs, when the parameter <paramref name="newSettings"/> is a null reference.</para>
		/// </exception>
		public SettingsChangingEventArgs(T oldSettings, T newSettings)
		{
			if (oldSettings == null)
			{
				throw new ArgumentNullException("The parameter 'oldSettings' must not be a null reference.");
			}
			if (newSettings == null)
			{
				throw new ArgumentNullException("The parameter 'newSettings' must not be a null reference.");
			}

			this.OldSettings = oldSettings;
			this.NewSettings = newSettings;
			// Lazy with the default thread-safety mode runs the comparison only once, even when
			// several threads read the property at the same time.
			this.modifiedProperties = new Lazy<List<String>>(this.DetermineModifiedProperties);
		}

		/// <summary>
		/// Provides a <see cref="List{T}">list</see> of changed property keys.
		/// </summary>
		public List<String> ModifiedProperties
		{
			get { return this.modifiedProperties.Value; }
		}

		#region ISettingsChangingEventArgs-Imlementation

		/// <summary>
		/// Gets the new instance of the settings class, existing after the <see cref="ISettingsProvider.SettingsChanging"/> event is issued.
		/// </summary>
		public T NewSettings { get; private set; }

		/// <summary>
		/// Gets the active instance of the settings class, not existing after the <see cref="ISettingsProvider.SettingsChanging"/> event is issued.
		/// </summary>
		public T OldSettings { get; private set; }

		#endregion

		#region ISettingsRefreshedEventArgs-Imlementation

		/// <summary>
		/// Implemented explicitly, so callers reach it only through the interface. It exposes the
		/// settings that remain active after the change.
		/// </summary>
		T ISettingsRefreshedEventArgs<T>.Settings
		{
			get { return this.NewSettings; }
		}

		#endregion

		private readonly Lazy<List<String>> modifiedProperties;

		/// <summary>
		/// Computed at most once, on the first read of ModifiedProperties. Later changes to either
		/// settings object are not reflected in the cached list.
		/// </summary>
		private List<String> DetermineModifiedProperties()
		{
            List<TreeNode<DomainObjectDifference>> diffs;
            // The predicate accepts every difference, so no property is filtered out. The boolean
            // result is ignored; only the collected differences are used.
            DomainObject.AreDomainObjectsDeepEqual(this.OldSettings, this.NewSettings, d => true, out diffs);
			// One name is taken from each top-level difference node, in the order the comparison
			// reports them. Child nodes are not walked, and a name may appear more than once.
			return diffs.Select(d => d.Value.ModifiedProperty.Property.Name).ToList();
		}
	}
}
