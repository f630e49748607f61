/*
 * Holds the settings for a point-cloud selection highlight and copies them onto an effect, passing
 * range geometry only for the two range kinds.
 */
using System;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
    public sealed class PointCloudHighlighting
    {
        public SharpDX.Vector4 Color
        {
            get;
            set;
        }

        public SharpDX.Vector2 Max
        {
            get;
            set;
        }

        public SharpDX.Vector2 Min
        {
            get;
            set;
        }

        public const int MaxSelectionPolygonLength = 32;
        public SharpDX.Vector2[] Polygon
        {
            get;
            set;
        }

        public SelectionKind SelectionKind
        {
            get;
            set;
        }

        public SharpDX.Matrix WorldViewProj
        {
            get;
            set;
        }

        /// <summary>
        /// Uses the selectionKind argument, not the SelectionKind property; for kinds other than
        /// IncludeRange or ExcludeRange the effect keeps its earlier matrix, bounds and polygon.
        /// </summary>
        public void SetEffectParameters(IXnaEffectSelection effect, SelectionKind selectionKind)
        {
            // Checked before any write, so a null effect leaves nothing half-set.
            if (effect == null)
                throw new ArgumentNullException(nameof(effect));

            effect.SelectionKind = selectionKind;
            effect.SelectionColor = Color;

            if (selectionKind == SelectionKind.IncludeRange ||
                selectionKind == SelectionKind.ExcludeRange)
            {
                effect.SelectionWorldViewProj = WorldViewProj;
                effect.SelectionMin = Min;
                effect.SelectionMax = Max;
                effect.SelectionPolygon = Polygon;
            }
        }
    }
}
