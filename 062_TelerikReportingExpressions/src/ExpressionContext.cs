/*
 * Acts as the root evaluation context for expressions. The constructor passes the context to a
 * GlobalFunctionLoader that loads functions from the math, text, conversion, logical and date-time
 * function classes, then registers the constants Null, True and False. Property lookups on data
 * objects go through IPropertyEvaluator.TryGetValue, which builds one evaluator per property name
 * from the factory, at the context's trust level, and reuses it on later calls.
 */
namespace Telerik.Reporting.Expressions
{
    using System;
    using System.Collections.Generic;
    using Telerik.Reporting.Common;

    internal class ExpressionContext : DynamicObject, IPropertyEvaluator, IDisposable
    {
        private readonly TrustLevel trustLevel;

        private readonly IValueEvaluatorFactory factory;

        /// <summary>
        /// Keyed by property name with the default ordinal, case-sensitive comparer, so "Name" and
        /// "name" get separate evaluators.
        /// </summary>
        private readonly IDictionary<string, IValueEvaluator> evaluatorCache = new Dictionary<string, IValueEvaluator>();

        /// <summary>
        /// Uses the process-wide trust level from Utils and the shared factory instance.
        /// </summary>
        public ExpressionContext()
            : this(Utils.TrustLevel, ValueEvaluatorFactory.Instance)
        {
        }

        internal ExpressionContext(TrustLevel trustLevel, IValueEvaluatorFactory factory)
            : base()
        {
            this.factory = factory;

            this.trustLevel = trustLevel;

            // Function loading runs before the constants are registered, and both happen during
            // construction.
            new GlobalFunctionLoader(this)
                .LoadFrom(typeof(MathFunctions))
                .LoadFrom(typeof(TextFunctions))
                .LoadFrom(typeof(ConversionFuncions))
                .LoadFrom(typeof(LogicalFunctions))
                .LoadFrom(typeof(DateTimeFunctions));

            this.Register(constants);
        }

        bool IPropertyEvaluator.TryGetValue(string propertyName, object data, out object value)
        {
            IValueEvaluator evaluator = null;

            // On a miss the new evaluator is stored before it is used. For example, the first
            // lookup of "Amount" creates and caches an evaluator, and every later "Amount" lookup
            // reuses it for any data object.
            if (!this.evaluatorCache.TryGetValue(propertyName, out evaluator))
            {
                this.evaluatorCache[propertyName] = evaluator = this.factory.CreateValueProvider(this.trustLevel, propertyName);
            }

            // Both the success flag and the value come only from the evaluator; the context adds
            // no fallback.
            return evaluator.TryGetValue(data, out value);
        }

        #region IDispose
        void IDisposable.Dispose()
        {
            this.Dispose(true);
            // Follows the standard dispose pattern so that any finalizer in a derived class is
            // skipped after an explicit dispose.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// No-op here; derived contexts override it to release their own resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion

        private const string ConstantsCategory = "Constants";

        /// <summary>
        /// Shared by every context and registered by each constructor; "Null" deliberately carries
        /// a null Value.
        /// </summary>
        private static readonly IEnumerable<ObjectDefinition> constants = new ObjectDefinition[]
                                                                 {
                                                                     new ObjectDefinition
                                                                     {
                                                                         Category = ConstantsCategory,
                                                                         Name = "Null",
                                                                         Description = "Null constant value.",
                                                                         Value = null,
                                                                     },
                                                                     new ObjectDefinition
                                                                     {
                                                                         Category = ConstantsCategory,
                                                                         Name = "True",
                                                                         Description = "True constant value.",
                                                                         Value = true,
                                                                     },
                                                                     new ObjectDefinition
                                                                     {
                                                                         Category = ConstantsCategory,
                                                                         Name = "False",
                                                                         Description = "False constant value.",
                                                                         Value = false,
                                                                     },
                                                                 };
    }
}
