/*
 * Holds the settings for a task dialog as a mutable bag of get/set properties, each backed by a
 * private field with no validation or change notification. Values are stored exactly as assigned,
 * so null strings, a null owner or a null Closed handler are accepted. Members never set keep
 * their defaults: null, false, WindowStartupLocation.Manual, or the zero value of TaskDialogKind.
 */
using System;
using System.Windows;

namespace Alrinor.Sprout.Windows.UserControls.TaskDialog
{
    public class TaskDialogParameters
    {
        private Window owner;

        /// <summary>
        /// Left unset, this is WindowStartupLocation.Manual, the enum's zero value, not a centered
        /// position.
        /// </summary>
        private WindowStartupLocation dialogStartupLocation;

        private string messageId;

        private string title;

        private string message;

        private string details;

        private bool expandedByDefault;

        private bool reminder;

        private TaskDialogKind kind;

        private EventHandler closed;

        public Window Owner
        {
            get
            {
                return this.owner;
            }

            set
            {
                this.owner = value;
            }
        }

        public WindowStartupLocation DialogStartupLocation
        {
            get
            {
                return this.dialogStartupLocation;
            }

            set
            {
                this.dialogStartupLocation = value;
            }
        }

        public string MessageId
        {
            get
            {
                return this.messageId;
            }

            set
            {
                this.messageId = value;
            }
        }

        public string Title
        {
            get
            {
                return this.title;
            }

            set
            {
                this.title = value;
            }
        }

        public string Message
        {
            get
            {
                return this.message;
            }

            set
            {
                this.message = value;
            }
        }

        public string Details
        {
            get
            {
                return this.details;
            }

            set
            {
                this.details = value;
            }
        }

        public bool ExpandedByDefault
        {
            get
            {
                return this.expandedByDefault;
            }

            set
            {
                this.expandedByDefault = value;
            }
        }

        public bool Reminder
        {
            get
            {
                return this.reminder;
            }

            set
            {
                this.reminder = value;
            }
        }

        public TaskDialogKind Kind
        {
            get
            {
                return this.kind;
            }

            set
            {
                this.kind = value;
            }
        }

        /// <summary>
        /// Closed is a plain delegate property rather than an event, so assigning it replaces any
        /// handler already stored. Using += on the property reads, combines and writes back, which
        /// keeps several handlers. Any caller can also invoke or clear it.
        /// </summary>
        public EventHandler Closed
        {
            get
            {
                return this.closed;
            }

            set
            {
                this.closed = value;
            }
        }
    }
}
