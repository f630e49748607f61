/*
 * Carries a list of selected integer ids together with a flag for selecting all.
 */
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class XposListUsersViewModel
    {
        public List<int> Ids { get; set; }
        public bool IsSelectAll { get; set; }
    }
}
