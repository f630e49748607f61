/*
 * Holds a text value and a read-only flag, both set by the constructor and changeable afterwards.
 */
namespace Alrinor.Sprout.Windows.Controls.ViewModels
{
    public class TextBoxViewModel
    {
        public TextBoxViewModel(string text, bool isReadOnly)
        {
            this.Text = text;
            this.IsReadOnly = isReadOnly;
        }

        public string Text { get; set; }

        public bool IsReadOnly { get; set; }
    }
}
