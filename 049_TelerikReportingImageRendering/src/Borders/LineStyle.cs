/*
 * A mutable holder for one edge's width, border type and color. The parameterless constructor
 * leaves the width at 0 and the type and color at their default values.
 */
using System;
using Telerik.Reporting.Drawing;
using System.Drawing;

namespace Telerik.Reporting.ImageRendering.Borders
{
    internal class LineStyle
    {
        float width;
        BorderType type;
        Color color;

        public LineStyle()
        {
        }

        public LineStyle(float width, BorderType type, Color color)
        {
            this.width = width;
            this.type = type;
            this.color = color;
        }

        public float Width
        {
            get { return width; }
            set { width = value; }
        }

        public BorderType Type
        {
            get { return type; }
            set { type = value; }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }
    }
}
