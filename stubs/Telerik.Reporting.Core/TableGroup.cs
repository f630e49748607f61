// Stand-in for the reporting engine's report model type TableGroup (table row or column group); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Telerik.Reporting
{
    public class TableGroup : GroupBase
    {
        private Table table;

        public TableGroup()
        {
            this.ChildGroups = new TableGroupCollection(this, null);
            this.RowIndex = this.ColumnIndex = this.RowSpan = this.ColumnSpan = -1;
        }

        public IList<TableGroup> ChildGroups { get; private set; }

        /// <summary>The group whose ChildGroups hold this group; null for a root group.</summary>
        public TableGroup Parent { get; internal set; }

        /// <summary>The table whose hierarchy holds this group (through its root group).</summary>
        public Table Table
        {
            get { return this.Parent != null ? this.Parent.Table : this.table; }
            internal set { this.table = value; }
        }

        /// <summary>The header item of the group (null when it has no header).</summary>
        public ReportItem ReportItem { get; set; }

        // Place of the header item in the table's cell grid, as the designer lays it out; -1 when not laid out.
        internal int RowIndex { get; set; }

        internal int ColumnIndex { get; set; }

        internal int RowSpan { get; set; }

        internal int ColumnSpan { get; set; }

        internal static bool IsDynamicGroup(TableGroup group)
        {
            return group != null && group.Groupings.Count > 0;
        }

        internal static bool IsStaticGroup(TableGroup group)
        {
            return group != null && group.Groupings.Count == 0;
        }

        /// <summary>A detail group groups by nothing: every grouping has an empty expression (one instance per row).</summary>
        internal static bool IsDetailGroup(TableGroup group)
        {
            if (!IsDynamicGroup(group))
            {
                return false;
            }

            foreach (Grouping grouping in group.Groupings)
            {
                if (!string.IsNullOrEmpty(grouping.Expression))
                {
                    return false;
                }
            }

            return true;
        }

        internal static bool IsLeafGroup(TableGroup group)
        {
            return group.ChildGroups.Count == 0;
        }

        /// <summary>True when the group and all its descendants are static.</summary>
        internal static bool IsStaticHierarchy(TableGroup group)
        {
            return IsStaticGroup(group) && CountDynamicDescendants(group.ChildGroups) == 0;
        }

        internal static TableGroup GetRootGroup(TableGroup group)
        {
            while (group.Parent != null)
            {
                group = group.Parent;
            }

            return group;
        }

        internal static TableGroup FindDynamicAncestorOrSelf(TableGroup group)
        {
            for (TableGroup it = group; it != null; it = it.Parent)
            {
                if (IsDynamicGroup(it))
                {
                    return it;
                }
            }

            return null;
        }

        /// <summary>Whether the leaf at the given index of the hierarchy lies inside a dynamic group.</summary>
        internal static bool HasDynamicAncestor(IList<TableGroup> hierarchy, int leafIndex)
        {
            IList<TableGroup> leaves = GetLeafGroups(hierarchy);
            return leafIndex >= 0 && leafIndex < leaves.Count && FindDynamicAncestorOrSelf(leaves[leafIndex]) != null;
        }

        /// <summary>The first dynamic group met depth-first in the groups and their descendants.</summary>
        internal static TableGroup FindFirstDynamicDescendant(IList<TableGroup> groups)
        {
            foreach (TableGroup group in groups)
            {
                if (IsDynamicGroup(group))
                {
                    return group;
                }

                TableGroup found = FindFirstDynamicDescendant(group.ChildGroups);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        internal static int CountDynamicDescendants(IList<TableGroup> groups)
        {
            int count = 0;
            foreach (TableGroup group in groups)
            {
                count += (IsDynamicGroup(group) ? 1 : 0) + CountDynamicDescendants(group.ChildGroups);
            }

            return count;
        }

        /// <summary>The group with the given name among the groups and their descendants.</summary>
        internal static TableGroup FindGroup(IList<TableGroup> groups, string name)
        {
            foreach (TableGroup group in groups)
            {
                if (group.Name == name)
                {
                    return group;
                }

                TableGroup found = FindGroup(group.ChildGroups, name);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        /// <summary>The leaf groups of the hierarchy, depth-first (one per body row or column).</summary>
        internal static IList<TableGroup> GetLeafGroups(IList<TableGroup> hierarchy)
        {
            List<TableGroup> leaves = new List<TableGroup>();
            Visit(hierarchy, 0, delegate(TableGroup group, int index, int level)
            {
                if (group.ChildGroups.Count == 0)
                {
                    leaves.Add(group);
                }

                return false;
            });
            return leaves;
        }

        /// <summary>
        /// The first and last leaf index (plus offset) covered by the group in the hierarchy; false when the group is not in it.
        /// </summary>
        internal static bool GetIndicesOfLeavesOfTableGroup(IList<TableGroup> hierarchy, int offset, TableGroup group, out int startIndex, out int endIndex)
        {
            startIndex = endIndex = -1;
            IList<TableGroup> leaves = GetLeafGroups(hierarchy);
            for (int i = 0; i < leaves.Count; i++)
            {
                for (TableGroup it = leaves[i]; it != null; it = it.Parent)
                {
                    if (it == group)
                    {
                        if (startIndex < 0)
                        {
                            startIndex = i + offset;
                        }

                        endIndex = i + offset;
                        break;
                    }
                }
            }

            return startIndex >= 0;
        }

        /// <summary>The collection holding the group: its parent's children, else the table's row or column groups.</summary>
        internal static IList<TableGroup> GetParentCollection(TableGroup group)
        {
            if (group.Parent != null)
            {
                return group.Parent.ChildGroups;
            }

            Table table = group.Table;
            if (table == null)
            {
                return null;
            }

            return table.RowGroups.Contains(group) ? table.RowGroups : table.ColumnGroups;
        }

        /// <summary>Makes the group dynamic with the given name and groupings.</summary>
        internal static void InitDynamicGroup(TableGroup group, string name, IList<Grouping> groupings)
        {
            group.Name = name;
            group.Groupings.Clear();
            foreach (Grouping grouping in groupings)
            {
                group.Groupings.Add(grouping);
            }
        }

        /// <summary>Makes the group static: it loses its groupings, sortings and filters.</summary>
        internal static void DeleteDynamicGroup(TableGroup group)
        {
            group.Groupings.Clear();
            group.Sortings.Clear();
            group.Filters.Clear();
        }

        /// <summary>Exchanges the header items of two groups.</summary>
        internal static void SwapContent(TableGroup first, TableGroup second)
        {
            ReportItem item = first.ReportItem;
            first.ReportItem = second.ReportItem;
            second.ReportItem = item;
        }

        /// <summary>
        /// Calls the visitor on each group depth-first (parent before children) with its index in its collection and its
        /// level; stops when the visitor returns true, and then returns true.
        /// </summary>
        internal static bool Visit(IList<TableGroup> groups, int level, Func<TableGroup, int, int, bool> visitor)
        {
            for (int i = 0; i < groups.Count; i++)
            {
                if (visitor(groups[i], i, level) || Visit(groups[i].ChildGroups, level + 1, visitor))
                {
                    return true;
                }
            }

            return false;
        }
    }

    /// <summary>Groups of a table or of a parent group; a group added here gets its parent or table set.</summary>
    internal class TableGroupCollection : Collection<TableGroup>
    {
        private readonly TableGroup ownerGroup;
        private readonly Table ownerTable;

        public TableGroupCollection(TableGroup ownerGroup, Table ownerTable)
        {
            this.ownerGroup = ownerGroup;
            this.ownerTable = ownerTable;
        }

        protected override void InsertItem(int index, TableGroup item)
        {
            this.Adopt(item);
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, TableGroup item)
        {
            this.Adopt(item);
            base.SetItem(index, item);
        }

        private void Adopt(TableGroup item)
        {
            item.Parent = this.ownerGroup;
            if (this.ownerTable != null)
            {
                item.Table = this.ownerTable;
            }
        }
    }
}
