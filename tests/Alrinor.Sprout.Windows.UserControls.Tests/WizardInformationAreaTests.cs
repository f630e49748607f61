/*
 * Checks that each SetInformation call replaces the area's previous entries instead of adding to
 * them, and that Information renders each entry as "key: value" followed by a line break.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Xunit;

namespace Alrinor.Sprout.Windows.UserControls.Tests
{
    public class WizardInformationAreaTests
    {
        [Fact]
        public void NewInformationReplacesTheOldText()
        {
            var area = new WizardInformationAreaViewModel();
            area.SetInformation(new Dictionary<string, object> { { "Points", 3 } });
            area.SetInformation(new Dictionary<string, object> { { "Points", 4 } });

            Assert.Equal("Points: 4" + System.Environment.NewLine, area.Information);
            Assert.Single(area.Informations);
        }
    }
}
