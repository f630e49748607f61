/*
 * Keeps GNSS instrument setups paired with SetupReference keys in insertion order, and picks the
 * setup that matches a query reference and lies nearest to it in time. AddEntry first drops any
 * pair that already holds the same setup object, so each setup object appears at most once.
 * Matching uses SetupReference.Equals, which can throw for non-WGS84 positions.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;

namespace Converters
{
    [DefaultMember("Item")]
    internal sealed class SetupEntityList : List<KeyValuePair<SetupReference, GNSSInstrumentSetupEntity>>
    {
        public SetupEntityList(Dictionary<ITechnicalPoint, GNSSInstrumentSetupEntity> dictionary)
            : this()
        {
            if (dictionary != null)
            {
                foreach (var pair in dictionary)
                {
                    var t = pair.Value.DateTime;
                    // The key's time is the setup's own DateTime, and a NaN antenna height becomes
                    // 0 inside SetupReference.
                    AddEntry(new SetupReference(pair.Key, t, pair.Value.TrueVerticalAntennaHeight(double.NaN)), pair.Value);
                }
            }
        }

        public SetupEntityList()
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool FindClosestSetup(SetupReference t, ref GNSSInstrumentSetupEntity setup)
        {
            setup = null;
            TimeSpan timeSpan = default(TimeSpan);
            foreach (var pair in this)
            {
                // Only keys equivalent to t are candidates. With none, setup stays null and false
                // is returned.
                if (!t.Equals(pair.Key)) continue;
                if (setup != null)
                {
                    var t2 = t.Time;
                    var t3 = pair.Value.DateTime;
                    var t4 = t3 - t2;
                    // A later candidate wins only if it is strictly closer to t.Time, so ties keep
                    // the earliest pair in list order.
                    if (Math.Abs(t4.Ticks) >= Math.Abs(timeSpan.Ticks)) continue;
                }
                setup = pair.Value;
                var t5 = t.Time;
                timeSpan = pair.Value.DateTime - t5;
            }
            return setup != null;
        }

        public void AddEntry(SetupReference t, GNSSInstrumentSetupEntity setup)
        {
            RemoveEntity(setup);
            var keyValuePair = new KeyValuePair<SetupReference, GNSSInstrumentSetupEntity>(t, setup);
            Add(keyValuePair);
        }

        public void RemoveEntity(GNSSInstrumentSetupEntity setup)
        {
            var i = 0;
            while (i < Count)
            {
                var pair = this[i];
                if (object.ReferenceEquals(pair.Value, setup))
                {
                    var num = i;
                    // Stepping back one keeps the index on the element that shifted into the
                    // removed slot. For example, removing A from [A, B, A] rechecks index 0, finds
                    // B there, and then removes the second A.
                    i--;
                    RemoveAt(num);
                }
                i++;
            }
        }
    }
}
