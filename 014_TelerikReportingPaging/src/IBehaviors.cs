/*
 * Groups the pluggable strategies a composition exposes: begin-calculate behaviors for groups,
 * report sections and page breaks, width behaviors for the report and page sections, and one
 * calculate-element behavior for page sections.
 */
using Telerik.Reporting.Paging.InteractiveLayout;

namespace Telerik.Reporting.Paging
{
    interface IBehaviors
	{
        IBeginCalculateBehavior GroupBeginCalculateBehavior { get; }
        IBeginCalculateBehavior ReportSectionBeginCalculateBehavior { get; }
        IBeginCalculateBehavior PageBreakBeginCalculateBehavior { get; }

        IWidthBehavior ReportWidthBehavior { get; }
        IWidthBehavior PageSectionWidthBehavior { get; }

        ICalculateElementBehavior PageSectionCalculateElementBehavior { get; }
	}
}
