using System;
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.ExcelRendering
{
    /// <summary>
    /// Holds the report item it was built for; Range stays null until a caller assigns it after
    /// construction.
    /// </summary>
    abstract class ExcelItemBase
    {
        IRange range;
        /// <summary>
        /// Gets or sets the Excel range.
        /// </summary>
        /// <value>The range.</value>
        public IRange Range
        {
            get { return range; }
            set { range = value; }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ExcelItemBase"/> class.
        /// </summary>
        /// <param name="item">The corresponding report item.</param>
        protected ExcelItemBase(ReportItemBase item)
        {   
            this.item = item;
        }
        
        readonly ReportItemBase item;
        
    }
}
