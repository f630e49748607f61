/*
 * Places every controller deriving from this class in the User MVC area.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Controllers;
using Microsoft.AspNetCore.Mvc;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Controllers
{
   [Area("User")]
   public class SbcUserControllerBase : SbcControllerBase
   {
   }
}
