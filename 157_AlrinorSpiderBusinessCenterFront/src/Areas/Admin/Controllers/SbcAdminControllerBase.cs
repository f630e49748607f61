/*
 * Places every derived controller in the Admin area; everything else comes from SbcControllerBase.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Controllers;
using Microsoft.AspNetCore.Mvc;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class SbcAdminControllerBase : SbcControllerBase
    {
    }
}
