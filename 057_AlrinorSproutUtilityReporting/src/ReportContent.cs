namespace Alrinor.Sprout.Utility.Reporting
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Report content.
    /// </summary>
    public class ReportContent : Dictionary<Type, IEnumerable<object>>
    {
        /// <summary>
        /// Add extended object.
        /// </summary>
        /// <param name="values">values is the instance of object.</param>
        public void Add(IEnumerable<object> values)
        {
        }
    }
}
