namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    using System.Windows.Shapes;

    /// <summary>
    /// Timeline item control that shows an interval or track as a colored icon.
    /// </summary>
    public sealed class TimeLineIconControl : TimeLineItemControl
    {
        /// <summary>
        /// Main icon.
        /// </summary>
        private Rectangle rectangle;

        /// <summary>
        /// Applies the template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The cast throws if the template's "phMain" part is not a Rectangle; a missing part
            // gives null and leaves the control uncoloured.
            this.rectangle = (Rectangle)this.GetTemplateChild("phMain");
            this.RefreshColorMarker();
        }

        /// <summary>
        /// Refreshes the color marker.
        /// </summary>
        protected override void RefreshColorMarker()
        {
            // The marker can be refreshed before the template is applied, when there is no
            // rectangle yet.
            if (this.rectangle == null)
            {
                return;
            }

            // A data context that is not an interval or track view model clears the fill.
            this.rectangle.Fill = (this.DataContext as IIntervalOrTrackViewModel)?.GetBrush();
        }
    }
}
