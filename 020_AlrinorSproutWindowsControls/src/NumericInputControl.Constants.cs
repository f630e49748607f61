namespace Alrinor.Sprout.Windows.Controls
{
    public partial class NumericInputControl
    {
        /// <summary>
        /// The text that stands for "no value" (NaN) in the box.
        /// </summary>
        private static readonly string NotANumber = Properties.Resources.NaNTextBoxString;

        /// <summary>
        /// The zero digit put in front of a lone decimal separator, so that it parses.
        /// </summary>
        private const char NullTerminatorChar = '0';
    }
}
