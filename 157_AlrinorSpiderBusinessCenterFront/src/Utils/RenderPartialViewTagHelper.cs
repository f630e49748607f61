/*
 * Renders a named Razor partial view into an HTML string from inside a tag helper. The public
 * RenderPartialViewAsync finds the view through FindView and then renders it into a StringWriter
 * with the tag helper itself as the model. Both steps read ViewContext, which Razor sets before
 * the helper runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.ActionConstraints;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ViewComponents;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Html;
using System.Text.Encodings.Web;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    public class RenderPartialViewTagHelper : TagHelper
    {
        protected readonly ICompositeViewEngine ViewEngine;


        /// <summary>
        /// Filled in by Razor with the current page's context. HtmlAttributeNotBound stops a markup
        /// attribute of the same name from setting it.
        /// </summary>
        [HtmlAttributeNotBound]
        [ViewContext]
        public ViewContext ViewContext { get; set; }

        public RenderPartialViewTagHelper(
            ICompositeViewEngine viewEngine
            )
        {
            ViewEngine = viewEngine;
        }

        /// <summary>
        /// The new view data keeps the page's entries but swaps in the given model. The child
        /// ViewContext writes to the supplied writer, not the page output. A null using resource is
        /// skipped, so views that are not disposable are fine.
        /// </summary>
        private async Task RenderPartialViewAsync(TextWriter writer, object model, IView view)
        {
            var baseViewData = ViewContext.ViewData;
            var newViewData = new ViewDataDictionary<object>(baseViewData, model);

            var partialViewContext = new ViewContext(
                ViewContext,
                view,
                newViewData,
                writer
            );

            using (view as IDisposable)
            {
                await view.RenderAsync(partialViewContext);
            }
        }

        /// <summary>
        /// Tries a path relative to the executing view first, and a plain name search only if that
        /// fails. If both fail, the NotFound result lists every location searched.
        /// </summary>
        private ViewEngineResult FindView(string partialName)
        {
            // Search for the view relative to the calling view
            var result = ViewEngine.GetView(ViewContext.ExecutingFilePath, partialName, false);
            var searchedLocations = result.SearchedLocations;

            // Search for the view starting in the Views/ folder
            if (!result.Success)
            {
                result = ViewEngine.FindView(ViewContext, partialName, false);
            }

            // Combine the list of searched locations for the error message.
            if (!result.Success)
            {
                searchedLocations = searchedLocations.Concat(result.SearchedLocations);
                return ViewEngineResult.NotFound(partialName, searchedLocations);
            }

            return result;
        }

        /// <summary>
        /// Throws InvalidOperationException when neither lookup succeeds. Because this is passed as
        /// the model, the partial's Model is this tag helper.
        /// </summary>
        public async Task<IHtmlContent> RenderPartialViewAsync(string partialViewName)
        {
            var result = FindView(partialViewName);

            if (!result.Success)
            {
                throw new InvalidOperationException($"Could not find {partialViewName}");
            }

            using (var writer = new StringWriter())
            {
                await RenderPartialViewAsync(writer, this, result.View);
                return new HtmlString(writer.ToString());
            }
        }
    }
}
