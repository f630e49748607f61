namespace Alrinor.Sprout.Configuration
{
    using System;

    /// <summary>
    /// Used to mark classes in the setting system so that we can search for them at runtime.
    /// </summary>
    /// <seealso cref="System.Attribute" />
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SettingClassAttribute : Attribute
    {
    }
}
