/*
 * Checks that setting the A channel of a PaletteColor also sets Alpha to the same value and raises
 * PropertyChanged naming Alpha, so bindings to Alpha follow edits made through A.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Tests
{
    using System.Collections.Generic;

    using Alrinor.Sprout.Windows.Controls.Media.Utilities;

    using Xunit;

    public class PaletteColorTests
    {
        [Fact]
        public void ChangingTheAlphaChannelUpdatesAlpha()
        {
            var color = new PaletteColor();
            var changed = new List<string>();
            color.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            color.A = 128;

            Assert.Equal(128, color.Alpha);
            Assert.Contains(nameof(PaletteColor.Alpha), changed);
        }
    }
}
