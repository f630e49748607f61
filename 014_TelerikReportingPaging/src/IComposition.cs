/*
 * Contract for the object that lays out paging elements. It exposes a measure context, the current
 * vertical position, the current page edges and the context settings. It also creates paging
 * elements from layout elements and maps rectangles and points to physical-page coordinates. It
 * receives element starts, element ends and watermarks for the page. Among the position members,
 * only the vertical position and the bottom edge can be set.
 */
using Telerik.Reporting.Paging.InteractiveLayout;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Common;
using Telerik.Reporting.Processing.Expressions;

namespace Telerik.Reporting.Paging
{
	internal interface IComposition
	{
        IMeasureContext MeasureContext { get; }

		double CurrentVertPosition
		{
			get;
			set;
		}

		double CurrentTop 
		{ 
			get; 
		}

		double CurrentBottom
		{
			get;
            set;
		}

		double CurrentLeft
		{
			get;
		}

		double CurrentRight
		{
			get;
		}

		ContextSettings Context
		{
			get;
		}

		PagingElementBase CreateElement(LayoutElement source, PagingElementBase parent, InitializationContext initContext);
        RectangleRF RectangleToPhysicalPage(RectangleRF rect);
        PointRF PointToPhysicalPage(PointRF pt);

		void AddStartElementToPage(VisualElement processingElement, ElementPageInfo pageInfo);
		void AddEndElementToPage(VisualElement processingElement, ElementPageInfo pageInfo);
		void AddWatermarkToPage(Processing.Watermark watermark, WatermarkPageInfo pageInfo);

        IBehaviors PagingBehaviors { get; }
	}
}
