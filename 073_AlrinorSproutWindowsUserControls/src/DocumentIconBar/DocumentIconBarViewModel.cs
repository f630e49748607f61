/*
 * Drives the visibility of five document action buttons (open, project, view, send to, share) and
 * their drop-down lists. Each action pairs a command with a collection of drop-down items. A
 * button shows when its command is set or its list has items, and a list shows only when it has
 * items. Command setters and collection change handlers raise the matching Show notifications, so
 * bindings to the Show properties refresh whenever either input changes.
 */
using Caliburn.Micro;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.UserControls.DocumentIconBar
{
    public class DocumentIconBarViewModel : PropertyChangedBase
    {
        /// <summary>
        /// The five item lists are readonly and exposed only through getters, so they are never
        /// replaced; callers change their contents, and the CollectionChanged subscriptions made in
        /// the constructor stay attached for the object's lifetime.
        /// </summary>
        private readonly BindableCollection<DropDownItemViewModel> openItems;
        private readonly BindableCollection<DropDownItemViewModel> projectItems;
        private readonly BindableCollection<DropDownItemViewModel> sendToItems;
        private readonly BindableCollection<DropDownItemViewModel> shareItems;
        private readonly BindableCollection<DropDownItemViewModel> viewItems;
        /// <summary>
        /// Null means no command for that action; the matching Show button property then depends on
        /// the item count alone.
        /// </summary>
        private ICommand openCommand;
        private ICommand projectCommand;
        private ICommand sendToCommand;
        private ICommand shareCommand;
        private ICommand viewCommand;

        /// <summary>
        /// Each list gets its own handler, which re-raises that action's two Show properties
        /// whenever items are added, removed or the list is reset.
        /// </summary>
        public DocumentIconBarViewModel()
        {
            this.openItems = new BindableCollection<DropDownItemViewModel>();
            this.openItems.CollectionChanged += this.OnOpenItemCollectionChanged;

            this.projectItems = new BindableCollection<DropDownItemViewModel>();
            this.projectItems.CollectionChanged += this.OnProjectItemCollectionChanged;

            this.viewItems = new BindableCollection<DropDownItemViewModel>();
            this.viewItems.CollectionChanged += this.OnViewItemCollectionChanged;

            this.sendToItems = new BindableCollection<DropDownItemViewModel>();
            this.sendToItems.CollectionChanged += this.OnSendToItemCollectionChanged;

            this.shareItems = new BindableCollection<DropDownItemViewModel>();
            this.shareItems.CollectionChanged += this.OnShareItemCollectionChanged;
        }

        /// <summary>
        /// Setting the command also raises ShowOpenButton, because the button's visibility reads
        /// this value; ShowOpenItems is not raised since it depends only on the list.
        /// </summary>
        public ICommand OpenCommand
        {
            get
            {
                return this.openCommand;
            }
            set
            {
                this.openCommand = value;
                // The notified names are plain strings, so renaming a property needs these strings
                // updated too, or bindings stop refreshing.
                this.NotifyOfPropertyChange("OpenCommand");
                this.NotifyOfPropertyChange("ShowOpenButton");
            }
        }

        public BindableCollection<DropDownItemViewModel> OpenItems
        {
            get
            {
                return this.openItems;
            }
        }

        public ICommand ProjectCommand
        {
            get
            {
                return this.projectCommand;
            }
            set
            {
                this.projectCommand = value;
                this.NotifyOfPropertyChange("ProjectCommand");
                this.NotifyOfPropertyChange("ShowProjectButton");
            }
        }

        public BindableCollection<DropDownItemViewModel> ProjectItems
        {
            get
            {
                return this.projectItems;
            }
        }

        public ICommand SendToCommand
        {
            get
            {
                return this.sendToCommand;
            }
            set
            {
                this.sendToCommand = value;
                this.NotifyOfPropertyChange("SendToCommand");
                this.NotifyOfPropertyChange("ShowSendToButton");
            }
        }

        public BindableCollection<DropDownItemViewModel> SendToItems
        {
            get
            {
                return this.sendToItems;
            }
        }

        public ICommand ShareCommand
        {
            get
            {
                return this.shareCommand;
            }
            set
            {
                this.shareCommand = value;
                this.NotifyOfPropertyChange("ShareCommand");
                this.NotifyOfPropertyChange("ShowShareButton");
            }
        }

        public BindableCollection<DropDownItemViewModel> ShareItems
        {
            get
            {
                return this.shareItems;
            }
        }

        /// <summary>
        /// Example: with no open items and a null command the button is hidden; adding one item
        /// makes Count 1 and returns true even without a command, and clearing the list falls back
        /// to checking the command.
        /// </summary>
        public bool ShowOpenButton
        {
            get
            {
                if (this.openItems.Count > 0)
                {
                    return true;
                }
                return this.openCommand != null;
            }
        }

        public bool ShowOpenItems
        {
            get
            {
                return this.openItems.Count > 0;
            }
        }

        /// <summary>
        /// Same rule as ShowOpenButton, written with the empty-list test first: a Count of zero or
        /// less falls back to whether a command is set.
        /// </summary>
        public bool ShowProjectButton
        {
            get
            {
                if (this.projectItems.Count <= 0)
                {
                    return this.projectCommand != null;
                }
                return true;
            }
        }

        public bool ShowProjectItems
        {
            get
            {
                return this.projectItems.Count > 0;
            }
        }

        public bool ShowSendToButton
        {
            get
            {
                if (sendToItems.Count <= 0)
                {
                    return this.sendToCommand != null;
                }
                return true;
            }
        }

        public bool ShowSendToItems
        {
            get
            {
                return this.sendToItems.Count > 0;
            }
        }

        public bool ShowShareButton
        {
            get
            {
                if (this.shareItems.Count <= 0)
                {
                    return this.shareCommand != null;
                }
                return true;
            }
        }

        public bool ShowShareItems
        {
            get
            {
                return this.shareItems.Count > 0;
            }
        }

        public bool ShowViewButton
        {
            get
            {
                if (this.viewItems.Count <= 0)
                {
                    return this.viewCommand != null;
                }
                return true;
            }
        }

        /// <summary>
        /// Kept separate from the button flag, so a view button with a command but no items shows
        /// without an empty drop-down list.
        /// </summary>
        public bool ShowViewItems
        {
            get
            {
                return this.viewItems.Count > 0;
            }
        }

        /// <summary>
        /// Like the other command setters, this also raises ShowViewButton, since the view button's
        /// visibility depends on this value.
        /// </summary>
        public ICommand ViewCommand
        {
            get
            {
                return this.viewCommand;
            }
            set
            {
                this.viewCommand = value;
                this.NotifyOfPropertyChange("ViewCommand");
                this.NotifyOfPropertyChange("ShowViewButton");
            }
        }

        public BindableCollection<DropDownItemViewModel> ViewItems
        {
            get
            {
                return this.viewItems;
            }
        }

        /// <summary>
        /// Reacts to any change of the open list, including Clear, by re-raising both Show
        /// properties; the event arguments are not read because both values are recomputed from
        /// Count.
        /// </summary>
        private void OnOpenItemCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.NotifyOfPropertyChange("ShowOpenButton");
            this.NotifyOfPropertyChange("ShowOpenItems");
        }

        private void OnProjectItemCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.NotifyOfPropertyChange("ShowProjectButton");
            this.NotifyOfPropertyChange("ShowProjectItems");
        }

        private void OnSendToItemCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.NotifyOfPropertyChange("ShowSendToButton");
            this.NotifyOfPropertyChange("ShowSendToItems");
        }

        private void OnShareItemCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.NotifyOfPropertyChange("ShowShareButton");
            this.NotifyOfPropertyChange("ShowShareItems");
        }

        /// <summary>
        /// Each handler covers only its own list, so a new action needs its own list, subscription,
        /// handler and pair of Show properties.
        /// </summary>
        private void OnViewItemCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.NotifyOfPropertyChange("ShowViewButton");
            this.NotifyOfPropertyChange("ShowViewItems");
        }
    }
}
