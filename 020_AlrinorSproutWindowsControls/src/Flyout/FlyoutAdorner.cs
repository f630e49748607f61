#region Using directives
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Popup = System.Windows.Controls.Primitives.Popup;
#endregion

namespace Alrinor.Sprout.Windows.Controls.Flyout
{
    /// <summary>
    ///   Required adorner implementation for visualizing the flyout control.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Reviewed. Suppression is OK here.")]
    public class FlyoutAdorner : Adorner
    {
        #region Constructor

        /// <summary>
        ///   Initializes a new instance of the <see cref="FlyoutAdorner"/> class.
        /// </summary>
        /// <param name="adornedElement">The element the flyout is shown for.</param>
        public FlyoutAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            // Top-left alignment keeps the content at its desired size instead of stretching to
            // fill the Dimmer.
            ContentPresenter = new ContentPresenter
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top
            };

            // A transparent background, not a null one, makes the Dimmer hit-testable across its
            // area, which is what can block input to the window behind it.
            Dimmer = new Border
            {
                Background = new SolidColorBrush(Colors.Transparent),
                Child = ContentPresenter
            };

            // The Dimmer must be added as both visual and logical child, matching
            // VisualChildrenCount, GetVisualChild and LogicalChildren; the logical link lets the
            // content inherit resources and properties.
            AddVisualChild(Dimmer);
            AddLogicalChild(Dimmer);
        }

        #endregion

        #region Properties

        #region Content

        /// <summary>
        ///   Gets or sets the content.
        /// </summary>
        public object Content
        {
            get
            {
                return ContentPresenter.Content;
            }
            set
            {
                ContentPresenter.Content = value;
            }
        }

        #endregion

        #region IsModal

        /// <summary>
        ///   Gets or sets the is modal.
        /// </summary>
        public bool IsModal { get; set; }

        #endregion

        #region Left

        /// <summary>
        ///   Gets or sets the left.
        /// </summary>
        /// <value>The left.</value>
        public double Left { get; set; }

        #endregion

        #region Top

        /// <summary>
        ///   Gets or sets the top.
        /// </summary>
        /// <value>The top.</value>
        public double Top { get; set; }

        #endregion

        #region ContentPresenter

        /// <summary>
        ///   Gets the content presenter.
        /// </summary>
        protected internal ContentPresenter ContentPresenter { get; private set; }

        #endregion

        #region Dimmer

        /// <summary>
        ///   Gets (protected) Dimmer
        /// </summary>
        protected internal Border Dimmer { get; private set; }

        #endregion

        #region LogicalChildren

        /// <summary>
        ///   Gets the logical child elements of the host node.
        /// </summary>
        protected override IEnumerator LogicalChildren { get { return new object[] { Dimmer }.GetEnumerator(); } }

        #endregion

        #region VisualChildrenCount

        /// <summary>
        ///   Gets the number of visual child elements of the host node.
        /// </summary>
        protected override int VisualChildrenCount { get { return Dimmer != null ? 1 : 0; } }

        #endregion

        #endregion

        #region GetDesiredTransform

        /// <summary>
        ///   Gets the desired transformation of the Flyout control if it's a modal window - because the adorner layer overlaps the entire window.
        /// </summary>
        /// <param name="transform">The transformation that should be taken in account.</param>
        /// <returns>The combined Transform required for flyout adorner to overlap the host element.</returns>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            // The incoming transform is kept and a popup offset is put in front of it, so the
            // popup shift is applied before the layer's own transform.
            var result = new GeneralTransformGroup();
            if (transform != null)
                result.Children.Add(transform);
            // Walks up the visual tree; only the first Popup ancestor found counts, and the walk
            // stops there while the Dimmer child exists.
            var p = VisualTreeHelper.GetParent(this);
            while (p != null)
            {
                if (p is Popup)
                {
                    var child = VisualTreeHelper.GetChild(this, 0) as FrameworkElement;
                    if (child != null)
                    {
                        // Subtracting the popup's HorizontalOffset and VerticalOffset cancels the
                        // shift the popup adds, e.g. offsets of 20 and 30 give a translation of
                        // -20, -30.
                        result.Children.Insert(0, new TranslateTransform(-((Popup)p).HorizontalOffset, -((Popup)p).VerticalOffset));
                        break;
                    }
                }

                p = VisualTreeHelper.GetParent(p);
            }

            return result;
        }

        #endregion

        #region ArrangeOverride

        /// <summary>
        ///   Implements any custom measuring behavior for the adorner.
        /// </summary>
        /// <param name="finalSize">The final size to use.</param>
        /// <returns>The measured size.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            var fe = AdornedElement as FrameworkElement;
            // A missing host or one with zero width or height counts as collapsed, so the flyout
            // is hidden and no child is arranged.
            if (fe == null || fe.RenderSize.Width == 0 || fe.RenderSize.Height == 0)
            {
                // host is collapsed so don't show the flyout
                ContentPresenter.RenderTransform = new TranslateTransform(-10000, -10000);
                return finalSize;
            }

            // Replaces any off-screen shift left from a pass while the host was collapsed with the
            // chosen Left and Top position.
            ContentPresenter.RenderTransform = new TranslateTransform(Left, Top);

            var child = VisualTreeHelper.GetChild(this, 0) as FrameworkElement;
            if (child != null)
            {
                // The Dimmer fills the whole size given to the layer, so a modal background can
                // cover everything the layer spans.
                child.Arrange(new Rect(finalSize));
            }

            return finalSize;
        }

        #endregion

        #region GetVisualChild

        /// <summary>
        ///   Returns a specified child element of the visual host node.
        /// </summary>
        /// <param name="index">Index of the requested visual child element.</param>
        /// <returns>Returns the child element of a visual host element.</returns>
        protected override Visual GetVisualChild(int index)
        {
            // Index 0 is the only valid visual child; any other index yields null.
            return index == 0 ? Dimmer : null;
        }

        #endregion

        #region MeasureOverride

        /// <summary>
        ///   Measures the child elements of a System.Windows.Documents.Adorner in anticipation of arranging them during the System.Windows.Documents.Adorner.ArrangeOverride(System.Windows.Size) pass.
        /// </summary>
        /// <param name="constraint">
        ///   An upper limit System.Windows.Size that should not be exceeded.
        /// </param>
        /// <returns>
        ///   A System.Windows.Size that represents the size that is required to arrange child content.
        /// </returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // Measures the Dimmer against the full constraint and claims that whole constraint, so
            // the layer takes all the space it is offered regardless of content size.
            var child = VisualTreeHelper.GetChild(this, 0) as FrameworkElement;
            if (child != null)
                child.Measure(constraint);
            return constraint;
        }

        #endregion
    }
}
