/*
 * Streams the rows of a cube query as data objects. Each enumeration opens its own connection and
 * reader from the provider and builds one context from the reader's schema. It then yields a
 * CubeDataObject per row, pairing that context with the row's values. The connection and reader
 * are disposed when the enumeration ends or its enumerator is disposed, so rows are read only
 * while iterating.
 */
namespace Telerik.Reporting.Processing.Data
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.ComponentModel;

    class CubeDataEnumerable : IEnumerable<IDataObject>
    {
        readonly ICubeDataProvider dataProvider;

        public CubeDataEnumerable(ICubeDataProvider dataProvider)
        {
            this.dataProvider = dataProvider;
        }

        #region IEnumerable<IDataObject>

        public IEnumerator<IDataObject> GetEnumerator()
        {
            using (IDbConnection connection = dataProvider.CreateConnection())
            {
                IDbCommand command = dataProvider.CreateCommand(connection);

                // The connection is opened here only if the provider did not already open it.
                if (connection.State != ConnectionState.Open)
                    connection.Open();

                using (IDataReader reader = command.ExecuteReader())
                {
                    // The context is built once per pass and shared by every row object yielded in
                    // that pass.
                    CubeDataContext context = this.CreateContext(reader);

                    while (reader.Read())
                        yield return new CubeDataObject(context, ReadValues(reader));
                }
            }
        }

        private static object[] ReadValues(IDataReader reader)
        {
            int n = reader.FieldCount;
            object[] values = new object[n];
            for (int i = 0; i < n; ++i)
            {
                // DBNull fields are left as null in the array rather than stored as DBNull.Value.
                if (!reader.IsDBNull(i))
                {
                    values[i] = reader.GetValue(i);
                }
            }

            return values;
        }

        private CubeDataContext CreateContext(IDataReader reader)
        {
            ICubeSchemaMapping schemaMappings = dataProvider.CreateMapping();
            PropertyDescriptorCollection propertyDescriptors = new PropertyDescriptorCollection(null, false);

            // Column descriptors are added in reader column order, named by the mapping's alias
            // for each column. Calculated fields follow after all columns, so only the first
            // FieldCount descriptors line up with the row's value positions.
            for (int i = 0, n = reader.FieldCount; i < n; ++i)
            {
                string name = reader.GetName(i);
                string alias = schemaMappings.GetAlias(name);
                Type dataType = reader.GetFieldType(i);
                var property = new DataObjectBase.PropertyDescriptor(alias, dataType);
                propertyDescriptors.Add(property);
            }

            foreach (CalculatedField calc in dataProvider.CalculatedFields)
            {
                propertyDescriptors.Add(new DataObjectBase.PropertyDescriptor(calc.Name, calc.DataType));
            }

            return new CubeDataContext(dataProvider, propertyDescriptors);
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
