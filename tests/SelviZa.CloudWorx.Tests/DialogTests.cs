/*
 * Checks two scale controls: the import dialog maps a length scale to a unit name in its combo
 * box, falling back to custom units while keeping the value, and the view control shows a frozen
 * custom scale in a disabled text box.
 */
using System.Linq;
using System.Windows.Forms;
using SelviZa.CloudWorx.UIControls;
using Xunit;

// WinForms under Mono shares one X connection: the tests of this assembly run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelviZa.CloudWorx.Tests
{
    public class DialogTests
    {
        [DisplayFact]
        public void ImportScaleDialogPicksTheUnitOfAScaleElseCustomUnits()
        {
            using (var form = new ImportScaleForm())
            {
                // Searches the form's controls and their direct children only; Single fails unless
                // exactly one combo box is found there.
                ComboBox units = form.Controls.OfType<Control>()
                    .SelectMany(c => new[] { c }.Concat(c.Controls.OfType<Control>()))
                    .OfType<ComboBox>().Single();

                form.LengthScale = 3.2808333333333333;
                Assert.Equal("Feet (U.S. Survey)", units.Text);

                // 2.5 matches no listed unit, so the combo box shows custom units while
                // LengthScale still returns 2.5.
                form.LengthScale = 2.5;
                Assert.Equal("Custom units", units.Text);
                Assert.Equal(2.5, form.LengthScale);
            }
        }

        [DisplayFact]
        public void AFrozenScaleStaysReadOnlyForCustomUnits()
        {
            using (var control = new OpenModelSpaceViewControl())
            {
                control.FreezeScale = true;
                control.LengthScale = 2.5;

                // Find with true also searches nested controls by name.
                TextBox multiplier = (TextBox)control.Controls.Find("textBox_DistMultiplier", true).Single();
                Assert.Equal("2.5", multiplier.Text);
                Assert.False(multiplier.Enabled);
            }
        }
    }
}
