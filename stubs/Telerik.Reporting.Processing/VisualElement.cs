// Stand-in for the reporting engine's processing element tree (base of the processed element tree); plain form, only the members
// the paging and rendering parts in this repository use.
using System;
using System.Drawing;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Processing
{
    public abstract class VisualElement : IDisposable
    {
        public VisualElement ParentElement { get; set; }

        public int ZOrder { get; set; }

        internal Measurements Measurements { get; } = new Measurements();

        public IStyle StyleRaw { get; set; } = new Style();

        public StringFormat CreateStringFormat()
        {
            return new StringFormat();
        }

        public virtual void Dispose()
        {
        }
    }
}
