using System;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Meshing.Tests
{
    /// <summary>
    /// A fact that needs WPF's PresentationCore at run time (the panes' commands are WPF commands); Mono has none,
    /// so there it is skipped.
    /// </summary>
    public sealed class WpfFactAttribute : FactAttribute
    {
        public WpfFactAttribute()
        {
            if (Type.GetType("System.Windows.Media.Color, PresentationCore, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35", false) == null)
            {
                this.Skip = "PresentationCore (WPF) is not available on this runtime.";
            }
        }
    }
}
