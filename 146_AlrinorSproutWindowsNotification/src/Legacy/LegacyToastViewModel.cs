using System;
using System.ComponentModel;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Notifications.Legacy
{
    /// <summary>
    /// The lines, icon and lifetime of one legacy toast window, and how it ended.
    /// </summary>
    internal sealed class LegacyToastViewModel : INotifyPropertyChanged
    {
        private ImageSource icon;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Line1 { get; set; }

        public string Line2 { get; set; }

        public string Line3 { get; set; }

        /// <summary>
        /// Set after the view is bound, when the logo has loaded.
        /// </summary>
        public ImageSource Icon
        {
            get { return icon; }
            set
            {
                icon = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Icon)));
            }
        }

        public DateTime ExpirationTime { get; set; }

        public ToastResult Result { get; set; }
    }
}
