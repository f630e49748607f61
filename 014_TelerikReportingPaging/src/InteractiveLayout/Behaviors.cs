/*
 * Bundles the interactive-layout strategy objects behind IBehaviors. Each is created once in the
 * constructor behind a private setter, so the set stays fixed for the object's lifetime. A single
 * PageSectionBehavior instance fills both the page-section width role and the calculate-element
 * role.
 */
namespace Telerik.Reporting.Paging.InteractiveLayout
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
            ReportWidthBehavior = new ReportBehavior();

            var pageSectionBehavior = new PageSectionBehavior();
            PageSectionWidthBehavior = pageSectionBehavior;
            PageSectionCalculateElementBehavior = pageSectionBehavior;

            ReportSectionBeginCalculateBehavior = new ReportSectionBehavior();
        }
    }
}
