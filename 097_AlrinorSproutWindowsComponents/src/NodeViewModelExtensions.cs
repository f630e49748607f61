/*
 * Helpers that walk a NodeViewModel tree recursively. ExportToXml flattens the tree into a DataSet
 * with one table per value view model type, where each row holds a node's Id, its parent's Id and
 * the scalar properties of the node's value, and then saves the DataSet as XML with its schema.
 * UpdateLabels asks every DomainItemViewModel value in the tree to refresh its label. WriteToDebug
 * gathers each node's property names and values.
 */
namespace Alrinor.Sprout.Windows.Components
{
    #region using statements

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Text;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;

    #endregion

    public static class NodeViewModelExtensions
    {
        #region class methods

        public static void ExportToXml(this NodeViewModel nvm, string fileName)
        {
            var dataSet = new DataSet();
            // Caches, for each value type, the properties that got columns. A type's presence here
            // also marks that its table already exists, so the reflection and table setup run once
            // per type for the whole export.
            var properties = new Dictionary<Type, List<PropertyInfo>>();

            ExportToXml(nvm, dataSet, properties);

            using (FileStream fs = File.Create(fileName))
            {
                // Writing the schema keeps the column types, such as the underlying integer type
                // chosen for enums, alongside the data.
                dataSet.WriteXml(fs, XmlWriteMode.WriteSchema);
            }
        }

        private static void ExportToXml(object nvm, object set, Dictionary<Type, List<PropertyInfo>> properties)
        {
            var valueViewModel = ((NodeViewModel)nvm).ValueViewModel;
            var valueType = valueViewModel.GetType();

            // Example: a value of type A.ObjectModel.Foo goes into a table named A.Foo.
            var tableName = valueViewModel.GetType().FullName.Replace(".ObjectModel", string.Empty);

            if (!properties.ContainsKey(valueType))
            {
                var propInfo = new List<PropertyInfo>();
                properties[valueType] = propInfo;

                DataTable table = ((DataSet)set).Tables.Add(tableName);

                table.Columns.Add("Id", typeof(string));
                table.Columns.Add("ParentId", typeof(string));

                foreach (PropertyInfo pInfo in valueType.GetProperties())
                {
                    // Only value types and strings become columns, so other reference-typed
                    // properties are left out. A Nullable<int> property gets an int column, and an
                    // enum property gets a column of the enum's underlying type.
                    if (pInfo.PropertyType.IsValueType || pInfo.PropertyType == typeof(string))
                    {
                        propInfo.Add(pInfo);

                        var baseType = Nullable.GetUnderlyingType(pInfo.PropertyType) ?? pInfo.PropertyType;
                        var propType = baseType.IsEnum ? Enum.GetUnderlyingType(baseType) : baseType;
                        table.Columns.Add(pInfo.Name, propType);
                    }
                }
            }

            DataRow row = ((DataSet)set).Tables[tableName].NewRow();

            row["Id"] = ((NodeViewModel)nvm).Id;
            // The root has no parent, so its ParentId is DBNull. The Id and ParentId pair lets the
            // flat tables be linked back into the tree.
            row["ParentId"] = (object)((NodeViewModel)nvm).Parent?.Id ?? DBNull.Value;

            foreach (PropertyInfo propInfo in properties[valueType])
            {
                // A getter that throws is passed over, and that cell stays unset in the row.
                try
                {
                    row[propInfo.Name] = propInfo.GetValue(valueViewModel);
                }
                catch { }
            }

            ((DataSet)set).Tables[tableName].Rows.Add(row);

            // Children are exported after their parent's row is added, so rows appear in
            // depth-first pre-order across the tables.
            foreach (NodeViewModel child in ((NodeViewModel)nvm).Children)
            {
                ExportToXml(child, set, properties);
            }
        }

        public static void UpdateLabels(this NodeViewModel nvm)
        {
            nvm.TraverseBreadth(n =>
            {
                (n.ValueViewModel as DomainItemViewModel)?.UpdateLabel();
                return true;
            });
        }

        public static void WriteToDebug(this NodeViewModel node, bool writePropertyValues = false)
        {
            WriteToDebug(node, 0, writePropertyValues);
        }

        private static void WriteToDebug(object node, int level, bool writePropertyValues)
        {
            PropertyInfo[] props = ((NodeViewModel)node).ValueViewModel.GetType().GetProperties();
            var intent = new StringBuilder();

            for (int i = 0; i < props.Length; ++i)
            {
                intent.Append('|');

                PropertyInfo pi = props[i];
                intent.Append(pi.Name);
                intent.Append("\r\n");

                try
                {
                    // A getter that throws is recorded by the name of its exception type instead
                    // of a value.
                    intent.Append(pi.GetValue(((NodeViewModel)node).ValueViewModel));
                }
                catch (Exception ex)
                {
                    intent.Append(ex.GetType().Name);
                }
            }

            foreach (NodeViewModel i in ((NodeViewModel)node).Children)
            {
                WriteToDebug(i, level + 1, writePropertyValues);
            }
        }
        #endregion
    }
}
