/*
 * Runs data providers made by the provider factory against in-memory objects and a PostgreSQL
 * table. It checks the returned rows, an aggregate computed from the result, sorting when the
 * first key is null, and parameterized SQL. Execute wraps a data source in a provider and runs a
 * query that calculates a Total aggregate, and Rows reads the result set back as data objects
 * through its IDataAggregate view. The SQL test creates a uniquely named table, fills it, queries
 * it and drops it on the same open connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Npgsql;
using Telerik.Reporting.Expressions;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Data;
using Telerik.Reporting.Processing.Expressions;
using Xunit;

namespace Telerik.Reporting.Processing.Data.Tests
{
    public class DataProviderTests
    {
        /// <summary>
        /// The PostgreSQL server the SQL provider test reads from; CI starts it (see .ci/run).
        /// </summary>
        static readonly string ConnectionString =
            Environment.GetEnvironmentVariable("REPORTING_TEST_PG")
            ?? "Host=localhost;Port=5432;Username=reporting;Password=reporting;Database=reporting";

        public class Order
        {
            public string Customer { get; set; }
            public decimal Amount { get; set; }
        }

        static ResultSet Execute(IDataSource dataSource, string aggregate)
        {
            // Each call gets a fresh provider and expression context, so no state carries over
            // between calls.
            IDataProvider provider = DataProviderFactory.Instance.Create(dataSource, new ExpressionContext());
            return provider.Execute(new MultidimensionalQuery().Calculate("Total", aggregate));
        }

        static List<IDataObject> Rows(ResultSet resultSet)
        {
            // The result set is read as a group of rows, and each item must be an IDataObject or
            // the cast throws.
            return ((IDataAggregate)resultSet).GetData().Cast<IDataObject>().ToList();
        }

        [Fact]
        public void ObjectDataSourceReadsRowsFromObjects()
        {
            var orders = new[] { new Order { Customer = "a", Amount = 2m }, new Order { Customer = "b", Amount = 3.5m } };

            ResultSet result = Execute(new ObjectDataSource(orders, null), "=Sum(Fields.Amount)");

            List<IDataObject> rows = Rows(result);
            // Rows come back in input order, with the object properties readable by name.
            Assert.Equal(new object[] { "a", "b" }, rows.Select(r => r["Customer"]).ToArray());
            // The result set serves as the group for the aggregate: 2 + 3.5 sums to the decimal
            // 5.5.
            Assert.Equal(5.5m, ReportingExpressionParser.Parse("=Sum(Fields.Amount)").Eval(result, new ExpressionContext()));
        }

        // Rows whose first sort key is null for all of them are ordered by the next key.
        [Fact]
        public void ObjectDataSourceOrdersRowsWithNullFirstKeyByTheNextKey()
        {
            var orders = new[] { new Order { Amount = 3m }, new Order { Amount = 1m }, new Order { Amount = 2m } };
            IDataProvider provider = DataProviderFactory.Instance.Create(new ObjectDataSource(orders, null), new ExpressionContext());

            ResultSet result = provider.Execute(new MultidimensionalQuery()
                .OrderBy("=Fields.Customer", OrderType.Ascending)
                .OrderBy("=Fields.Amount", OrderType.Ascending));

            // Every Customer is null, so only the second key orders the rows, and the amounts 3,
            // 1, 2 become 1, 2, 3.
            Assert.Equal(new object[] { 1m, 2m, 3m }, Rows(result).Select(r => r["Amount"]).ToArray());
        }

        [Fact]
        public void SqlDataSourceReadsRowsFromPostgreSqlTable()
        {
            // The N format gives 32 hex digits with no hyphens, which keeps the name a plain
            // identifier that differs on every run.
            string table = "report_orders_" + Guid.NewGuid().ToString("N");
            using (var connection = new NpgsqlConnection(ConnectionString))
            {
                connection.Open();
                Run(connection, "CREATE TABLE " + table + " (customer varchar(20), amount integer)");
                try
                {
                    Run(connection, "INSERT INTO " + table + " VALUES ('a', 1), ('b', 5), ('c', 7)");

                    // Rows are filtered by the @min parameter and sorted by customer, so the order
                    // of the asserted rows is fixed.
                    var dataSource = new SqlDataSource("Npgsql", ConnectionString, "SELECT customer, amount FROM " + table + " WHERE amount > @min ORDER BY customer");
                    // With @min set to 2, the row ('a', 1) is excluded, leaving b with 5 and c
                    // with 7.
                    dataSource.Parameters.Add(new SqlDataSourceParameter("@min", DbType.Int32, 2));

                    List<IDataObject> rows = Rows(Execute(dataSource, "=Count(Fields.customer)"));

                    Assert.Equal(new object[] { "b", "c" }, rows.Select(r => r["customer"]).ToArray());
                    // The integer column must come back as boxed Int32 values to compare equal to
                    // 5 and 7.
                    Assert.Equal(new object[] { 5, 7 }, rows.Select(r => r["amount"]).ToArray());
                }
                finally
                {
                    // Dropping the table in finally removes it even when an assertion fails.
                    Run(connection, "DROP TABLE " + table);
                }
            }
        }

        static void Run(NpgsqlConnection connection, string sql)
        {
            using (var command = new NpgsqlCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
    }
}
