/*
 * Provides one shared factory instance, reachable through Instance because the constructor is
 * private, which hands out a new ExpressionTreePostProcessor on every CreatePostProcessor call.
 */
using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Processing.Expressions
{
    internal class ExpressionTreePostProcessorFactory : IExpressionTreePostProcessorFactory
    {
        public static readonly ExpressionTreePostProcessorFactory Instance = new ExpressionTreePostProcessorFactory();

        private ExpressionTreePostProcessorFactory()
        {
        }

        #region IExpressionTreePostProcessorFactory Members

        public IExpressionTreePostProcessor CreatePostProcessor()
        {
            return new ExpressionTreePostProcessor();
        }

        #endregion
    }
}
