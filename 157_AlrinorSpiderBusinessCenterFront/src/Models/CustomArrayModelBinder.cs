/*
 * Model binder that turns request values into an array of TElement. A single value can be a JSON
 * string array or a comma-separated list. BindModelAsync deals with a missing prefix and with
 * element types that are themselves collections, and hands the second case to the framework's
 * CollectionModelBinder. In every other case BindCollectionAsync splits each raw value into items.
 * It binds each item on its own through the element binder, and ConvertToCollectionType returns
 * the gathered items as an array.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using Microsoft.AspNetCore.Mvc.ModelBinding.Binders;
    using Microsoft.AspNetCore.Mvc.ModelBinding.Validation;
    using Microsoft.Extensions.Logging;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class CustomArrayModelBinder<TElement> : CollectionModelBinder<TElement>
    {
        public CustomArrayModelBinder(IModelBinder elementBinder, ILoggerFactory loggerFactory, bool allowValidatingTopLevelNodes)
           : base(elementBinder, loggerFactory, allowValidatingTopLevelNodes)
        {
        }

        /// <summary>
        /// A null context returns without setting any Result, so binding for this model counts as
        /// not done.
        /// </summary>
        public override async Task BindModelAsync(ModelBindingContext bindingContext)
        {
            if (bindingContext == null)
            {
                return;
            }

            object model = bindingContext.Model;
            // With no value under the model name, a top-level parameter still binds: it keeps the
            // existing model or gets an empty array. A nested property gets no result, which
            // leaves it unset.
            if (!bindingContext.ValueProvider.ContainsPrefix(bindingContext.ModelName))
            {
                if (bindingContext.IsTopLevelObject)
                {
                    if (model == null)
                    {
                        model = CreateEmptyCollection(bindingContext.ModelType);
                    }

                    bindingContext.Result = ModelBindingResult.Success(model);
                }

                return;
            }

            var valueProviderResult = bindingContext.ValueProvider.GetValue(bindingContext.ModelName);
            // Indexed or empty values, and elements that are collections themselves, go through
            // the framework's own collection logic; only flat element types are split here.
            if (valueProviderResult == ValueProviderResult.None ||
                bindingContext.ModelMetadata.ElementMetadata.IsCollectionType)
            {
                await base.BindModelAsync(bindingContext);
                return;
            }
            var result = await this.BindCollectionAsync(bindingContext, valueProviderResult);
            var boundCollection = result.Model;
            // Whatever type was asked for, the result is built as a TElement[] by the override
            // below.
            model = ConvertToCollectionType(bindingContext.ModelType, boundCollection);

            bindingContext.Result = ModelBindingResult.Success(model);
        }

        /// <summary>
        /// Each raw value gives zero or more item strings, and each item is bound as if it were the
        /// only value under the model name. Items the element binder rejects are dropped, so the
        /// result can be shorter than the input. Example: values ["1,2", "[\"3\"]"] give the items
        /// "1", "2" and "3".
        /// </summary>
        internal async Task<CollectionResult> BindCollectionAsync(ModelBindingContext bindingContext, ValueProviderResult values)
        {
            List<TElement> boundCollection = new List<TElement>();

            var elementMetadata = bindingContext.ModelMetadata.ElementMetadata;

            foreach (var value in values)
            {
                string[] bindingValues;
                if (IsValidJson(value))
                {
                    // A JSON null literal deserializes to null, so the fallback gives no items
                    // instead of a null array.
                    bindingValues = JsonConvert.DeserializeObject<string[]>(value) ?? Array.Empty<string>();
                }
                else
                {
                    // Empty pieces are removed, so "1,,2," gives "1" and "2".
                    bindingValues = value.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToArray();
                }
                foreach (string itemValue in bindingValues)
                {
                    // The item value is put first so that the element binder reads it under the
                    // model name before any other provider's value. The earlier provider is kept
                    // behind it for everything else.
                    bindingContext.ValueProvider = new CompositeValueProvider
                    {
                        new ElementalValueProvider(bindingContext.ModelName, itemValue, System.Globalization.CultureInfo.InvariantCulture),
                        bindingContext.ValueProvider
                    };

                    // The nested scope switches the metadata to the element type and puts the
                    // context back when it is disposed, so the outer binding sees its own state
                    // again.
                    using (ModelBindingContext.NestedScope scope = bindingContext.EnterNestedScope(
                        modelMetadata: elementMetadata,
                        fieldName: bindingContext.FieldName,
                        modelName: bindingContext.ModelName,
                        model: null))
                    {
                        await this.ElementBinder.BindModelAsync(bindingContext);

                        if (bindingContext.Result.IsModelSet)
                        {
                            // A bound value of another type becomes default(TElement) instead of
                            // throwing.
                            var element = CastOrDefault<TElement>(bindingContext.Result.Model);
                            boundCollection.Add(element);
                        }
                    }
                }
            }
            return new CollectionResult
            {
                Model = boundCollection,
            };
        }

        /// <summary>
        /// Returns default(TModel) for null or for a value of another type, for example 0 for an
        /// int element.
        /// </summary>
        internal static TModel CastOrDefault<TModel>(object model) => (model is TModel) ? (TModel)model : default(TModel);

        protected override object ConvertToCollectionType(Type targetType, IEnumerable<TElement> collection)
        {
            if (collection != null)
            {
                // The target type is ignored; every bound collection becomes a plain array.
                return collection.ToArray();
            }
            else
            {
                return null;
            }
        }

        protected override object CreateEmptyCollection(Type targetType) => System.Array.Empty<TElement>();

        private static bool IsValidJson(string strInput)
        {
            // Blank input is never treated as JSON.
            if (string.IsNullOrWhiteSpace(strInput))
            {
                return false;
            }
            strInput = strInput.Trim();
            // Only trimmed text wrapped in braces or brackets is parsed, so plain comma lists skip
            // the parse attempt.
            if ((strInput.StartsWith("{") && strInput.EndsWith("}")) ||
                (strInput.StartsWith("[") && strInput.EndsWith("]"))) //For array
            {
                try
                {
                    JToken.Parse(strInput);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Carries the bound items out of BindCollectionAsync; only Model is read by
        /// BindModelAsync.
        /// </summary>
        internal class CollectionResult
        {
            public IEnumerable<TElement> Model { get; set; }

            public IValidationStrategy ValidationStrategy { get; set; }
        }
    }
}
