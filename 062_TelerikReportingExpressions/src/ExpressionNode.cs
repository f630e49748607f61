using System;
using System.Globalization;

namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// Base of every node of a parsed expression tree. Two nodes are equal when they are of the
    /// same type and EqualsOverride says so.
    /// </summary>
    internal abstract class ExpressionNode
    {
        private IFormatProvider culture;

        /// <summary>
        /// The format provider the operators use; the current culture unless one is set.
        /// </summary>
        public IFormatProvider Culture
        {
            get { return this.culture ?? CultureInfo.CurrentCulture; }
            set { this.culture = value; }
        }

        public abstract bool IsConst { get; }

        public abstract object Eval(object row, object context);

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }

            return this.EqualsOverride(obj);
        }

        public override int GetHashCode()
        {
            return this.GetHashCodeOverride();
        }

        protected virtual bool EqualsOverride(object obj)
        {
            return false;
        }

        protected virtual int GetHashCodeOverride()
        {
            return base.GetHashCode();
        }

        public static bool IsInteger(StorageType type)
        {
            return DataStorageHelper.IsInteger(type);
        }

        public static bool IsFloat(StorageType type)
        {
            return DataStorageHelper.IsFloat(type);
        }

        public static bool IsIntegerSql(StorageType type)
        {
            return type == StorageType.SqlByte || type == StorageType.SqlInt16 || type == StorageType.SqlInt32 || type == StorageType.SqlInt64;
        }

        public static bool IsUnsignedSql(StorageType type)
        {
            return type == StorageType.SqlByte;
        }
    }
}
