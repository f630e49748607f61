/*
 * Plain holder for one drop-down entry's label and command; it raises no change notifications, so
 * later changes to Text or Command do not reach a view that is already bound.
 */
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.UserControls.DocumentIconBar
{
    public class DropDownItemViewModel
    {
        private ICommand command;
        private string text;

        /// <summary>
        /// The second argument is stored as Command.
        /// </summary>
        public DropDownItemViewModel(string text, ICommand commandParameter)
        {
            this.Text = text;
            this.Command = commandParameter;
        }

        public ICommand Command
        {
            get
            {
                return this.command;
            }
            set
            {
                this.command = value;
            }
        }

        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }
    }
}
