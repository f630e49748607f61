using System.Windows.Input;

using Alrinor.Sprout.Branding;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Each property notifies only when its value changes, so bound menu entries update without
    /// redundant events.
    /// </summary>
    public class MenuItemViewModel : BrandableObject
    {
        #region Fields

        private ICommand command;
        private object commandParameter;
        private string icon;
        private bool isSeparator;
        private string text;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        /// <value>
        /// The command.
        /// </value>
        public ICommand Command
        {
            get
            {
                return this.command;
            }
            set
            {
                // ICommand is compared by reference; a new command instance always notifies, even
                // if it behaves identically.
                if (value != this.command)
                {
                    this.command = value;
                    this.NotifyOfPropertyChange(() => this.Command);
                }
            }
        }

        /// <summary>
        /// Gets or sets the command parameter.
        /// </summary>
        /// <value>
        /// The command parameter.
        /// </value>
        public object CommandParameter
        {
            get
            {
                return this.commandParameter;
            }
            set
            {
                // The parameter is typed object, so != compares references: a boxed value type
                // such as an int differs on every assignment and always notifies, even when the
                // number is equal.
                if (value != this.commandParameter)
                {
                    this.commandParameter = value;
                    this.NotifyOfPropertyChange(() => this.CommandParameter);
                }
            }
        }

        /// <summary>
        /// Gets or sets the icon.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public string Icon
        {
            get
            {
                return this.icon;
            }
            set
            {
                if (value != this.icon)
                {
                    this.icon = value;
                    this.NotifyOfPropertyChange(() => this.Icon);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this item is a spearator.
        /// </summary>
        /// <value>
        /// <c>true</c> if this item is a spearator; otherwise, <c>false</c>.
        /// </value>
        public bool IsSeparator
        {
            get
            {
                return this.isSeparator;
            }
            set
            {
                // When true, a view may render a separator line instead of Command, Icon and Text,
                // which can then stay unset.
                if (value != this.isSeparator)
                {
                    this.isSeparator = value;
                    this.NotifyOfPropertyChange(() => this.IsSeparator);
                }
            }
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                if (value != this.text)
                {
                    this.text = value;
                    this.NotifyOfPropertyChange(() => this.Text);
                }
            }
        }

        #endregion
    }
}
