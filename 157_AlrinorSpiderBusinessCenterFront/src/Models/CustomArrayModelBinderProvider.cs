/*
 * Registers a binder provider for array types ahead of MVC's built-in ArrayModelBinderProvider, so
 * arrays bind through CustomArrayModelBinder<T> and other types fall through.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ModelBinding.Binders;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public static class CustomArrayModelBinderProviderExtensions
    {
        public static void AddCustomArrayModelBinder(this MvcOptions options)
        {
            var loc = options.ModelBinderProviders;
            // Single throws if the list holds no ArrayModelBinderProvider, or more than one.
            var arrayModelBinderProvider = loc.OfType<ArrayModelBinderProvider>().Single();

            // Insert _before_ the original one.
            var index = loc.IndexOf(arrayModelBinderProvider);
            // MVC uses the first provider in list order that returns a binder, so inserting at
            // this index lets this provider win for arrays.
            loc.Insert(index, new CustomArrayModelBinderProvider());
        }
    }

    public class CustomArrayModelBinderProvider : IModelBinderProvider
    {
        public IModelBinder GetBinder(ModelBinderProviderContext context)
        {
            if (context.Metadata.ModelType.IsArray)
            {
                var elementType = context.Metadata.ElementMetadata.ModelType;
                var elementBinder = context.CreateBinder(context.Metadata.ElementMetadata);

                // The element type is known only at run time, so the binder is built by reflection
                // from the element binder, the logger factory and true.
                var binderType = typeof(CustomArrayModelBinder<>).MakeGenericType(elementType);
                var loggerFactory = context.Services.GetRequiredService<ILoggerFactory>();

                var options = context.Services.GetRequiredService<IOptions<MvcOptions>>().Value;
                return (IModelBinder)Activator.CreateInstance(
                        binderType,
                        elementBinder,
                        loggerFactory,
                        true);
            }

            // Null tells MVC to try the next provider.
            return null;
        }
    }
}
