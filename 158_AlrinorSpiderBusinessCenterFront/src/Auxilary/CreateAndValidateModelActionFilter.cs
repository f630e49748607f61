/*
 * Action filter that replaces missing or null arguments for required reference-type parameters
 * with fresh instances and validates them through the controller. Any resulting model error,
 * together with errors already in ModelState from binding, turns the response into a 400 carrying
 * SbcApiError before the action runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Filters;


namespace Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary
{
    internal sealed class CreateAndValidateModelActionFilter : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext context)
        {
            var actionParametersWhichAreSetToNull = GetNonNullParametersWhichAreNull(context);
            // The helper returns every required non-string reference parameter; this step keeps
            // only those absent from ActionArguments or bound to null.
            var actionParametersToInitialize = actionParametersWhichAreSetToNull.Where(p => !context.ActionArguments.TryGetValue(p.ParameterName, out var o) || o == null).ToList();

            foreach (var m in actionParametersToInitialize)
            {
                // Abstract types and interfaces cannot be constructed, so such parameters stay
                // null.
                if (m.ParameterType.IsAbstract)
                {
                    continue;
                }
                // Activator.CreateInstance needs a public parameterless constructor on the type.
                var instance = Activator.CreateInstance(m.ParameterType);
                context.ActionArguments[m.ParameterName] = instance;
                // Validation of the empty instance adds its errors, such as those from required
                // members, to ModelState.
                TryValidateModel(context, instance);
            }

            // Checked even when nothing was created, so binding errors alone also yield the 400.
            if (!context.ModelState.IsValid)
            {
                context.Result = new BadRequestObjectResult(new SbcApiError(context.ModelState, includeErrorDetail: false));
            }
        }


        private static List<NonNullParameterWhichIsNull> GetNonNullParametersWhichAreNull(ActionExecutingContext context)
        {
            // Parameters that are optional or have a default value are left out, and so are value
            // types and strings.
            var nonNullParameters = context.ActionDescriptor.Parameters
                .Where(p => !((ControllerParameterDescriptor) p).ParameterInfo.IsOptional && !((ControllerParameterDescriptor) p).ParameterInfo.HasDefaultValue)
                .Where(p => !p.ParameterType.IsValueType && p.ParameterType != typeof(string))
                .Select(p => new NonNullParameterWhichIsNull
                {
                    ParameterName = p.Name,
                    ParameterType = p.ParameterType
                })
                .ToList();

            return nonNullParameters;
        }


        private static void TryValidateModel(ActionExecutingContext context, object model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            // Outside a ControllerBase no validation takes place.
            if (context.Controller is ControllerBase controller)
            {
                controller.TryValidateModel(model);
            }
        }


        private class NonNullParameterWhichIsNull
        {
            public string ParameterName { get; set; }
            public Type ParameterType { get; set; }
        }
    }
}
