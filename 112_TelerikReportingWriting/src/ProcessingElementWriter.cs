/*
 * Base writer that brackets each element between BeginWriteElement and EndWriteElement on the
 * document. StartWrite either draws an error message in place of the element, or records the
 * bookmark, draws the under layer (background and interactive actions) and then calls the virtual
 * Write. EndWrite draws the border and closes the element. Subclasses change the output by
 * overriding Write and the Supports checks.
 */
namespace Telerik.Reporting.Writing
{
	using System.Collections.Generic;
	using System.Drawing;
	using Telerik.Reporting.Drawing;
	using Telerik.Reporting.Paging;
	using Telerik.Reporting.Processing;

	/// <summary>
	/// Represents base class for all element writers.
	/// </summary>
    internal class ProcessingElementWriter
    {
		/// <summary>
		/// Specifies whether the writer supports writing element background.
		/// </summary>
        internal virtual bool SupportsBackground(VisualElement element)
        {
            return true;
        }

		/// <summary>
		/// Specifies whether the writer supports writing element borders.
		/// </summary>
        internal virtual bool SupportsBorder(VisualElement element)
        {
            return true;
        }

		/// <summary>
		/// Render all visual elements beginning with the element background.
		/// </summary>
        public void StartWrite(VisualElement element, 
							ElementPageInfo pageInfo,
							DocumentWriter writer)
        {
			// The element is opened even on the error path, so the EndWrite that closes it still
			// has a matching begin.
			writer.Document.BeginWriteElement();
			ProcessingElement pe = element as ProcessingElement;
            if (pe != null && pe.HasError)
            {
                // An element with an error gets only its error text. Bookmark, background, actions
                // and content are skipped, but EndWrite still draws the border.
                this.WriteError(writer, pe, pageInfo);
                return;
            }

			// Visual elements that are not ProcessingElement get no bookmark.
			if (pe != null)
			{
				InitBookmarkCoordinates(writer, pe.BookmarkNode, pageInfo);
			}
			
			WriteUnderLayer(element, pageInfo, writer);
            this.Write(writer, element, pageInfo);
        }
        
		/// <summary>
		/// Render all visual elements ending with the element border.
		/// </summary>
        public void EndWrite(VisualElement element,
							 ElementPageInfo pageInfo,
                             DocumentWriter writer)
        {
			this.WriteBorder(writer, element, pageInfo);
			writer.Document.EndWriteElement();
        }

		/// <summary>
		/// Store coordinates of the element processed. 
		/// </summary>
		private static void InitBookmarkCoordinates(DocumentWriter writer, BookmarkNode node, ElementPageInfo pageInfo)
		{
			// A Page of zero or less means the node is not placed yet. Once it is placed on a
			// positive page, later pages of a split element leave the first position alone.
			if (node != null && node.Page <= 0)
			{
				PointF position = new PointF(pageInfo.ElementBounds.X, pageInfo.ElementBounds.Y);
				writer.CalculateBookmarkCoordinates(node, position);
			}
		}

		private void WriteUnderLayer(VisualElement element, ElementPageInfo pageInfo, DocumentWriter writer)
        {
			bool shouldOutputBackground = ShouldOutputBackground(element);
			// A clip is made only when the element is clipped and there is a background or an
			// adorner to trim. Otherwise pageClip is null.
			using (IPageClip pageClip = (pageInfo.ElementClipped && (shouldOutputBackground || HasAdorners(element))) ? writer.CreateClip(pageInfo.ElementClip) : null)
            {
                if (shouldOutputBackground) 
                    WriteBackground(writer, element, pageInfo, pageClip);

                if (writer.ShouldWriteInteractiveActions) 
                    WriteInteractiveActions(writer, element, pageInfo, pageClip);
            }
        }

		private bool ShouldOutputBackground(VisualElement element)
		{
			if (this.SupportsBackground(element))
			{
				IStyle style = element.StyleRaw;
				// A background is drawn when the colour is not Transparent or when an image has
				// data.
				return style.BackgroundColor != Color.Transparent || (null != style.BackgroundImage.ImageData);
			}
			return false;
		}

