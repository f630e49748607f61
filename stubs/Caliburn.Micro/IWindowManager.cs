// Stands in for Caliburn.Micro: contract for showing view models as windows, dialogs and popups.
using System.Collections.Generic;

namespace Caliburn.Micro
{
    public interface IWindowManager
    {
        bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null);

        void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null);

        void ShowPopup(object rootModel, object context = null, IDictionary<string, object> settings = null);
    }
}
