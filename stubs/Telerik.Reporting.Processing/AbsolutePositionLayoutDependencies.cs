// Stand-in for the reporting engine's dependencies between absolutely placed items
// (Telerik.Reporting.Processing.AbsolutePositionLayoutDependencies): orders the children by top
// and by left, and lists for each child the children wholly above it (overlapping it horizontally)
// and wholly to its left (overlapping it vertically), with the space between them.
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Processing
{
    internal class AbsolutePositionLayoutDependencies : IAbsolutePositionLayoutDependencies
    {
        public AbsolutePositionLayoutDependencies(IList<LayoutElement> children)
        {
            int count = children.Count;
            var m = children.Select(c => c.Measurements).ToArray();
            this.ItemsVertIndex = Enumerable.Range(0, count).OrderBy(i => m[i].Top).ThenBy(i => i).ToArray();
            this.ItemsHorzIndex = Enumerable.Range(0, count).OrderBy(i => m[i].Left).ThenBy(i => i).ToArray();
            this.ItemsAbove = new IList<int>[count];
            this.ItemsLeft = new IList<int>[count];
            this.MinSpacesAbove = new double[count];
            this.MinSpacesLeft = new double[count];
            for (int i = 0; i < count; i++)
            {
                var above = new List<int>();
                var left = new List<int>();
                for (int j = 0; j < count; j++)
                {
                    if (j == i)
                    {
                        continue;
                    }
                    if (RoundedFloat.LessOrEqual(m[j].Bottom, m[i].Top)
                        && RoundedFloat.LessThan(m[j].Left, m[i].Right) && RoundedFloat.LessThan(m[i].Left, m[j].Right))
                    {
                        above.Add(j);
                    }
                    if (RoundedFloat.LessOrEqual(m[j].Right, m[i].Left)
                        && RoundedFloat.LessThan(m[j].Top, m[i].Bottom) && RoundedFloat.LessThan(m[i].Top, m[j].Bottom))
                    {
                        left.Add(j);
                    }
                }
                this.ItemsAbove[i] = above;
                this.ItemsLeft[i] = left;
                this.MinSpacesAbove[i] = above.Count == 0 ? 0 : m[i].Top - above.Max(j => m[j].Bottom);
                this.MinSpacesLeft[i] = left.Count == 0 ? 0 : m[i].Left - left.Max(j => m[j].Right);
            }
        }

        public int[] ItemsVertIndex { get; private set; }

        public int[] ItemsHorzIndex { get; private set; }

        public IList<int>[] ItemsAbove { get; private set; }

        public IList<int>[] ItemsLeft { get; private set; }

        public double[] MinSpacesAbove { get; private set; }

        public double[] MinSpacesLeft { get; private set; }
    }
}