		#region Write Background
		private static void WriteBackground(DocumentWriter writer, VisualElement element, 
											ElementPageInfo pageInfo,
											IPageClip pageClip)
        {
			// The background fills the element bounds, not the client bounds.
			RectangleF bounds = pageInfo.ElementBounds;
			if (pageClip != null) pageClip.ApplyClip(ref bounds);
			writer.Document.WriteBackground(bounds, element.StyleRaw);
        }
		#endregion

		#region Write Error
		private void WriteError(DocumentWriter writer, ProcessingElement element, ElementPageInfo pageInfo)
		{
			// The error text uses the client area and its clip, not the element area.
			using(IPageClip pageClip = pageInfo.ClientClipped ? writer.CreateClip(pageInfo.ClientClip) : null)
			{
				RectangleF bounds = pageInfo.ClientBounds;
				if(pageClip != null) pageClip.ApplyClip(ref bounds);
				using(StringFormat format = element.CreateStringFormat())
				{
					using(StringFormat drawFormat =TextRenderer.CreateDrawingFormat(format))
					{
						writer.Document.WriteText(element.Error, bounds, 0, element.StyleRaw, drawFormat);
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Gets called to render the current visual element. <see cref="StartWrite"/> and <see cref="EndWrite"/> are called before and after this.
		/// </summary>
        protected virtual void Write(DocumentWriter writer, VisualElement element,
									 ElementPageInfo pageInfo)
        {
        }

        #region Write Border
        private void WriteBorder(DocumentWriter writer, VisualElement element, ElementPageInfo pageInfo)
        {
            if ((element.StyleRaw != null) && this.SupportsBorder(element))
            {
                // The border is drawn on the element clip. Only elements with a parent pass a
                // parent border clip; the others pass RectangleF.Empty.
                RectangleF rect = pageInfo.ElementClip;
                RectangleF parentClientRect = RectangleF.Empty;
                if (element.ParentElement != null)
                {
                    parentClientRect = pageInfo.BorderClip;
                }

                writer.Document.WriteBorder(pageInfo.AllowedBorders, rect,
                                            element.StyleRaw,
                                            parentClientRect);
            }
        }
		#endregion

        #region Interactive Actions
        #region AdornerLayer
		private static bool HasAdorners(VisualElement element)
		{
			IInteractiveItem actionItem = element as IInteractiveItem;
			return actionItem != null && actionItem.Adorners != null && actionItem.Adorners.Count > 0;
		}

		private static void WriteInteractiveActions(DocumentWriter writer, VisualElement element, 
													ElementPageInfo pageInfo,
													IPageClip pageClip)
		{
            IInteractiveItem actionItem = element as IInteractiveItem;
            if(actionItem != null)
            {
				// The adorner area starts at the client bounds and grows once per adorner, in list
				// order. For example, Left 5 and Top 3 turn (10,10,100,50) into (5,7,105,53).
				List<ItemAdorner> adorners = actionItem.Adorners;

                RectangleF adornerClientPosition = RectangleF.Empty;
                if (adorners != null) 
                {
                    adornerClientPosition = pageInfo.ClientBounds;
                    foreach (ItemAdorner adorner in adorners) 
                    {
                        AdornerActionHelper.ExpandItemClientRectangle(adorner, ref adornerClientPosition);
                    }
                }

                List<IAction> actions = actionItem.Actions;
                if (actions != null) 
                {
                    foreach (IAction action in actions) 
                    {
                        IAdornerAction adornerAction = action as IAdornerAction;
                        if (adornerAction != null) 
                        {
                            if (writer.ShouldWriteAdorners && adornerAction.Adorner != null) 
                            {
                                // The area is passed by reference, so any change the call makes
                                // carries into the next adorner action.
                                AdornerActionWriter.WriteAdornerAction(writer, adornerAction, pageClip, ref adornerClientPosition);
                            }
                        }
                        else
                        {
							// Plain actions cover the whole element clip, are not trimmed by
							// pageClip, and ignore ShouldWriteAdorners.
							RectangleF clipRectangle = pageInfo.ElementClip;
							writer.Document.AddAction(action, clipRectangle, element.ZOrder);
						}
                    }
                }
            }
		}
		#endregion
        #endregion
    }
}
