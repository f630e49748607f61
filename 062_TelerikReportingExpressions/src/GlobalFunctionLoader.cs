/*
 * Loads functions like its base but clears each definition's namespace, so Register skips the
 * namespace walk and every function lands directly on the root scope.
 */
using System;
using System.Reflection;

namespace Telerik.Reporting.Expressions
{
    internal class GlobalFunctionLoader : FunctionLoader
    {
        public GlobalFunctionLoader(DynamicObject root)
            : base(root)
        {
        }

        protected override FunctionDefinition CreateFunctionDefinition(MethodInfo info)
        {
            var item = base.CreateFunctionDefinition(info);
            item.Namespace = String.Empty;
            return item;
        }
    }
}
