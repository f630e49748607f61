/*
 * Base for data providers tied to one data source type. IDataProvider.Initialize checks and stores
 * the source and the expression context, then calls the virtual Initialize hook. GetSchema builds
 * the model once through GetSchemaCore and caches it, and Execute is left to subclasses. Evaluate
 * turns strings starting with '=' into parsed expressions and evaluates them against the stored
 * context. GetService passes service requests on to the source's site when the source is a sited
 * component.
 */
using System;

namespace Telerik.Reporting.Processing.Data
{
    abstract class DataProvider<TDataSource> : IDataProvider, IServiceProvider
        where TDataSource : IDataSource
    {
        TDataSource dataSource;
        object expressionContext;
        Data.DataModeling.Interfaces.IDataModel model;

        public TDataSource DataSource
        {
            get { return this.dataSource; }
        }

        protected object ExpressionContext
        {
            get { return this.expressionContext; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        void IDataProvider.Initialize(IDataSource dataSource, object expressionContext)
        {
            // The 'is' test is false for null, so a null source is rejected along with any source
            // that is not a TDataSource; the ArgumentException names both the provider type and
            // the expected type.
            if (!(dataSource is TDataSource))
            {
                string message = string.Format("{0} data provider expects {1} data source objects only.", this.GetType(), typeof(TDataSource));
                throw new ArgumentException(message, "dataSource");
            }
            this.dataSource = (TDataSource)dataSource;
            this.expressionContext = expressionContext;
            // The hook runs only after both fields are set, so overrides can read DataSource and
            // ExpressionContext.
            Initialize();
        }

        Data.DataModeling.Interfaces.IDataModel IDataProvider.GetSchema()
        {
            // The model is cached after the first call. A null result from GetSchemaCore is not
            // cached and is built again on the next call.
            if (this.model == null)
            {
                this.model = GetSchemaCore();
            }
            return this.model;
        }

        protected abstract Data.DataModeling.Interfaces.IDataModel GetSchemaCore();

        public abstract ResultSet Execute(MultidimensionalQuery query);

        protected virtual void Initialize()
        {
        }

        protected object Evaluate(object value, object data)
        {
            if (value is string)
            {
                string text = (string)value;

                if (IsExpression(text))
                {
                    Reporting.Expressions.ExpressionNode expression = Expressions.ReportingExpressionParser.Parse(text.Substring(1));
                    value = expression.Eval(data, this.ExpressionContext);
                }
            }

            return value;
        }

        static bool IsExpression(string s)
        {
            return !string.IsNullOrEmpty(s) && s.StartsWith("=");
        }

        public object GetService(Type serviceType)
        {
            var component = this.dataSource as System.ComponentModel.IComponent;
            if (component != null && component.Site != null)
            {
                return component.Site.GetService(serviceType);
            }
            return null;
        }
    }
}
