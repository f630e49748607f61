using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// This <see cref="RibbonTabViewModel"/> encapsulates a set of buttons and their groups in a ribbon tab.
    /// </summary>
    public class RibbonTabViewModel : BrandableObject
    {
        /// <summary>
        /// The collection is created once in the constructor and is never replaced, so bindings to
        /// Groups stay valid for the life of the tab.
        /// </summary>
        private readonly BindableCollection<GroupViewModel> groups;

        private string accessKey;

        /// <summary>
        /// These MEF imports stay unset until composition has run, so Initialize only works after
        /// the instance has been composed.
        /// </summary>
        [ImportMany(typeof(ButtonViewModel))]
        private System.Collections.Generic.IEnumerable<Lazy<ButtonViewModel, IRibbonButtonPositionMetadata>> buttons;

        [ImportMany(typeof(GroupViewModel))]
        private System.Collections.Generic.IEnumerable<Lazy<GroupViewModel, IRibbonGroupPositionMetadata>> groupedGroups;

        [ImportMany(typeof(RibbonGroupViewModel))]
        private System.Collections.Generic.IEnumerable<Lazy<RibbonGroupViewModel, IRibbonGroupPositionMetadata>> riborBarGroup;

        private string tabName;

        private string text;

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonTabViewModel"/> class.
        /// Create an instance of RibbonTabViewModel with an empty collection of <see cref="GroupViewModel">groups</see>.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "referenceinstance")]
        public RibbonTabViewModel()
        {
            this.groups = new BindableCollection<GroupViewModel>();
        }

        /// <summary>
        /// A tab whose Name (the key its groups name in RibbonGroupPosition) is given.
        /// </summary>
        public RibbonTabViewModel(string name)
            : this()
        {
            this.Name = name;
        }

        /// <summary>
        /// The tab's logger, set by tabs that log.
        /// </summary>
        protected NLog.Logger Logger { get; set; }

        /// <summary>
        /// AccessKey contains the shortcut that is used to access the tab via key board when the alt key is pressed.
        /// </summary>
        public string AccessKey
        {
            get
            {
                return this.accessKey;
            }

            set
            {
                // Setting an unchanged value returns early, so no property change notification is
                // raised.
                if (Equals(this.accessKey, value))
                {
                    return;
                }

                this.accessKey = value;
                this.NotifyOfPropertyChange(() => this.AccessKey);
            }
        }

        /// <summary>
        /// Get the collection of all added <see cref="GroupViewModel">groups</see> of this tab.
        /// </summary>
        public BindableCollection<GroupViewModel> Groups
        {
            get
            {
                return this.groups;
            }
        }

        /// <summary>
        /// Gets or sets the Name property.
        /// In the ribbon system this is the unique identity of a tab.
        /// modules can add components to the same tab by sharing a tab name.
        /// </summary>
        public string Name
        {
            get
            {
                return this.tabName;
            }

            set
            {
                if (Equals(this.tabName, value))
                {
                    return;
                }

                this.tabName = value;
                this.NotifyOfPropertyChange(() => this.Name);
            }
        }

        /// <summary>
        /// Gets or sets the Text property.
        /// Text is the name of the tab that is shown the ribbon
        /// </summary>
        public string Text
        {
            get
            {
                return this.text;
            }

            set
            {
                if (Equals(this.text, value))
                {
                    return;
                }

                this.text = value;
                this.NotifyOfPropertyChange(() => this.Text);
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "This is a virtual method that might be overwritten manually.")]
        public void Initialize()
        {
            // Groups are matched to this tab by Name, so Name must be set before Initialize runs.
            // Calling Initialize twice adds every group again, because the collection is never
            // cleared.
            this.Groups.AddRange(from g in this.groupedGroups where g.Metadata.TabName == this.Name orderby g.Metadata.GroupPosition select g.Value);

            foreach (GroupViewModel @group in this.Groups)
            {
                // Buttons attach only to the GroupViewModel groups added above, matched on both
                // tab name and group name. A button whose group name matches no group is never
                // shown.
                @group.Buttons.AddRange(from b in this.buttons where b.Metadata.TabName == this.Name && b.Metadata.GroupName == @group.Name orderby b.Metadata.ButtonPosition select b.Value);
            }

            // RibbonGroupViewModel groups are added after all GroupViewModel groups and receive no
            // buttons here. Their GroupPosition orders them only among themselves, so a low
            // position never places them ahead of the plain groups.
            this.Groups.AddRange(from g in this.riborBarGroup where g.Metadata.TabName == this.Name orderby g.Metadata.GroupPosition select g.Value);
        }

        /// <summary>
        /// Determines if the activated license is available for this tab.
        /// </summary>
        /// <returns>True if the license is available or the tab does not require the license to be displayed; otherwise false.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "This is a virtual method that might be overwritten manually.")]
        public virtual bool IsLicenseAvailable()
        {
            return true;
        }
    }
}
