/*
 * Identifies a parent menu item and the item selected beneath it. Both ids are fixed when the
 * object is constructed.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class SecondLevelMenuViewModel
    {
        public int ParentMenuItemId { get; set; }

        public int SelectedMenuItemId { get; set; }

        public SecondLevelMenuViewModel(int parentMenuItemId, int selectedMenuItemId)
        {
            ParentMenuItemId = parentMenuItemId;
            SelectedMenuItemId = selectedMenuItemId;
        }
    }
}
