/*
 * Each axis is a named window onto a consecutive run of its owning result set's member slots,
 * beginning at a fixed slot index. The indexer returns one slot's members, and Children flattens
 * the members of all its slots in slot order. AxisCollection is a plain ordered list of axes.
 */
namespace Telerik.Reporting.Processing.Data
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;

    [DebuggerDisplay("{Name} (Axis)")]
    class Axis
    {
        private readonly ResultSet owner;
        private readonly int startIndex;
        private readonly int count;

        public string Name { get; private set; }

        public Axis(ResultSet owner, string name, int startIndex, int count)
        {
            this.Name = name;
            this.owner = owner;
            this.startIndex = startIndex;
            this.count = count;
        }

        public IEnumerable<DataMember> this[int index]
        {
            get
            {
                // Valid indexes run from 0 to count - 1; for example, index 2 on an axis that
                // starts at slot 3 reads the owner's slot 5.
                if (index < 0 || index >= this.count)
                {
                    throw new IndexOutOfRangeException("Index");
                }

                return this.owner.MemberSlots[startIndex + index];
            }
        }

        public IEnumerable<DataMember> Children
        {
            get
            {
                for (int i = 0; i < count; i++)
                {
                    foreach (DataMember member in this[i])
                    {
                        yield return member;
                    }
                }
            }
        }
    }

    class AxisCollection : Collection<Axis>
    {
    }
}
