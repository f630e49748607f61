/*
 * Declares what an item must expose to load its details on demand: three read-only status flags, a
 * load method taking a notification switch, and a separate notification method.
 */
using System.Windows;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Windows.Controls.Enums;
namespace Alrinor.Sprout.Windows.Controls.Contracts
{
    public interface ILazyDetail
    {
        bool DetailsLoaded { get; }

        bool IsDetailLoading { get; }

        bool LoadDetailRequested { get; }

        void LoadDetail(bool raiseChangeNotifications);

        void RaiseChangeNotifications();
    }
}
