/*
 * Builds a tree of PrjProperty nodes from a projection string written as nested KEYWORD[...]
 * groups. CreatePropertySet scans the string bracket by bracket, keeping a stack of open '['
 * positions and a map from each open position to the child nodes already closed inside it. When a
 * ']' closes a group, FromPrjString turns the inner text into a node whose Id is the keyword
 * before the '[' and whose Values are its own comma-separated items. Each closed node is attached
 * to its enclosing group, and groups closing at the outermost level are returned.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Data.ShapeFile.Prj
{
    [DebuggerDisplay("{Id} : {Name}")]
    internal sealed class PrjProperty
    {
        private string id;
        private string name;
        private readonly IList<PrjProperty> propertySet;
        private readonly IList<string> values;

        public PrjProperty()
        {
            propertySet = new List<PrjProperty>();
            values = new List<string>();
        }

        public string Id
        {
            get => id;
            set => id = value;
        }

        public string Name
        {
            get => name;
            set => name = value;
        }

        public IList<PrjProperty> PropertySet => propertySet;

        public IList<string> Values => values;

        /// <summary>
        /// Returns null for null or empty input, and an empty list when no bracket appears after
        /// the first character.
        /// </summary>
        public static IReadOnlyList<PrjProperty> CreatePropertySet(string prjString)
        {
            if (string.IsNullOrEmpty(prjString))
                return null;

            var propertySet = new List<PrjProperty>();
            // Keys are positions of currently open '[' characters; each value collects the nodes
            // already closed directly inside that group.
            var map = new Dictionary<int, IList<PrjProperty>>();
            var separators = new[] { '[', ']' };

            // Stack of open '[' positions, innermost last.
            var indexList = new List<int>();

            int index = 0;
            while (true)
            {
                // The search starts one past the previous hit, so the first character is never
                // examined; the loop ends when no bracket remains.
                if ((index = prjString.IndexOfAny(separators, index + 1)) < 0)
                    break;

                if (prjString.Substring(index, 1).Equals("]"))
                {
                    // A ']' with no open '[' ends the scan and returns what has been collected so
                    // far.
                    if (indexList.Count == 0)
                        break;

                    PrjProperty property;
                    // With one open group the parent index points at that group itself, so its map
                    // entry holds the node's own children; otherwise it points one below the top.
                    // For A[x,B[y]], when B closes, both are open, parentIndex is 0 and B joins
                    // A's list.
                    int parentIndex = indexList.Count == 1 ? indexList.Count - 1 : indexList.Count - 2;
                    property = FromPrjString(prjString, indexList[indexList.Count - 1] + 1, index);
                    if (map.TryGetValue(indexList[parentIndex], out IList<PrjProperty> subPropSet))
                    {
                        // An outermost group takes every child gathered under its position and
                        // becomes a result entry.
                        if (indexList.Count == 1)
                        {
                            subPropSet.ForEach(p => property.PropertySet.AddIfNotNull(p));

                            propertySet.Add(property);
                        }
                        else
                        {
                            // A nested group joins its parent's list and then takes its own
                            // children, which closed before it.
                            subPropSet.Add(property);

                            if (map.ContainsKey(indexList[indexList.Count - 1]))
                            {
                                map[indexList[indexList.Count - 1]].ForEach(p => property.PropertySet.AddIfNotNull(p));
                            }
                        }

                        map.Remove(indexList[indexList.Count - 1]);
                    }

                    indexList.RemoveAt(indexList.Count - 1);
                }
                else
                {
                    // An opening bracket is pushed and gets an empty child list.
                    indexList.Add(index);
                    map.Add(index, new List<PrjProperty>());
                }
            }

            return propertySet;
        }

        /// <summary>
        /// start is the first character after '[' and end is the ']' position, so the substring is
        /// the group's inner text.
        /// </summary>
        private static PrjProperty FromPrjString(object prjString, int start, int end)
        {
            return FromPrjString(GetPropertyId(prjString, start), ((string)prjString).Substring(start, end - start));
        }

        private static PrjProperty FromPrjString(object id, object prjString)
        {
            if (string.IsNullOrEmpty((string)prjString))
                return null;

            var prj = new PrjProperty { Id = (string)id };

            int position;
            // When the inner text contains a nested group, it is cut at the last comma before the
            // first nested '[', so only this group's own leading items are parsed: "a,B[c]"
            // becomes "a".
            if ((position = ((string)prjString).IndexOf('[')) > 0)
            {
                position = ((string)prjString).Substring(0, position).LastIndexOf(',');
                if (position > 0)
                    prjString = ((string)prjString).Substring(0, position);
            }

            using (var p = ((string)prjString).Split(',').Select(v => v.Trim()).GetEnumerator())
            {
                string currentValue;
                while (p.MoveNext())
                {
                    currentValue = p.Current;
                    if (string.IsNullOrEmpty(currentValue))
                        continue;

                    // A token wrapped in square brackets sets Name with the brackets removed;
                    // every other nonempty trimmed token is kept as a value, in order.
                    if (currentValue.StartsWith("[") && currentValue.EndsWith("]"))
                    {
                        prj.Name = currentValue.Substring(1, currentValue.Length - 2);
                        continue;
                    }

                    prj.Values.Add(currentValue);
                }
            }

            return prj;
        }

        private static string GetPropertyId(object value, int startValue)
        {
            // The Id runs from just after the last comma before the '[' (or from index 0 when
            // there is none) up to the '['. For "X,DATUM[" with startValue 8, the comma is at 1,
            // position is 2, and the length 8 - 3 = 5 gives "DATUM".
            int position = ((string)value).LastIndexOf(',', startValue) + 1;

            return ((string)value).Substring(position, startValue - (position + 1));
        }
    }
}
