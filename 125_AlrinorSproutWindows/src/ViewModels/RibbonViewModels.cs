/*
 * Defines ribbon view models: a plain button with text, description, images, size and a command,
 * plus subclasses that add a button list, hosted content, or a combo box item list with a
 * selection, and a group variant that raises change notifications through the Telerik base class.
 * Text and Description notify only when the value changes, Content and SelectedItem notify on
 * every assignment, and the auto-properties do not notify at all.
 */
using Caliburn.Micro;
using System.Windows;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.ViewModels
{
    /// <summary>
    /// A group is itself a ButtonViewModel, so it carries text and a command of its own besides its
    /// member buttons.
    /// </summary>
    public class ButtonGroupViewModel : ButtonViewModel
    {
        private readonly BindableCollection<ButtonViewModel> buttons;

        /// <summary>
        /// Only the reference is read-only; buttons are added to and removed from this collection,
        /// which raises collection-change notifications.
        /// </summary>
        public BindableCollection<ButtonViewModel> Buttons => this.buttons;

        public bool IsSmallGroup { get; set; }

        public ButtonGroupViewModel()
        {
            this.buttons = new BindableCollection<ButtonViewModel>();
        }
    }

    public class ButtonViewModel : PropertyChangedBase
    {
        private string description;
        private string text;

        public ICommand Command { get; set; }

        public object CommandParameter { get; set; }

        public string Description
        {
            get => this.description;
            set
            {
                // Uses ordinal string inequality, so setting the same text again, or null over
                // null, raises nothing.
                if (!(this.description != value))
                    return;
                this.description = value;
                NotifyOfPropertyChange();
            }
        }

        public string LargeImage { get; set; }

        public ButtonSize Size { get; set; }

        public string SmallImage { get; set; }

        public string Text
        {
            get => this.text;
            set
            {
                if (!(this.text != value))
                    return;
                this.text = value;
                NotifyOfPropertyChange();
            }
        }
    }

    public class RibbonContentControlViewModel : ButtonViewModel
    {
        private FrameworkElement content;

        public FrameworkElement Content
        {
            get => this.content;
            set
            {
                // Assigning the same element again still raises a change notification.
                this.content = value;
                NotifyOfPropertyChange();
            }
        }

        public RibbonContentControlViewModel()
        {
        }
    }

    public class RibbonComboBoxViewModel : ButtonViewModel
    {
        private readonly BindableCollection<object> items;
        private object selectedItem;

        public BindableCollection<object> Items => this.items;

        public object SelectedItem
        {
            get => this.selectedItem;
            set
            {
                this.selectedItem = value;
                NotifyOfPropertyChange();
            }
        }

        public RibbonComboBoxViewModel()
        {
            this.items = new BindableCollection<object>();
        }
    }

    public class RibbonGroupVariantViewModel : Telerik.Windows.Controls.ViewModelBase
    {
        private int priority;
        private string size;

        public int Priority
        {
            get => this.priority;
            set
            {
                if (this.priority == value)
                    return;
                this.priority = value;
                // The lambda form lets the Telerik base class take the property name from the
                // expression.
                OnPropertyChanged(() => Priority);
            }
        }

        public string Size
        {
            get => this.size;
            set
            {
                // Size here is a string, unlike the ButtonSize value on ButtonViewModel.
                if (this.size == value)
                    return;
                this.size = value;
                OnPropertyChanged(() => Size);
            }
        }
    }
}
