namespace Alrinor.Sprout.Windows.Components
{
    using System;
    using System.Collections.Generic;

    using Alrinor.Sprout.Extensions;

    /// <summary>
    /// Manages the creation, retrieval and storage of view setting objects.
    /// </summary>
    public class ViewSettingsManager
    {
        #region Static Fields

        /// <summary>
        /// The singleton instance field.
        /// </summary>
        private static readonly Lazy<ViewSettingsManager> InstanceField = new Lazy<ViewSettingsManager>(() => new ViewSettingsManager());

        #endregion

        #region Fields

        /// <summary>
        /// The interal dictionary object.
        /// </summary>
        private readonly Dictionary<string, ViewSetting> viewSettings;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewSettingsManager"/> class.
        /// </summary>
        private ViewSettingsManager()
        {
            this.viewSettings = new Dictionary<string, ViewSetting>();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the singleton manager instance.
        /// </summary>
        public static ViewSettingsManager Instance
        {
            get
            {
                // Lazy creates the one shared manager on first access, and its default mode also
                // makes that creation thread-safe.
                return InstanceField.Value;
            }
        }

        /// <summary>
        /// Gets the view settings dictionary.
        /// </summary>
        public Dictionary<string, ViewSetting> ViewSettings
        {
            get
            {
                // Returns the live dictionary, not a copy, so changes made through it are seen by
                // every caller.
                return this.viewSettings;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Gets the specified view setting from the dictionary. If it is not there
        /// a new view setting is addded and then returned.
        /// </summary>
        /// <param name="key">
        /// The unique key to use for the view setting.
        /// </param>
        /// <param name="showDetailDefault">
        /// Default for whether to show the details.
        /// </param>
        /// <returns>
        /// A valid <see cref="ViewSetting"/> object instance.
        /// </returns>
        public ViewSetting GetViewSetting(string key, bool showDetailDefault)
        {
            // The default applies only when the key is new. An existing setting keeps its value
            // and showDetailDefault is ignored.
            if (!this.viewSettings.ContainsKey(key))
            {
                this.viewSettings.Add(key, new ViewSetting { ShowDetail = showDetailDefault });
            }

            return this.ViewSettings[key];
        }

        /// <summary>
        /// Loads the specified view setting values into the internal dictionary.
        /// </summary>
        /// <param name="newViewSettings">
        /// The new view settings to load.
        /// </param>
        public void LoadConfiguration(IDictionary<string, ViewSetting> newViewSettings)
        {
            // Clearing first leaves only the loaded entries. Keys missing from newViewSettings are
            // dropped, so a later GetViewSetting recreates them from its default.
            this.ViewSettings.Clear();
            this.ViewSettings.AddRange(newViewSettings);
        }

        #endregion
    }
}
