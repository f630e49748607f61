/*
 * Stops actions for signed-in users whose licence is not valid by throwing
 * SbcInvalidLicenseException before the action runs. The check is skipped when
 * DoNotValidateLicenseAttribute sits on the controller class, including when inherited from a base
 * class, or directly on the action method. Anonymous requests are never checked.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Filters
{
    using System;
    using System.Linq;
    using Alrinor.Spider.BusinessCenter.Frontend.Services;
    using Alrinor.Spider.BusinessCenter.Frontend.Utils;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Controllers;
    using Microsoft.AspNetCore.Mvc.Filters;
    using Microsoft.Extensions.DependencyInjection;

    public sealed class LicenseValidationFilter : IActionFilter
    {
        void IActionFilter.OnActionExecuting(ActionExecutingContext filterContext)
        {
            // Inherited attributes count at class level, so marking a base controller exempts
            // every derived controller.
            if (filterContext.Controller.GetType().GetCustomAttributes(typeof(DoNotValidateLicenseAttribute), true)
                .Any())
            {
            }
            else if (((ControllerActionDescriptor)filterContext.ActionDescriptor)
                .MethodInfo.GetCustomAttributes(typeof(DoNotValidateLicenseAttribute), false)
                .Any())
            {
            }
            else if (filterContext.HttpContext.User.Identity.IsAuthenticated &&
                !UsersUtility.CheckLicenseValidity(
                filterContext.HttpContext.RequestServices.GetRequiredService<ISbcApplicationSettings>(),
                filterContext.HttpContext.RequestServices.GetRequiredService<ISbcSession>()))
            {
                // Thrown rather than set as a Result, so the exception leaves the filter pipeline
                // for whatever handles it further up.
                throw new SbcInvalidLicenseException();
            }
        }

        void IActionFilter.OnActionExecuted(ActionExecutedContext filterContext)
        {
        }
    }

    /// <summary>
    /// Marker only; its presence is all the filter tests.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class DoNotValidateLicenseAttribute : Attribute
    {
        public DoNotValidateLicenseAttribute()
        {
        }
    }
}
