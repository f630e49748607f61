/*
 * Paging element for a report section. At initialization it takes its reserved top and bottom
 * space and sets the minimum keep-together height. After each calculation it moves the
 * composition's vertical cursor to where the section ends on the current page. Width is not stored
 * on the section: it is read from and written to the owning report, less that report's left and
 * right padding. GroupSection differs only in taking PrintOnEveryPage from its source; the base
 * value is false.
 */
using System.Linq;

using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging
{
    internal class ReportSection : ReportSectionBase, IGroupItem
    {
        /// <summary>
        /// Minimum keep-together height used when the section is not kept together as a whole.
        /// </summary>
        private const double minHeightOnPage = 1;

        private double reservedTop;
        private double reservedBottom;

        public virtual bool PrintOnEveryPage
        {
            get
            {
                return false;
            }
        }

        public override Telerik.Reporting.PageBreak PageBreak
        {
            get
            {
                return ((Processing.ReportSection)this.Source).PageBreak;
            }
        }

        /// <summary>
        /// Report width 600 with padding 20 and 30 gives 550. Setting 500 makes the report width
        /// 550.
        /// </summary>
        public override double Width
        {
            get
            {
                PagingElementBase report = this.Report;
                return report.Width - (report.PadLeft + report.PadRight);
            }
            set
            {
                PagingElementBase report = this.Report;
                report.Width = value + (report.PadLeft + report.PadRight);
            }
        }

        public ReportSection(Processing.ReportSection source, PagingElementBase parent, IComposition composition)
            : base(source, parent, composition)
        {
        }

        #region Overriden methods

        /// <summary>
        /// Keeps the context's reservations for InitVerticalSpaces. A kept-together section
        /// requires its full Height on one page; otherwise it requires only minHeightOnPage.
        /// </summary>
        protected override void InitOverride(InitializationContext initContext)
        {
            this.reservedTop = initContext.ReservedTop;
            this.reservedBottom = initContext.ReservedBottom;
            initContext.MinKeepTogetherHeight = this.ShouldKeepTogether ? this.Height : minHeightOnPage;
        }

        protected override void InitVerticalSpaces(double parentReservedTop, double parentReservedBottom)
        {
            // Adds this section's own reservation to the parent's: parent top 10 plus own 15
            // passes 25.
            base.InitVerticalSpaces(parentReservedTop + this.reservedTop, parentReservedBottom + this.reservedBottom);
        }

        protected override void CalculateElement(Orientation orientation, double maxDistance)
        {
            base.CalculateElement(orientation, maxDistance);

            // Clamps to the page, relative to CurrentTop. Section bottom 900, page bottom 800 and
            // CurrentTop 0 set 800; a section ending at 600 sets 600.
            this.Composition.CurrentVertPosition = RoundedFloat.Min(this.AbsoluteBottom, this.CurrentPageBottom)
                - this.Composition.CurrentTop;
        }

        protected override void BeginCalculate(Orientation orientation)
        {
            base.BeginCalculate(orientation);

            // The behavior hook runs after the base has begun the calculation.
            this.Composition.PagingBehaviors.ReportSectionBeginCalculateBehavior.BeginCalculate(this, orientation);
        }

        #endregion
    }

    internal class GroupSection : ReportSection
    {
        public override bool PrintOnEveryPage
        {
            get
            {
                return ((Processing.GroupSection)this.Source).PrintOnEveryPage;
            }
        }

        public GroupSection(Processing.GroupSection source, PagingElementBase parent, IComposition composition)
            : base(source, parent, composition)
        {
        }
    }
}
