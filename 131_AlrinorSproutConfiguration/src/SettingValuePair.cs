namespace Alrinor.Sprout.Configuration
{
    /// <seealso cref="ISettingValuePair"/>
    /// <seealso cref="ISettingValuePair"/>
    internal sealed class SettingValuePair : ISettingValuePair
    {
        #region Private Fields

        /// <summary>The setting.</summary>
        private SettingMetadata setting;

        /// <summary>The value.</summary>
        private string value;

        #endregion

        #region Constructors and Destructors

        /// <summary>Initialises a new instance of the <see cref="SettingValuePair"/> class.</summary>
        public SettingValuePair()
        {
        }

        /// <summary>Initialises a new instance of the <see cref="SettingValuePair"/> class.</summary>
        /// <param name="setting">The setting.</param>
        /// <param name="value">The value.</param>
        public SettingValuePair(SettingMetadata setting, string value)
        {
            // The value is a string and is kept as given, serialised form included; null is
            // allowed.
            this.Setting = setting;
            this.Value = value;
        }

        #endregion

        #region Public Properties

        /// <summary>Gets or sets Setting.</summary>
        /// <value>The setting.</value>
        public SettingMetadata Setting
        {
            get
            {
                return this.setting;
            }
            set
            {
                this.setting = value;
            }
        }

        /// <summary>
        /// The explicit interface member exposes the same metadata under the narrower
        /// storage-metadata type.
        /// </summary>
        ISettingStorageMetadata ISettingValuePair.Setting { get { return this.Setting; } }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value { get { return this.value; } set { this.value = value; } }

        #endregion
    }
}
