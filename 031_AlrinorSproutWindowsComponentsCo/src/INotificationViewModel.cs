/*
 * Change-notifying view model that returns a Notification when asked.
 */
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using System.ComponentModel;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface INotificationViewModel : IBaseViewModel, INotifyPropertyChanged
    {
        Notification GetNotification();
    }
}
