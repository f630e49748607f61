/*
 * Change-notifying contract telling whether details exist, with a settable flag to show them.
 */
using System.ComponentModel;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IContainsDetail : INotifyPropertyChanged
    {
        bool ContainsDetails { get; }

        bool ShowDetail { get; set; }
    }
}
