/*
 * Width behavior whose width is the composition's current right minus its current left;
 * assignments to the width are ignored.
 */
namespace Telerik.Reporting.Paging.InteractiveLayout
{
	class ReportBehavior : IWidthBehavior
	{
		public double GetWidth(PagingElementBase element)
		{
			return element.Composition.CurrentRight - element.Composition.CurrentLeft;
		}

        public void SetWidth(PagingElementBase element, double value)
		{	
		}
	}
}
