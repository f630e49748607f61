/*
 * Holds a project's list of clip managers and answers whether a point or a box falls within any of
 * them. Each query walks the list in order and stops at the first clip manager that gives a
 * decisive answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelviZa.LinearAlgebra;
using SelviZa.CycloneModel.Core;

namespace SelviZa.CloudWorx.Cyclone
{
    public class CmDemolishManager
    {
        private readonly CmProject _Owner;

        public CmProject Owner { get { return _Owner; } }

        public int Count { get { return _Demolishes.Count; } }

        public CmClipManager this[int index] { get { return _Demolishes[index]; } }

        public List<CmClipManager> Demolishes { get { return _Demolishes; } }

        private readonly List<CmClipManager> _Demolishes = new List<CmClipManager>(32); 

        public CmDemolishManager(CmProject owner)
        {
            _Owner = owner;
        }

        /// <summary>
        /// The copy gets its own list holding the same clip manager objects, so adding to or
        /// clearing one manager leaves the other's list unchanged.
        /// </summary>
        public CmDemolishManager(CmDemolishManager other)
        {
            _Owner = other._Owner;
            _Demolishes = new List<CmClipManager>(other._Demolishes);
        }

        public void Clear()
        {
            _Demolishes.Clear();
        }

        public void Add(CmClipManager demolish)
        {
            _Demolishes.Add(demolish);
        }

        public bool Contains(Point3D point)
        {
            foreach (CmClipManager demolish in _Demolishes)
            {
                if (demolish.Contains(point))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 1 as soon as any clip manager reports 1. Otherwise it returns 0 if at least one
        /// reported 0, and -1 in all other cases, including an empty list. For example, results -1,
        /// 0, -1 give 0.
        /// </summary>
        public int Intersects(CmBbox3d box)
        {
            bool allOutside = false;
            foreach (CmClipManager demolish in _Demolishes)
            {
                int k = demolish.Intersects(box);
                if (k == 1)
                    return 1;
                if (k == 0)
                    allOutside = true;
            }
            return allOutside ? 0 : -1;
        }
    }
}
