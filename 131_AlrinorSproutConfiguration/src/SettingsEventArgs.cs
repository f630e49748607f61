/*
 * Carries the settings object of a settings event; the generic subclass exposes it strongly typed.
 */
namespace Alrinor.Sprout.Configuration
{
    using System;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;

    public class SettingsEventArgs : EventArgs
    {
        #region Fields and Constants

        private readonly ApplicationSettingsBase settings;

        #endregion

        #region Constructors and Destructors

        public SettingsEventArgs(ApplicationSettingsBase settings)
        {
            this.settings = settings;
        }

        #endregion
        
        #region Public Properties

        public ApplicationSettingsBase Settings
        {
            get { return this.settings; }
        }

        #endregion

        #region Methods

        public static SettingsEventArgs Create(Type genericSettingsEventArgsType, ApplicationSettingsBase settings)
        {
            // genericSettingsEventArgsType must be an open generic with one type parameter, e.g.
            // typeof(SettingsEventArgs<>) with a MySettings instance gives
            // SettingsEventArgs<MySettings>; the cast throws if the result does not derive from
            // SettingsEventArgs.
            return (SettingsEventArgs)Activator.CreateInstance(genericSettingsEventArgsType.MakeGenericType(settings.GetType()), settings);
        }

        #endregion
    }

    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Reviewed.")]
    public class SettingsEventArgs<T> : SettingsEventArgs where T : ApplicationSettingsBase
    {
        public SettingsEventArgs(T settings)
            : base(settings)
        {
        }

        /// <summary>
        /// Hides the base property, so callers holding a SettingsEventArgs reference still get the
        /// untyped one.
        /// </summary>
        public new T Settings
        {
            // This cast cannot fail, since the only constructor accepts a T.
            get { return (T)base.Settings; }
        }
    }
}
