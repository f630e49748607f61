/*
 * Wraps the content output of an element in an optional client-area clip, and leaves the drawing
 * itself to subclasses through WriteContent. When the client area is clipped, elements other than
 * TextBox and TextLine get a clip widened by one point on each side. WriteContent receives the
 * clip, or null when the client area is not clipped.
 */
using Telerik.Reporting.Paging;
namespace Telerik.Reporting.Writing
{
	using System.Drawing;
	using Telerik.Reporting.Drawing;
	using Telerik.Reporting.Processing;

	internal class ContentItemWriter : ProcessingElementWriter
	{
        /// <summary>
        /// Millimetres in one typographic point (25.4 / 72).
        /// </summary>
        private const float ptInMm = 0.35277778F;

        protected override void Write(DocumentWriter writer, VisualElement element, ElementPageInfo pageInfo)
        {
            #region Render
            RectangleF clip = pageInfo.ClientClip;
            
            //HACK: Extend clipping of client area for non-text elements
            if (pageInfo.ClientClipped 
                && !(element is TextBox) 
                && !(element is TextLine))
            {
                // The clip grows by one point on each side. For example, (5,5,10,10) becomes about
                // (4.647,4.647,10.706,10.706).
                clip.Height += ptInMm * 2.0F;
                clip.Y -= ptInMm;
                clip.Width += ptInMm * 2.0F;
                clip.X -= ptInMm;
            }
            //ENDHACK

            using (IPageClip pageClip = pageInfo.ClientClipped ? writer.CreateClip(clip) : null)
            {
                WriteContent(writer, element, pageInfo, pageClip);
            }

            #endregion
        }
        
        /// <summary>
        /// The default does nothing. Subclasses must apply pageClip themselves, and it may be null.
        /// </summary>
        protected virtual void WriteContent(DocumentWriter writer, VisualElement element, 
									 ElementPageInfo pageInfo,
									 IPageClip pageClip)
        {
        }
    }
}
