/*
 * Holds a group's name, display text and button view models for binding; Name and Text notify only
 * on a real change, and the button collection is created once and then edited in place.
 */
using Caliburn.Micro;

using Alrinor.Sprout.Branding;

namespace Alrinor.Sprout.Windows
{
    public class GroupViewModel : BrandableObject
    {
        #region Fields

        /// <summary>
        /// This is readonly and created in the constructor, so Buttons always returns the same
        /// non-null collection and bindings to it stay attached; changes to its contents reach the
        /// view through the collection's own notifications.
        /// </summary>
        private readonly BindableCollection<ButtonViewModel> buttons;
        private string name;
        private string text;

        #endregion

        #region Constructors

        public GroupViewModel()
        {
            this.buttons = new BindableCollection<ButtonViewModel>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// This always reports true here; because it is virtual, a derived group can override it to
        /// report otherwise.
        /// </summary>
        public virtual bool IsLicenseAvailable()
        {
            return true;
        }

        /// <summary>
        /// Gets the buttons.
        /// </summary>
        /// <value>
        /// The buttons.
        /// </value>
        public BindableCollection<ButtonViewModel> Buttons
        {
            get
            {
                return this.buttons;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                // String != compares by value, so assigning an equal string raises no
                // notification.
                if (value != this.name)
                {
                    this.name = value;
                    this.NotifyOfPropertyChange(() => this.Name);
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
