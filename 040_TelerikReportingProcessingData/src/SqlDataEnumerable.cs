/*
 * Streams SQL query rows as data objects. Each enumeration opens its own connection and reader
 * from the provider, builds one context from the reader's schema, and yields a SqlDataObject per
 * row. The connection and reader are disposed when enumeration ends or the enumerator is disposed.
 */
namespace Telerik.Reporting.Processing.Data
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.ComponentModel;

    class SqlDataEnumerable : IEnumerable<IDataObject>
    {
        readonly ISqlDataProvider dataProvider;

        public SqlDataEnumerable(ISqlDataProvider dataProvider)
        {
            this.dataProvider = dataProvider;
        }

        #region IEnumerable<IDataObject>

        public IEnumerator<IDataObject> GetEnumerator()
        {
            using (IDbConnection connection = dataProvider.CreateConnection())
            {
                IDbCommand command = dataProvider.CreateCommand(connection);

                // The connection is opened only if the provider did not already open it.
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                using (IDataReader reader = command.ExecuteReader())
                {
                    // One context per pass is shared by every row yielded in that pass.
                    SqlDataContext context = this.CreateContext(reader);

                    while (reader.Read())
                    {
                        yield return new SqlDataObject(context, ReadValues(reader));
                    }
                }
            }
        }

        private static object[] ReadValues(IDataReader reader)
        {
            int n = reader.FieldCount;
            object[] values = new object[n];
            for (int i = 0; i < n; ++i)
            {
                // DBNull fields are left as null in the row array.
                if (!reader.IsDBNull(i))
                {
                    values[i] = reader.GetValue(i);
                }
            }

            return values;
        }

        private SqlDataContext CreateContext(IDataReader reader)
        {
            int n = reader.FieldCount;

            // One generator serves every column of this reader, so GetUniqueName sees all earlier
            // names when naming the next.
            FieldNameGenerator nameGenerator = new FieldNameGenerator();
            PropertyDescriptorCollection propertyDescriptors = new PropertyDescriptorCollection(null, false);
            string[] names = new string[n];
            for (int i = 0; i < n; ++i)
            {
                string fieldName = reader.GetName(i);
                Type dataType = reader.GetFieldType(i);

                string name = nameGenerator.GetUniqueName(fieldName);
                DataObjectBase.PropertyDescriptor property = new DataObjectBase.PropertyDescriptor(name, dataType);
                propertyDescriptors.Add(property);

                // The names array holds each generated name upper-cased at its column index, while
                // the descriptor keeps the generated casing.
                names[i] = name.ToUpper();
            }

            // Calculated fields get descriptors after all columns but no entry in names or in the
            // row values, which hold FieldCount items.
            foreach (CalculatedField calc in dataProvider.CalculatedFields)
            {
                propertyDescriptors.Add(new DataObjectBase.PropertyDescriptor(calc.Name, calc.DataType));
            }

            return new SqlDataContext(dataProvider, names, propertyDescriptors);
        }

        #endregion

        #region IEnumerable

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
