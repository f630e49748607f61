namespace Alrinor.Sprout.Windows.Components.Infrastructure.Controls
{
    using System.Windows;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;

    internal partial class ChainageIndicatorControl
    {
        /// <summary>
        /// Takes the alignment the context edits (an alignment, or the centerline of a road) and spans the bar over its stations.
        /// Without one the layout is reset.
        /// </summary>
        private void ReadFromContext()
        {
            this.SetPositionUnits();

            var entity = this.infrastructureContext?.NewEntity;
            this.alignment = entity as IAlignment ?? (entity as IRoad)?.Centerline;
            this.horizontalAlignment = this.alignment?.Horizontal;
            if (this.horizontalAlignment == null)
            {
                if (this.postionMarker != null)
                {
                    this.ResetLayout();
                }
                else
                {
                    this.alignmentLength = 0;
                }

                return;
            }

            this.alignmentStart = this.alignment.StartDistanceAlong;
            this.alignmentLength = GetLength(this.horizontalAlignment);
            this.Visibility = Visibility.Visible;
            this.SetMarker();
        }
    }
}
