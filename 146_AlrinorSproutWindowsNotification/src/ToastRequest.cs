using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Notifications
{
    /// <summary>
    /// What a toast shows and who is called back when the user clicks it.
    /// </summary>
    public sealed class ToastRequest
    {
        public string ToastTitle { get; set; }

        /// <summary>
        /// The first line of the body list; the lines after it are shown below it.
        /// </summary>
        public string ToastBody => ToastBodyList?.FirstOrDefault();

        public IList<string> ToastBodyList { get; set; }

        /// <summary>
        /// Absolute URI of the logo image file.
        /// </summary>
        public string ToastLogoFilePath { get; set; }

        public string AppId { get; set; }

        /// <summary>
        /// GUID of the NotificationActivatorCallback type that handles a click; Guid.Empty for none.
        /// </summary>
        public Guid ActivatorId { get; set; }

        /// <summary>
        /// A request past this time is not shown; null never expires.
        /// </summary>
        public DateTime? ExpirationTime { get; set; }
    }
}
