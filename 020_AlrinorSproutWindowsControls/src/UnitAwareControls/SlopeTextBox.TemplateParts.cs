namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    /// <summary>
    /// The names of the parts that the template of <see cref="SlopeTextBox"/> supplies.
    /// </summary>
    public partial class SlopeTextBox
    {
        private const string DividendNumericInputControl = "PART_DividendNumericInputControl";

        private const string DivisorNumericInputControl = "PART_DivisorNumericInputControl";

        private const string SlopeAngleTextBox = "PART_SlopeAngleTextBox";
    }
}
