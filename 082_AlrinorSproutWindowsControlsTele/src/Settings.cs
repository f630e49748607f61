/*
 * Gives one lazily created shared instance whose NaNText returns the NaNTextBoxString resource.
 */
using System;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
  internal sealed class Settings
  {
    /// <summary>
    /// Lazy's default mode creates the instance once, even when first accessed from several threads
    /// at the same time.
    /// </summary>
    private static readonly Lazy<Settings> InstanceField = new Lazy<Settings>( () => new Settings() );

    private Settings()
    {
    }

    public static Settings Instance => InstanceField.Value;

    public string NaNText => Properties.Resources.NaNTextBoxString;
  }
}
