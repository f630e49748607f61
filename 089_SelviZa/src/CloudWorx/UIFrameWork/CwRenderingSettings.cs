/*
 * Holds one view's rendering options (background colour, point size, dynamic mode, points-only)
 * with value semantics: Clone builds a default instance and overwrites all four fields through
 * CopyFrom, and Equals compares all four. A new instance starts with a black background, point
 * size 1 and both flags false.
 */
using System;
using System.Drawing;

namespace SelviZa.CloudWorx.UIFramework
{
    public class CwRenderingSettings : ICloneable
    {
        private Color _BackgroundColor;
        private float _PointSize;
        private bool _DynamicMode; 
        private bool _PointsOnly; 

        public Color BackgroundColor
        {
            get { return _BackgroundColor; }
            set { _BackgroundColor = value; }
        }

        public float PointSize
        {
            get { return _PointSize; }
            set { _PointSize = value; }
        }

        public bool DynamicMode
        {
            get { return _DynamicMode; }
            set { _DynamicMode = value; }
        }

        public bool PointsOnly
        {
            get { return _PointsOnly; }
            set { _PointsOnly = value; }
        }

        public CwRenderingSettings()
        {
            _BackgroundColor = Color.Black;
            _PointSize = 1;
        }
        public object Clone()
        {
            CwRenderingSettings clone = new CwRenderingSettings();
            clone.CopyFrom(this);
            return clone;
        }
        public void CopyFrom(CwRenderingSettings settings)
        {
            // A null source leaves this instance unchanged instead of throwing.
            if (settings == null)
                return;
            _BackgroundColor = settings._BackgroundColor;
            _DynamicMode = settings._DynamicMode;
            _PointSize = settings._PointSize;
            _PointsOnly = settings._PointsOnly;
        }

        #region Equality Members

        public override int GetHashCode()
        {
            // Only colour and point size feed the hash, so settings differing only in the two
            // flags collide yet still compare unequal; equal settings always share these two
            // fields, so they hash alike.
            return _BackgroundColor.GetHashCode() ^ _PointSize.GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            // A null or non-settings object becomes null through the cast, so the comparison
            // returns false.
            return Equals(obj as CwRenderingSettings);
        }

        public bool Equals(CwRenderingSettings other)
        {
            if (other == null)
                return false;

            // Point size is compared by exact float equality, so 1.0f and 1.0000001f count as
            // different.
            if ((other._BackgroundColor != _BackgroundColor) || (other._DynamicMode != _DynamicMode) ||
                (other._PointSize != _PointSize) || (other._PointsOnly != _PointsOnly))
                return false;

            return true;
        }

        #endregion
    }
}
