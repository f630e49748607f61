using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model.Windows.App;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// The label of a technical point: its lines as one text at the point, with the placement and
    /// collision handling the renderer reads.
    /// </summary>
    public sealed class PointText : Text
    {
        public PointText(IList<string> lines, IPoint3 position, Vector2D anchor, Vector2D offset, int priority,
            LabelCollisionDetection collisionDetection, Vector2D leaderLineAnchor, int leaderLineCount)
            : base(string.Join(Environment.NewLine, lines), position, offset)
        {
            Lines = lines;
            Anchor = anchor;
            Priority = priority;
            CollisionDetection = collisionDetection;
            LeaderLineAnchor = leaderLineAnchor;
            LeaderLineCount = leaderLineCount;
        }

        public IList<string> Lines { get; }

        /// <summary>The corner of the label that sits at the point (0 left/bottom, 1 right/top).</summary>
        public Vector2D Anchor { get; }

        /// <summary>Labels of higher priority win a collision.</summary>
        public int Priority { get; }

        public LabelCollisionDetection CollisionDetection { get; }

        /// <summary>Where a leader line leaves a moved label.</summary>
        public Vector2D LeaderLineAnchor { get; }

        /// <summary>How many leader lines a label may have.</summary>
        public int LeaderLineCount { get; }
    }
}
