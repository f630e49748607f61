/*
 * Two helpers for templates: List renders a sequence by writing each item's template output into
 * one shared writer, and ToExpando turns an object's public properties into an ExpandoObject whose
 * members can be read dynamically.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Web.Routing;
using System.Web.WebPages;

namespace Alrinor.Sprout.Data.Template
{
    public static class Extensions
    {
        public static HelperResult List<T>(this IEnumerable<T> items, Func<T, HelperResult> template)
        {
            // Nothing runs until the result is written, and the items are enumerated at that
            // point, in order.
            return new HelperResult(writer =>
            {
                foreach (var item in items)
                    template(item).WriteTo(writer);
            });
        }

        public static ExpandoObject ToExpando(this object anonymousObject)
        {
            // An ExpandoObject argument is returned as the same instance, so anything later added
            // to the result also changes the caller's object.
            var expando = anonymousObject as ExpandoObject;
            if (expando != null)
                return expando;

            expando = new ExpandoObject();
            IDictionary<string, object> dictionary = expando;
            var values = new RouteValueDictionary(anonymousObject);
            foreach (var value in values)
                dictionary.Add(value);

            return expando;
        }
    }
}
