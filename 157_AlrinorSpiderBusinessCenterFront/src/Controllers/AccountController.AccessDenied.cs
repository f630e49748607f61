using Microsoft.AspNetCore.Mvc;

namespace Alrinor.Spider.BusinessCenter.Frontend.Controllers
{
    public sealed partial class AccountController
    {
        /// <summary>
        /// The cookie scheme's default access-denied path: a signed-in user whose role a page
        /// does not list is sent here.
        /// </summary>
        public ActionResult AccessDenied()
        {
            return View();
        }
    }
}
