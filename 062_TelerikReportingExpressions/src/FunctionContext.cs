/*
 * Holds, unchanged after construction, the format provider and global context that are handed to
 * functions.
 */
using System;

namespace Telerik.Reporting.Expressions
{
    internal class FunctionContext
    {
        private IFormatProvider formatProvider;
        public IFormatProvider FormatProvider
        {
            get
            {
                return formatProvider;
            }
        }

        private object globalContext;
        public object GlobalContext
        {
            get
            {
                return globalContext;
            }
        }

        /// <summary>
        /// Both arguments are stored as given, and null is not rejected.
        /// </summary>
        public FunctionContext(IFormatProvider formatProvider, object globalContext)
        {
            this.formatProvider = formatProvider;
            this.globalContext = globalContext;
        }
    }
}
