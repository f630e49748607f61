namespace Alrinor.Sprout.Windows
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    
    /// <summary>
    /// Adorner that resizes its adorned element with thumbs on its edges
    /// </summary>
    public class ResizingAdorner : Adorner
    {
        private readonly VisualCollection visualChildren;
        private Thumb middleleft;
        private Thumb middleright;
        private Thumb topcenter;
        private Thumb bottomcenter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResizingAdorner"/> class.
        /// </summary>
        /// <param name="adornedElement">The element to resize.</param>
        public ResizingAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            // The collection has to exist before SetCursor runs, because SetCursor adds each new
            // thumb to it.
            visualChildren = new VisualCollection(this);
            SetCursor(ref middleleft, Cursors.SizeWE);
            SetCursor(ref middleright, Cursors.SizeWE);
            SetCursor(ref topcenter, Cursors.SizeNS);
            SetCursor(ref bottomcenter, Cursors.SizeNS);
            // The handlers are attached after the SetCursor calls, because until then the thumb
            // fields are null.
            middleleft.DragDelta += Handle_DragDelta;
            middleright.DragDelta += Handle_DragDelta_1;
            topcenter.DragDelta += Handle_DragDelta_2;
            bottomcenter.DragDelta += Handle_DragDelta_3;
        }

        protected override int VisualChildrenCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return visualChildren.Count;
            }
        }

        /// <summary>
        /// Arranges the children of the <see cref="T:System.Windows.Documents.Adorner"/>.
        /// </summary>
        /// <param name="finalSize">The size of the <see cref="T:System.Windows.Documents.Adorner"/> object.</param>
        /// <returns>
        /// The actual size of the <see cref="T:System.Windows.Documents.Adorner"/> object.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override System.Windows.Size ArrangeOverride(System.Windows.Size finalSize)
        {
            // Thumb positions come from the adorned element's render size, not from finalSize, so
            // the handles follow the element even when the adorner is given a different size.
            double width = AdornedElement.RenderSize.Width;
            double height = AdornedElement.RenderSize.Height;
            double horizontalCenter = width / 2;
            double verticalCenter = height / 2;
            // Each thumb is centred on its edge by offsetting half its own size; with 10x10 thumbs
            // on a 200x100 element the left thumb sits at (-5, 45) and the bottom thumb at (95,
            // 95).
            middleleft.Arrange(new System.Windows.Rect(-middleleft.Width / 2, verticalCenter - middleleft.Height / 2, middleleft.Width, middleleft.Height));
            middleright.Arrange(new System.Windows.Rect(width - middleright.Width / 2, verticalCenter - middleright.Height / 2, middleright.Width, middleright.Height));
            topcenter.Arrange(new System.Windows.Rect(horizontalCenter - topcenter.Width / 2, -topcenter.Height / 2, topcenter.Width, topcenter.Height));
            bottomcenter.Arrange(new System.Windows.Rect(horizontalCenter - bottomcenter.Width / 2, height - bottomcenter.Height / 2, bottomcenter.Width, bottomcenter.Height));
            return finalSize;
        }
        
        /// <summary>
        /// Returns a child at the specified index from a collection of child elements.
        /// </summary>
        /// <param name="index">The zero-based index of the requested child element in the collection.</param>
        /// <returns></returns>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// The <paramref name="index"/> parameter is less than zero or greater than or equal to the total number of objects in the collection.
        /// </exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override System.Windows.Media.Visual GetVisualChild(int index)
        {
            return visualChildren[index];
        }

        /// <summary>
        /// Gives the element a fixed size when its size is still automatic.
        /// </summary>
        /// <param name="item">The element.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void EnsureSize(object item)
        {
            FrameworkElement element = item as FrameworkElement;
            if (element == null)
            {
                return;
            }
            // Width and Height are NaN while the size is automatic; copying the actual size turns
            // it into an explicit size that the drag handlers can add to.
            if (double.IsNaN(element.Width))
            {
                element.Width = element.ActualWidth;
            }
            if (double.IsNaN(element.Height))
            {
                element.Height = element.ActualHeight;
            }
        }
        
        /// <summary>
        /// Handles the DragDelta event of the left thumb.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DragDeltaEventArgs"/> instance containing the event data.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Handle_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            FrameworkElement element = AdornedElement as FrameworkElement;
            Thumb thumb = sender as Thumb;
            if (element == null || thumb == null)
            {
                return;
            }
            // Width must be set before the arithmetic below, because an auto-sized element reports
            // NaN for Width and every result would turn into NaN.
            EnsureSize(element);
            // Dragging the left edge right gives a positive HorizontalChange, which shrinks the
            // width; the thumb's desired width is the floor, so the element never collapses below
            // one handle.
            double width = System.Math.Max(element.Width - e.HorizontalChange, thumb.DesiredSize.Width);
            // Left is NaN when the element has no Canvas.Left, in which case only the width
            // changes and the right edge is not held in place.
            double left = Canvas.GetLeft(element);
            if (!double.IsNaN(left))
            {
                // The left offset moves by exactly the width lost or gained, which keeps the right
                // edge fixed; with left 50, width 100 and a clamped new width 80, left becomes 70.
                Canvas.SetLeft(element, left + element.Width - width);
            }
            // Width is assigned after the left offset, because that offset reads the old Width.
            element.Width = width;
        }

        /// <summary>
        /// Handles the DragDelta event of the right thumb.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Handle_DragDelta_1(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            FrameworkElement element = AdornedElement as FrameworkElement;
            Thumb thumb = sender as Thumb;
            if (element == null || thumb == null)
            {
                return;
            }
            EnsureSize(element);
            // The right edge only changes the width; the left position is never touched.
            element.Width = System.Math.Max(element.Width + e.HorizontalChange, thumb.DesiredSize.Width);
        }
        
        /// <summary>
        /// Handles the DragDelta event of the top thumb.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Handle_DragDelta_2(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            FrameworkElement element = AdornedElement as FrameworkElement;
            Thumb thumb = sender as Thumb;
            if (element == null || thumb == null)
            {
                return;
            }
            EnsureSize(element);
            // The top edge follows the same pattern as the left edge: a downward drag shrinks the
            // height, the thumb height is the minimum, and Canvas.Top is moved by the difference
            // so the bottom edge stays fixed.
            double height = System.Math.Max(element.Height - e.VerticalChange, thumb.DesiredSize.Height);
            double top = Canvas.GetTop(element);
            if (!double.IsNaN(top))
            {
                Canvas.SetTop(element, top + element.Height - height);
            }
            // Height is assigned last, because the top offset above reads the old Height.
            element.Height = height;
        }
        
        /// <summary>
        /// Handles the DragDelta event of the bottom thumb.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Handle_DragDelta_3(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            FrameworkElement element = AdornedElement as FrameworkElement;
            Thumb thumb = sender as Thumb;
            if (element == null || thumb == null)
            {
                return;
            }
            EnsureSize(element);
            element.Height = System.Math.Max(element.Height + e.VerticalChange, thumb.DesiredSize.Height);
        }

        /// <summary>
        /// Creates a thumb with the given cursor and adds it to the visual children.
        /// </summary>
        /// <param name="item">The thumb to create.</param>
        /// <param name="cursor">The cursor shown over the thumb.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetCursor(ref System.Windows.Controls.Primitives.Thumb item, System.Windows.Input.Cursor cursor)
        {
            // A thumb that already exists is left alone, so calling this again neither adds a
            // second visual child nor replaces the thumb that has handlers attached.
            if (item != null)
            {
                return;
            }
            item = new Thumb();
            item.Cursor = cursor;
            item.Height = item.Width = 10;
            item.Background = new SolidColorBrush(Colors.Black);
            // Adding the thumb to visualChildren is what makes VisualChildrenCount and
            // GetVisualChild expose it; a thumb missing from this collection is neither drawn nor
            // hit-tested.
            visualChildren.Add(item);
        }
    }
}
