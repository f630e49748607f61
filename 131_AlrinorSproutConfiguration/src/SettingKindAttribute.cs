namespace Alrinor.Sprout.Configuration
{
    using System;

    /// <summary>
    /// Used to declare the under-the-hood type of a setting property.
    /// </summary>
    /// <seealso cref="System.Attribute" />
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class SettingKindAttribute : Attribute
    {
        #region Fields

        /// <summary>
        /// The setting kind
        /// </summary>
        private readonly SettingKind settingKind;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingKindAttribute"/> class.
        /// </summary>
        /// <param name="settingKind">Kind of the setting.</param>
        public SettingKindAttribute(SettingKind settingKind)
        {
            // The kind is fixed at construction; discovery reads it to tell Runtime properties
            // from System ones.
            this.settingKind = settingKind;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the kind of the setting.
        /// </summary>
        /// <value>
        /// The kind of the setting.
        /// </value>
        public SettingKind SettingKind
        {
            get
            {
                return this.settingKind;
            }
        }

        #endregion Properties
    }
}
