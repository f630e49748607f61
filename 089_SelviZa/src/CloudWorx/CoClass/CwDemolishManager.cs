/*
 * Keeps a project's demolish volumes in a list, with a parallel list of enable flags, and persists
 * them as a count followed by each volume and its flag. Every edit marks the owning project's
 * contents as changed. When the project is backed by the engine and no modification block is open,
 * an edit also rebuilds the engine's demolish set from the enabled volumes. BeginModification and
 * EndModification nest through a counter, so a batch of edits causes one rebuild, at the outermost
 * end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Interface;
using SelviZa.CycloneModel.Core;

namespace SelviZa.CloudWorx.CoClass
{
    /// <summary>
    /// The demolish volumes of a project, each enabled or not. The enabled ones are handed to the
    /// engine's demolish manager whenever they change, unless a modification is under way.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(ICwDemolishManager))]
    public class CwDemolishManager : CwDbObject, ICwDemolishManager
    {
        private readonly CwProject _Owner;
        /// <summary>
        /// _Volumes and _Enabled are index-aligned: every add, remove and clear changes both, so
        /// entry i of one always belongs to entry i of the other.
        /// </summary>
        private readonly List<ICwDemolishVolume> _Volumes = new List<ICwDemolishVolume>();
        private readonly List<bool> _Enabled = new List<bool>();
        /// <summary>
        /// Counts the open BeginModification calls. Engine rebuilds are held back while it is above
        /// zero.
        /// </summary>
        private int _Modifying;

        public const string TheName = "CwDemolishManager";

        public CwDemolishManager(CwProject owner)
        {
            _Owner = owner;
        }

        public CwProject Owner { get { return _Owner; } }

        public override string DbName { get { return TheName; } }

        /// <summary>
        /// Field order must match WriteToStream: the count, then each volume with its enable flag.
        /// </summary>
        public override void ReadFromStream(Stream stream)
        {
            using (BinaryReader reader = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
            {
                // Both lists are cleared first, so reading replaces the current contents rather
                // than appending to them.
                _Volumes.Clear();
                _Enabled.Clear();
                int count = reader.ReadInt32();
                for (int i = 0; i < count; ++i)
                {
                    // Each volume is read through FromStream on the same stream, and then this
                    // reader reads its flag. The cast throws if the stored object is not a
                    // CwDemolishVolume.
                    _Volumes.Add((CwDemolishVolume)FromStream(stream, this));
                    _Enabled.Add(reader.ReadBoolean());
                }
            }
        }

        public override void WriteToStream(Stream stream)
        {
            using (BinaryWriter writer = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
            {
                writer.Write(_Volumes.Count);
                for (int i = 0; i < _Volumes.Count; ++i)
                {
                    // Every stored volume must be a CwDemolishVolume for this cast. Its bytes come
                    // before its flag, matching the read order.
                    ToStream(stream, (CwDemolishVolume)_Volumes[i]);
                    writer.Write(_Enabled[i]);
                }
            }
        }

        public int Count { get { return _Volumes.Count; } }

        public ICwDemolishVolume this[int index] { get { return _Volumes[index]; } }

        public bool GetEnable(int index)
        {
            return _Enabled[index];
        }

        public void SetEnable(int index, bool enabled)
        {
            _Enabled[index] = enabled;
            Changed();
        }

        public ICwDemolishVolume NewDemolish()
        {
            return new CwDemolishVolume(this);
        }

        public void SetAt(int index, ICwDemolishVolume clippings)
        {
            // Replaces only the volume, so the slot keeps its existing enable flag.
            _Volumes[index] = clippings;
            Changed();
        }

        public void Add(ICwDemolishVolume clippings)
        {
            _Volumes.Add(clippings);
            // New volumes start enabled, so Add changes the engine's demolish set at once unless a
            // modification is open.
            _Enabled.Add(true);
            Changed();
        }

        public void DeleteAt(int index)
        {
            _Volumes.RemoveAt(index);
            _Enabled.RemoveAt(index);
            Changed();
        }

        public void Clear()
        {
            _Volumes.Clear();
            _Enabled.Clear();
            Changed();
        }

        public void BeginModification()
        {
            ++_Modifying;
        }

        public void EndModification()
        {
            // A call with the counter already at zero does nothing. Only the call that takes the
            // counter from 1 to 0 applies the changes; for example, Begin, Begin, End, End
            // rebuilds once, on the second End.
            if (_Modifying > 0 && --_Modifying == 0)
                Changed();
        }

        /// <summary>
        /// Replaces the engine's demolish volumes by the enabled ones, one clip manager each.
        /// </summary>
        internal void ApplyCyclone(CmProject cmProject)
        {
            // Clearing first removes disabled and deleted volumes from the engine, so each call
            // rebuilds the whole set.
            cmProject.DemolishManager.Clear();
            for (int i = 0; i < _Volumes.Count; ++i)
            {
                // A disabled volume keeps its place in the list but gets no clip manager.
                if (!_Enabled[i]) continue;
                var clipMgr = new CmClipManager(cmProject);
                foreach (ICmClipping clip in ((CwDemolishVolume)_Volumes[i]).ToCycloneClipping())
                    clipMgr.Add(clip);
                cmProject.DemolishManager.Add(clipMgr);
            }
            // Notifies the owner once, after the whole set is in place.
            _Owner.OnClipChange();
        }

        private void Changed()
        {
            // The project is flagged as changed even during a modification, so only the engine
            // update waits for EndModification.
            _Owner.ContentsChanged = true;
            if (_Modifying == 0 && _Owner.IsCyclone)
                ApplyCyclone(_Owner.CycloneProject);
        }
    }
}
