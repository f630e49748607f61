/*
 * Holds the reserved top and bottom space and the keep-together settings passed into paging
 * element initialization.
 */
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.Paging
{
    internal class InitializationContext
    {
        public double ReservedTop;
        public double ReservedBottom;
        public double ReservedSpace;
        public GroupKeepTogether ParentGroupKeepTogether;
        public double MinKeepTogetherHeight;
    }
}
