/*
 * Describes a query parameter by name and database type. Two parameters are equal when both match;
 * the hash combines both with a 17/23 multiply-add and treats a null name as empty.
 */
namespace Telerik.Reporting.Processing.Data
{
    using System.Data;

    class QueryParameter
    {
        public string Name { get; set; }
        public DbType DbType { get; set; }

        public override bool Equals(object obj)
        {
            QueryParameter myObj = obj as QueryParameter;
            return myObj != null &&
                   myObj.Name == this.Name &&
                   myObj.DbType == this.DbType;
        }

        public override int GetHashCode()
        {
            int hash = 17;
            hash = hash * 23 + (this.Name ?? string.Empty).GetHashCode();
            hash = hash * 23 + this.DbType.GetHashCode();
            return hash;
        }
    }
}
