using Microsoft.AspNetCore.Mvc;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.GuiTests.Controllers
{
    /// <inheritdoc />
    [Area("GuiTests")]
    public class SbcGuiTestsControllerBase : Alrinor.Spider.BusinessCenter.Frontend.Controllers.SbcControllerBase
    { }
}
