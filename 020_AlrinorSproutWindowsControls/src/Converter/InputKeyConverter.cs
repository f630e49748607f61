namespace Alrinor.Sprout.Windows.Controls.Converters
{
    using System.Windows.Input;

    /// <summary>
    /// Turns a pressed <see cref="Key"/> into the text it types: a letter, a digit from the main
    /// row or the number pad, or a space. Any other key gives an empty string.
    /// </summary>
    public class InputKeyConverter
    {
        public string ConvertToString(Key key)
        {
            if (key >= Key.A && key <= Key.Z)
            {
                return ((char)('A' + (key - Key.A))).ToString();
            }

            if (key >= Key.D0 && key <= Key.D9)
            {
                return ((char)('0' + (key - Key.D0))).ToString();
            }

            if (key >= Key.NumPad0 && key <= Key.NumPad9)
            {
                return ((char)('0' + (key - Key.NumPad0))).ToString();
            }

            return key == Key.Space ? " " : string.Empty;
        }
    }
}
