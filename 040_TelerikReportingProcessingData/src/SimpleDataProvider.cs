/*
 * Adds calculated fields and schema building to the base provider. Initialize copies the source's
 * calculated field definitions into a collection this provider owns. GetSchemaCore makes a model
 * with CreateSchema and lets the subclass's schema adapter fill it before the base class caches
 * the result.
 */
using Telerik.Reporting.Processing.Data.DataModeling.Interfaces;
using Telerik.Reporting.Processing.Data.DataModeling.Simple;

namespace Telerik.Reporting.Processing.Data
{
    abstract partial class SimpleDataProvider<TDataSource> : DataProvider<TDataSource>, ISimpleDataProvider
        where TDataSource : class, ISimpleDataSource
    {
        readonly CalculatedFieldCollection calculatedFields = new CalculatedFieldCollection();

        /// <summary>
        /// Makes the protected expression context readable through the ISimpleDataProvider
        /// interface.
        /// </summary>
        object ISimpleDataProvider.ExpressionContext
        {
            get { return this.ExpressionContext; }
        }

        public CalculatedFieldCollection CalculatedFields
        {
            get { return this.calculatedFields; }
        }

        protected override void Initialize()
        {
            // The base hook runs first, so the stored source and context are already in place when
            // the calculated fields are copied.
            base.Initialize();
            var dataSource = this.DataSource as ISimpleDataSource;
            var adapter = new CalculatedFieldCollectionAdapter(dataSource.CalculatedFields);
            adapter.Fill(this.calculatedFields);
        }

        protected override IDataModel GetSchemaCore()
        {
            var model = CreateSchema();
            SimpleSchemaAdapter adapter = CreateSchemaAdapter();
            adapter.Fill(model);
            return model;
        }

        protected abstract SimpleSchemaAdapter CreateSchemaAdapter();
    }
}
