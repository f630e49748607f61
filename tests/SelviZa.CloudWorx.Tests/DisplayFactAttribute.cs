using System;
using Xunit;

namespace SelviZa.CloudWorx.Tests
{
    /// <summary>
    /// A fact that needs an X display (Xvfb under CI), as WinForms under Mono does; skipped
    /// where DISPLAY is not set.
    /// </summary>
    public sealed class DisplayFactAttribute : FactAttribute
    {
        public DisplayFactAttribute()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                Skip = "needs an X display (DISPLAY is not set)";
        }
    }
}
