/*
 * Assembles the physical-page-layout set of IBehaviors, with the same shape as the
 * interactive-layout set. Each behaviour is created once in the constructor behind a private
 * setter. A single page-section object fills both the width role and the calculate-element role.
 */
namespace Telerik.Reporting.Paging.PhysicalPageLayout
{
    class Behaviors : IBehaviors
    {
        public IBeginCalculateBehavior GroupBeginCalculateBehavior { get; private set; }
        public IBeginCalculateBehavior PageBreakBeginCalculateBehavior { get; private set; }
        public IBeginCalculateBehavior ReportSectionBeginCalculateBehavior { get; private set; }

        public IWidthBehavior ReportWidthBehavior { get; private set; }
        public IWidthBehavior PageSectionWidthBehavior { get; private set; }

        public ICalculateElementBehavior PageSectionCalculateElementBehavior { get; private set; }

        public Behaviors()
        {
            GroupBeginCalculateBehavior = new GroupBehavior();
            PageBreakBeginCalculateBehavior = new PageBreakBehavior();
            ReportWidthBehavior = new Report.ReportBehavior();

            var pageSectionBehavior = new PageSection.PageSectionBehavior();
            PageSectionWidthBehavior = pageSectionBehavior;
            PageSectionCalculateElementBehavior = pageSectionBehavior;

            ReportSectionBeginCalculateBehavior = new ReportSectionBehavior();
        }
    }
}
