using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Model.Windows.App
{
    /// <summary>
    /// What a technical point's label shows and where: its point id, placed up and to the right of
    /// the point.
    /// </summary>
    public sealed class PointTextParameters
    {
        /// <summary>The label's lines.</summary>
        public IList<string> Text { get; private set; }

        /// <summary>The corner of the label that sits at the point, in label units (0 left/bottom, 1 right/top).</summary>
        public Vector2D Anchor { get; private set; }

        /// <summary>The label's distance from its anchor, in screen units.</summary>
        public Vector2D Offset { get; private set; }

        /// <summary>
        /// The label of the point; null without a point. A point without an id gets no lines.
        /// </summary>
        public static PointTextParameters GetPointTextParameters(ITechnicalPoint technicalPoint)
        {
            if (technicalPoint == null)
            {
                return null;
            }

            var pointId = technicalPoint.AbstractPoint?.PointId;
            return new PointTextParameters
            {
                Text = string.IsNullOrEmpty(pointId) ? new List<string>() : new List<string> { pointId },
                Anchor = new Vector2D(0.0, 0.0),
                Offset = new Vector2D(6.0, 6.0)
            };
        }
    }
}
