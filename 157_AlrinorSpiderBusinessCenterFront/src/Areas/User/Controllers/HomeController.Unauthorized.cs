using Microsoft.AspNetCore.Mvc;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Controllers
{
    public sealed partial class HomeController
    {
        /// <summary>
        /// Where ProductAuthorizationAttribute sends a user whose products do not allow the page:
        /// the error page for unauthorized access.
        /// </summary>
        public new ActionResult Unauthorized()
        {
            return RedirectToAction("Error", "Home", new { area = "", code = 401 });
        }
    }
}
