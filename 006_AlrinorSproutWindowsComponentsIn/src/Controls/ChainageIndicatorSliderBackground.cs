/*
 * Draws the track behind a chainage slider: a neutral band, then coloured spans between
 * consecutive cross sections of a road along its centreline, each with a thin vertical line at its
 * start. OnRender maps each cross section's distance along the alignment to an x pixel in
 * proportion to the control's width. It records those positions, each with an object reference
 * back into the road's cross section list, in CrossSectionPostions. Colour property changes
 * rebuild frozen pens, and the assignment line pen is built lazily so its width can follow the
 * display's DPI. Changes to Alignment and Road request a redraw.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Controls
{
    [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1208:SystemUsingDirectivesMustBeOrderedAlphabeticallyByNamespace", Justification = "Reviewed. Suppression is OK here.")]
    internal class ChainageIndicatorSliderBackground : Control
    {
        /// <summary>
        /// Every registration passes a change callback; the colour callbacks rebuild pens, and the
        /// Alignment and Road callbacks request a redraw.
        /// </summary>
        public static readonly DependencyProperty AlignmentProperty = DependencyProperty.Register("Alignment", typeof(IAlignment), typeof(ChainageIndicatorSliderBackground), new FrameworkPropertyMetadata(OnAlignmentChanged));
        public static readonly DependencyProperty RoadProperty = DependencyProperty.Register("Road", typeof(IRoad), typeof(ChainageIndicatorSliderBackground), new FrameworkPropertyMetadata(OnRoadChanged));
        public static readonly DependencyProperty ContinuityColorProperty = DependencyProperty.Register("ContinuityColor", typeof(Brush), typeof(ChainageIndicatorSliderBackground), new FrameworkPropertyMetadata(OnContinuityColorChanged));
        public static readonly DependencyProperty TransitionColorProperty = DependencyProperty.Register("TransitionColor", typeof(Brush), typeof(ChainageIndicatorSliderBackground), new FrameworkPropertyMetadata(TransitionColorChanged));
        public static readonly DependencyProperty AssignmentColorProperty = DependencyProperty.Register("AssignmentColor", typeof(Brush), typeof(ChainageIndicatorSliderBackground), new FrameworkPropertyMetadata(OnAssignmentColorChanged));
        public static readonly DependencyProperty BrokenAssignmentColorProperty = DependencyProperty.Register("BrokenAssignmentColor", typeof(Brush), typeof(ChainageIndicatorSliderBackground), new FrameworkPropertyMetadata(OnBrokenAssignmentColorChanged));
        public static readonly DependencyProperty BrokenTransitionColorProperty = DependencyProperty.Register("BrokenTransitionColor", typeof(Brush), typeof(ChainageIndicatorSliderBackground), new FrameworkPropertyMetadata(OnBrokenTransitionColorChanged));
        /// <summary>
        /// Wrapped in Lazy so the pen, and with it the DPI lookup for its width, is only created on
        /// the first draw that needs it; OnAssignmentColorChanged replaces the Lazy so the next
        /// draw builds a pen with the new brush.
        /// </summary>
        private Lazy<Pen> assignmentPen;
        private Pen brokenAssignmentColor;
        private Pen brokenTransitionPen;
        private Pen continuityPen;
        private Pen transitionPen;
        /// <summary>
        /// Filled anew on each render that has an alignment: one entry per cross section whose line
        /// was drawn, holding its distance along and its x pixel.
        /// </summary>
        private readonly List<CrossSectionPostionInfo> crossSectionPositions;

        public ChainageIndicatorSliderBackground()
        {
            crossSectionPositions = new List<CrossSectionPostionInfo>();

            // create some brushes which will be used to draw the cross section helper markers
            continuityPen = new Pen(ContinuityColor, 1);
            // Freezing makes the pen immutable, so it can be reused across renders; a colour
            // change builds a new pen instead of changing this one.
            continuityPen.Freeze();
            transitionPen = new Pen(TransitionColor, 1);
            transitionPen.Freeze();

            // when this control is created the color is not set (we have no standard or design resource which we can use)
            // so we have to create the pen lazily
            assignmentPen = new Lazy<Pen>(CreateAssigmentColorPen);
        }

        public IAlignment Alignment
        {
            get { return (IAlignment)GetValue(AlignmentProperty); }
            set { SetValue(AlignmentProperty, value); }
        }

        public Brush AssignmentColor
        {
            get { return (Brush)GetValue(AssignmentColorProperty); }
            set { SetValue(AssignmentColorProperty, value); }
        }

        public Brush BrokenAssignmentColor
        {
            get { return (Brush)GetValue(BrokenAssignmentColorProperty); }
            set { SetValue(BrokenAssignmentColorProperty, value); }
        }

        public Brush BrokenTransitionColor
        {
            get { return (Brush)GetValue(BrokenTransitionColorProperty); }
            set { SetValue(BrokenTransitionColorProperty, value); }
        }

        /// <summary>
        ///     Continuity color
        /// </summary>
        public Brush ContinuityColor
        {
            get { return (Brush)GetValue(ContinuityColorProperty); }
            set { SetValue(ContinuityColorProperty, value); }
        }

        public IRoad Road
        {
            get { return (IRoad)GetValue(RoadProperty); }
            set { SetValue(RoadProperty, value); }
        }

        /// <summary>
        ///     Transition color
        /// </summary>
        public Brush TransitionColor
        {
            get { return (Brush)GetValue(TransitionColorProperty); }
            set { SetValue(TransitionColorProperty, value); }
        }

        /// <summary>
        /// Exposes the live list itself, so its contents match the last render that had an
        /// alignment.
        /// </summary>
        internal List<CrossSectionPostionInfo> CrossSectionPostions
        {
            get { return crossSectionPositions; }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // get alignment and road
            var road = Road;
            // The road's centreline takes priority; the Alignment property is only used when there
            // is no road or the road has no centreline.
            IAlignment alignment = (road != null ? road.Centerline : null) ?? Alignment;

            // draw background
            drawingContext.DrawRectangle(Brushes.Transparent, new Pen(Brushes.White, 0), new Rect(new Point(0, 0), new Point(ActualWidth, ActualHeight)));
            // The band covers 20% to 80% of the height, so with a height of 50 it spans y 10 to
            // 40. The rectangle above it covers the full area with a transparent brush.
            drawingContext.DrawRectangle(Background, new Pen(Brushes.White, 0), new Rect(new Point(0, ActualHeight * .2), new Point(ActualWidth, ActualHeight * .8)));

            // Without an alignment only the background is drawn, and CrossSectionPostions keeps
            // the entries from the previous render.
            if (alignment == null)
            {
                return;
            }

            CrossSectionPostions.Clear();

            double startDistanceAlong = alignment.StartDistanceAlong;

            // get the total length of the assignment in meters
            double length = ChainageIndicatorControl.GetLength(alignment.Horizontal);
            // Without a road there are no cross sections, so only the background is drawn.
            if (road != null)
            {
                // Keyed by object identity, so the lookups below find the exact cross section
                // instance, not an equal one.
                var crossSectionToAssignmentMap = new IdentityDictionary<ICrossSection, IObjectReference>();

                for (int i = 0; i < road.CrossSections.Count; i++)
                {
                    ICrossSection css = road.CrossSections[i];

                    // check whether it is a virtual cross section, which does not reference any actual assignment:
                    if (css == null)
                    {
                        continue;
                    }

                    // The copy is needed because a for loop has one variable i shared by every
                    // lambda; without it every reference would read the index left after the loop
                    // ends.
                    int index = i;
                    // Requires the road to be the concrete Road type, because the cast fails for
                    // any other IRoad implementation.
                    crossSectionToAssignmentMap.Add(
                        css,
                        ObjectReference.Create((Road)road, (Road road2) => road2.CrossSections[index]));
                }

                // Sorting by DistanceAlong makes each pair of neighbours in this list a span along
                // the alignment, whatever the order in road.CrossSections.
                List<ICrossSection> crossSections = (from cs in road.CrossSections where cs != null orderby cs.DistanceAlong select cs).ToList();

                if (crossSections.Count > 0)
                {
                    IObjectReference crossSectionReference;

                    // cross sections will be painted up to the cross section which is before the end of the assignment
                    for (int c = 0; c < crossSections.Count - 1; c++)
                    {
                        // Visits every cross section except the last, each paired with the next
                        // one in distance order; the last one is handled after the loop.
                        ICrossSection currentCrossSection = crossSections[c];

                        ICrossSection nextCrossSection = crossSections.Skip(c + 1).FirstOrDefault(css => css != null);
                        if (currentCrossSection == null || nextCrossSection == null)
                        {   // don't break... there may be a cross section at a bigger index...
                            continue;
                        }

                        // A cross section without stringline continuity gets no span, no line and
                        // no position entry; the next one is tried as a new start.
                        if (!currentCrossSection.StringlineContinuity)
                        {
                            continue;
                        }

                        // Chooses between the continuity and the transition colours for the span
                        // up to the next cross section.
                        bool isContinuity = Assembly.AreContinuous(currentCrossSection, nextCrossSection);

                        // Offsets are taken from the alignment's start, so a cross section at the
                        // start maps to x 0.
                        double startOfMarker = currentCrossSection.DistanceAlong - startDistanceAlong;
                        double endOfMarker = nextCrossSection.DistanceAlong - startDistanceAlong;

                        Brush color = isContinuity ? ContinuityColor : TransitionColor;
                        Pen pen = isContinuity ? continuityPen : transitionPen;

                        // Example: with the start at 1000, a length of 500, a width of 400 and a
                        // cross section at 1250, the offset is 250 and the pixel is 250 / 500 *
                        // 400 = 200.
                        double startInPixels = (startOfMarker / length) * ActualWidth;
                        double endInPixels = (endOfMarker / length) * ActualWidth;

                        // The span is filled with the brush and outlined with the matching pen, in
                        // the same 20% to 80% band as the background.
                        drawingContext.DrawRectangle(color, pen, new Rect(new Point(startInPixels, ActualHeight * .2), new Point(endInPixels, ActualHeight * .8)));

                        // draw the assignment line
                        DrawAssignmentLine(drawingContext, startInPixels);

                        // Only cross sections found in the map get a position entry, but the span
                        // and the line above are drawn either way.
                        if (crossSectionToAssignmentMap.TryGetValue(currentCrossSection, out crossSectionReference))
                        {   // ignore references to deleted cross sections...
                            CrossSectionPostions.Add(new CrossSectionPostionInfo(crossSectionReference, currentCrossSection.DistanceAlong, startInPixels));
                        }
                    }

                    // The last cross section gets a line and a position entry regardless of its
                    // StringlineContinuity flag, but no span, since nothing follows it.
                    ICrossSection lastCrossSection = crossSections.LastOrDefault();
                    if (lastCrossSection != null && crossSectionToAssignmentMap.TryGetValue(lastCrossSection, out crossSectionReference))
                    {
                        double center = ((lastCrossSection.DistanceAlong - startDistanceAlong) / length) * ActualWidth;
                        CrossSectionPostions.Add(new CrossSectionPostionInfo(crossSectionReference, lastCrossSection.DistanceAlong, center));

                        // draw the assignment line
                        DrawAssignmentLine(drawingContext, center);
                    }
                }
            }
        }

        private static void OnAlignmentChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            ((ChainageIndicatorSliderBackground)d).OnAlignmentChanged(e);
        }

        private static void OnAssignmentColorChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            ((ChainageIndicatorSliderBackground)d).OnAssignmentColorChanged(e);
        }

        private static void OnBrokenAssignmentColorChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            ((ChainageIndicatorSliderBackground)d).OnBrokenAssignmentColorChanged(e);
        }

        private static void OnBrokenTransitionColorChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            ((ChainageIndicatorSliderBackground)d).OnBrokenTransitionColorChanged(e);
        }

        private static void OnContinuityColorChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            ((ChainageIndicatorSliderBackground)d).OnContinuityColorChanged(e);
        }

        private static void OnRoadChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            ((ChainageIndicatorSliderBackground)d).OnRoadChanged(e);
        }

        private static void TransitionColorChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            ((ChainageIndicatorSliderBackground)d).TransitionColorChanged(e);
        }

        /// <summary>
        /// The width comes from GetAssigmentPenWidth at the moment the Lazy is first read, so the
        /// DPI in effect at that first draw is kept until the colour changes.
        /// </summary>
        private Pen CreateAssigmentColorPen()
        {
            var assigmentColorPen = new Pen(AssignmentColor, GetAssigmentPenWidth());
            assigmentColorPen.Freeze();

            return assigmentColorPen;
        }

        /// <summary>
        /// Draws a rectangle with the pen thickness as its width, centred on x and spanning 10% to
        /// 90% of the height, so the line reaches past the 20% to 80% band.
        /// </summary>
        private void DrawAssignmentLine(DrawingContext drawingContext, double x)
        {
            Pen pen = assignmentPen.Value;
            double halfPenWidth = pen.Thickness / 2;
            Rect rect = new Rect(new Point(x - halfPenWidth, ActualHeight * .1), new Point(x + halfPenWidth, ActualHeight * .9));

            // Guidelines make the renderer snap the rectangle's edges to device pixels, so the
            // thin line stays sharp instead of being spread over two blurred pixels.
            var guidelines = new GuidelineSet();
            guidelines.GuidelinesX.Add(rect.Left + halfPenWidth);
            guidelines.GuidelinesX.Add(rect.Right + halfPenWidth);
            guidelines.GuidelinesY.Add(rect.Top + halfPenWidth);
            guidelines.GuidelinesY.Add(rect.Bottom + halfPenWidth);

            // The guideline set stays pushed on the drawing context after this method returns.
            drawingContext.PushGuidelineSet(guidelines);
            drawingContext.DrawRectangle(null, pen, rect);
        }

        private double GetAssigmentPenWidth()
        {
            // A presentation source only exists once the control is connected to a window; until
            // then the fallback width below is used.
            PresentationSource pres = PresentationSource.FromVisual(this);

            if (pres != null && pres.CompositionTarget != null)
            {
                // on higher DPI settings etc. the assignment pen (1 point wide) is drawn in 2 or 3 pixels 
                // so the pen thickness is scaled to be 1 physical pixel wide
                Matrix transFormToDevice = pres.CompositionTarget.TransformToDevice;
                // M11 is the horizontal scale from device-independent units to pixels. At 150%
                // scaling it is 1.5, giving a thickness of about 0.667 units, which is one
                // physical pixel.
                return 1.0 / transFormToDevice.M11;
            }

            // Without a presentation source, one device-independent unit is used.
            return 1;
        }

        private void OnAlignmentChanged(DependencyPropertyChangedEventArgs e)
        {
            var alignment = (IAlignment)e.NewValue;

            bool changed = true;
            if (Road != null)
            {
                // An alignment equal to the road's own centreline keeps the road, because OnRender
                // would draw the same alignment anyway.
                changed = !object.Equals(Road.Centerline, alignment);
            }

            if (changed)
            {
                // Any other alignment clears Road, so that OnRender falls back to the Alignment
                // property. A redraw is requested here as well, because clearing a Road that is
                // already unset raises no OnRoadChanged.
                ClearValue(RoadProperty);
                InvalidateVisual();
            }
            else
            {
                InvalidateVisual();
            }
        }

        private void OnAssignmentColorChanged(DependencyPropertyChangedEventArgs e)
        {
            // Builds a new Lazy instead of a pen, so the new colour takes effect on the next draw
            // that needs the pen.
            assignmentPen = new Lazy<Pen>(CreateAssigmentColorPen);
        }

        private void OnBrokenAssignmentColorChanged(DependencyPropertyChangedEventArgs e)
        {
            // A value of 1 is a thickness in device-independent units, unlike the DPI-scaled
            // assignment pen.
            brokenAssignmentColor = new Pen(BrokenAssignmentColor, 1);
            brokenAssignmentColor.Freeze();
        }

        private void OnBrokenTransitionColorChanged(DependencyPropertyChangedEventArgs e)
        {
            brokenTransitionPen = new Pen(BrokenTransitionColor, 1);
            brokenTransitionPen.Freeze();
        }

        private void OnContinuityColorChanged(DependencyPropertyChangedEventArgs e)
        {
            // The new pen is used from the next render onward; this handler itself requests no
            // redraw.
            continuityPen = new Pen(ContinuityColor, 1);
            continuityPen.Freeze();
        }

        private void OnRoadChanged(DependencyPropertyChangedEventArgs e)
        {
            // The road's centreline and cross sections drive the whole drawing, so any change to
            // Road triggers a full redraw.
            InvalidateVisual();
        }

        private void TransitionColorChanged(DependencyPropertyChangedEventArgs e)
        {
            transitionPen = new Pen(TransitionColor, 1);
            transitionPen.Freeze();
        }
    }
}
