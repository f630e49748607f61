using System;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Wizards.Tests
{
    /// <summary>
    /// A fact that needs WPF at run time (the traverse wizard's pages make WPF commands);
    /// Mono has none, so there it is skipped.
    /// </summary>
    public sealed class WpfFactAttribute : FactAttribute
    {
        public WpfFactAttribute()
        {
            if (Type.GetType("System.Windows.Controls.Control, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35", false) == null)
            {
                this.Skip = "PresentationFramework (WPF) is not available on this runtime.";
            }
        }
    }
}
