/*
 * Pages a page section by handing its width and its per-orientation calculation to behaviors from
 * the composition's PagingBehaviors, so the layout can swap them. On init the base width is set
 * from the composition context's ClientWidth. The nested PageSectionBehavior is one such behavior:
 * it returns that stored base width, and when calculating it resets the composition's vertical
 * position to zero. Keep-together never adjusts a page section.
 */
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.Paging
{
    class PageSection : ReportSectionBase
    {
        /// <summary>
        /// Gives the nested behavior the base-class width. The overridden Width goes through the
        /// behavior, so reading this.Width from the behavior would call back into itself.
        /// </summary>
        double GetBaseWidth()
        {
            return base.Width;
        }

        public override double Width
        {
            get
            {
                return this.Composition.PagingBehaviors.PageSectionWidthBehavior.GetWidth(this);
            }
        }

        public PageSection(Processing.PageSection source, PagingElementBase parent, IComposition composition)
            : base(source, parent, composition)
        { }

        protected override void InitOverride(InitializationContext initContext)
        {
            base.Width = this.Composition.Context.ClientWidth;
        }

        /// <summary>
        /// Null means no adjustment, so a page section is never moved to keep it together.
        /// </summary>
        protected override Adjustment KeepTogether(Orientation orientation)
        {
            return null;
        }

        protected override void CalculateElement(Orientation orientation, double maxDistance)
        {
            this.Composition.PagingBehaviors.PageSectionCalculateElementBehavior.CalculateElement(this, orientation, maxDistance);
        }

        public class PageSectionBehavior : IWidthBehavior, ICalculateElementBehavior
        {
            double IWidthBehavior.GetWidth(PagingElementBase element)
            {
                return ((PageSection)element).GetBaseWidth();
            }

            void IWidthBehavior.SetWidth(PagingElementBase element, double value)
            {
                // The width comes from the client width at init; changing it through this behavior
                // throws.
                throw new System.NotSupportedException();
            }

            void ICalculateElementBehavior.CalculateElement(PagingElementBase element, Orientation orientation,
                double maxDistance)
            {
                // Only resets the composition's shared vertical position to zero; orientation and
                // maxDistance are ignored.
                element.Composition.CurrentVertPosition = 0;
            }
        }
    }
}
