/*
 * Serves the authenticated GUI test pages, and the DoNotValidateLicense filter skips the license
 * check for every action. Each action renders the view named after itself with no model. There are
 * two exceptions: ColorPicker renders the Controls view, and LoadingIndicatorXpos builds and fills
 * a model before rendering.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.GuiTests.Controllers
{
    using System;

    using Alrinor.Spider.BusinessCenter.Frontend.Utils;

    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Mvc;

    using Models;

    using SharpKml.Base;

    /// <summary>
    /// The home controller.
    /// </summary>
    [Authorize, Filters.DoNotValidateLicense]
    public sealed class HomeController : SbcGuiTestsControllerBase
    {     
        /// <summary>
        /// The index.
        /// </summary>
        /// <returns>
        /// The <see cref="ActionResult"/>.
        /// </returns>
        public ActionResult Index()
        {
            return this.View();
        }

        /// <summary>
        /// The controls.
        /// </summary>
        /// <returns>
        /// The <see cref="ActionResult"/>.
        /// </returns>
        public ActionResult Controls()
        {
            return this.View();
        }
        
        /// <summary>
        /// Reuses the Controls view instead of a view of its own, so both URLs render the same
        /// page.
        /// </summary>
        public ActionResult ColorPicker()
        {
            return this.View("Controls");
        }
        
        /// <summary>
        /// The leaf let.
        /// </summary>
        /// <returns>
        /// The <see cref="ActionResult"/>.
        /// </returns>
        public ActionResult LeafLet()
        {
            return this.View();
        }
        
        /// <summary>
        /// The data table.
        /// </summary>
        /// <returns>
        /// The <see cref="ActionResult"/>.
        /// </returns>
        public ActionResult DataTable()
        {
            return this.View();
        }
        
        /// <summary>
        /// The DataTableLarge view.
        /// </summary>
        /// <returns>
        /// The <see cref="ActionResult"/>.
        /// </returns>
        public ActionResult DataTableLarge()
        {
            return this.View();
        }
        
        /// <summary>
        /// The InlineEdit view.
        /// </summary>
        /// <returns>
        /// The <see cref="ActionResult"/>.
        /// </returns>
        public ActionResult InlineEdit()
        {
            return this.View();
        }

        public ActionResult LoadingIndicator()
        {
            return this.View();
        }

        /// <summary>
        /// The only action here that hands a model to its view.
        /// </summary>
        public ActionResult LoadingIndicatorXpos()
        {
            var model = new Frontend.Models.XposViewModelBase();
            // Fills the model from the current request, application state, session and API
            // repository. This must run before View so the page renders with populated values.
            model.FillXposViewModel(this.HttpContext, this.Application, this.Session, this.ApiRepository);
            return this.View(model);
        }
        
        public ActionResult UserAppSettings()
        {
            return this.View();
        }
    }
}
