/*
 * Drives a three-page wizard whose middle page is hidden. Next goes from the first page straight
 * to the last, which enables Finish, and Back from there returns to the first page, skipping the
 * hidden one both ways.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Caliburn.Micro;
using Xunit;

namespace Alrinor.Sprout.Windows.UserControls.Tests
{
    public class WizardTests
    {
        /// <summary>
        /// Page whose IsLastPage is fixed at construction, so a test can mark which page ends the
        /// wizard.
        /// </summary>
        private sealed class Page : WizardPageViewModelBase
        {
            private readonly bool isLast;

            public Page(bool isLast = false)
            {
                this.isLast = isLast;
            }

            public override bool IsLastPage => this.isLast;
        }

        private sealed class Wizard : WizardViewModelBase
        {
            private readonly IEnumerable<WizardPageViewModelBase> pages;

            public Wizard(params WizardPageViewModelBase[] pages)
            {
                this.pages = pages;
            }

            protected override IEnumerable<WizardPageViewModelBase> GetPages() => this.pages;
        }

        [Fact]
        public void NextButtonSkipsHiddenPagesAndBackReturns()
        {
            var hidden = new Page { IsPageVisible = false };
            var last = new Page(isLast: true);
            var wizard = new Wizard(new Page(), hidden, last);
            ((IActivate)wizard).Activate();

            // Buttons are found by AutomationId, and Single fails the test if none or more than
            // one match.
            WizardButtonViewModel next = wizard.Buttons.Single(b => b.AutomationId == "WizardButtonView:Next");
            Assert.True(next.CanDoAction);
            next.DoAction();

            // Index 2 rather than 1 shows the hidden page at index 1 was passed over.
            Assert.Equal(2, wizard.CurrentIndex);
            Assert.Same(last, wizard.ActiveItem);
            Assert.Contains(wizard.Buttons, b => b.AutomationId == "WizardButtonView:Finish" && b.CanDoAction);

            wizard.Buttons.Single(b => b.AutomationId == "WizardButtonView:Back").DoAction();
            // Back lands on index 0, so the hidden page is skipped in that direction too.
            Assert.Equal(0, wizard.CurrentIndex);
        }
    }
}
