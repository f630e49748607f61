/*
 * Places derived controllers in the Mobile area and requires the Mobile authentication scheme; it
 * adds no members of its own.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Mobile.Controllers
{
    using Alrinor.Spider.BusinessCenter.Frontend.Controllers;

    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Mvc;

    [Area("Mobile")]
    [Authorize(AuthenticationSchemes = "Mobile")]
    public class SbcMobileControllerBase : SbcControllerBase
    {
    }
}
